/*
 * Parses the 14-byte BMP file header and the 40-byte info header that follows it into two structs,
 * from either a file path or a MemoryStream. Windows3XHeader holds both structs as its state. Each
 * LoadBitmapHeader overload overwrites them and records whether the source was memory.
 * IsBitmapValid later reads that flag together with the stored file name. Both loaders read the
 * fields in the same order, little-endian, so their statement order must follow the byte layout of
 * the file.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BitmapHeader
{
    /*
     * http://en.wikipedia.org/wiki/BMP_file_format
     * */
    public struct WIN3XHEAD
    {
        /// <summary>
        /// Bytes 0-1 of the file. IsBitmapValid accepts only 0x4D42, which is the BMP signature
        /// "BM" read little-endian.
        /// </summary>
        public UInt16 ImageFileType;
        /// <summary>
        /// Bytes 2-5, stored as written in the file. Neither loader checks it against the real
        /// length of the source.
        /// </summary>
        public UInt32 FileSize;
        public UInt16 Reserved1;
        public UInt16 Reserved2;
        /// <summary>
        /// Bytes 10-13: the offset from the start of the file at which pixel data begins, exposed
        /// as DataOffset.
        /// </summary>
        public UInt32 ImageDataOffset;
        #region Compare Operators
        /// <summary>
        /// Returns false at the first field that differs, so two headers are equal only when all
        /// five fields match.
        /// </summary>
        public static bool operator ==(WIN3XHEAD Left, WIN3XHEAD Right)
        {
            if (Left.ImageFileType != Right.ImageFileType)
                return false;

            if (Left.FileSize != Right.FileSize)
                return false;

            if (Left.Reserved1 != Right.Reserved1)
                return false;

            if (Left.Reserved2 != Right.Reserved2)
                return false;

            if (Left.ImageDataOffset != Right.ImageDataOffset)
                return false;

            return true;
        }

        /// <summary>
        /// Mirrors ==, returning true as soon as any field differs. For the same pair, a != b is
        /// always the negation of a == b.
        /// </summary>
        public static bool operator !=(WIN3XHEAD Left, WIN3XHEAD Right)
        {
            if (Left.ImageFileType != Right.ImageFileType)
                return true;

            if (Left.FileSize != Right.FileSize)
                return true;

            if (Left.Reserved1 != Right.Reserved1)
                return true;

            if (Left.Reserved2 != Right.Reserved2)
                return true;

            if (Left.ImageDataOffset != Right.ImageDataOffset)
                return true;

            return false;
        }

        /// <summary>
        /// Delegates to ValueType.Equals, which compares the struct's fields itself rather than
        /// calling the == operator above.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }
        #endregion
    }

    /// <summary>
    /// The 40-byte header that starts at byte 14. The loaders assign its fields by name, so the
    /// order of these declarations does not matter, but the order of the load statements must
    /// follow the file.
    /// </summary>
    public struct WIN3XINFOHEAD
    {
        /// <summary>
        /// Bytes 14-17. The loaders read exactly 40 bytes of info header whatever this value says,
        /// so any extra fields in a longer header are not read.
        /// </summary>
        public UInt32 HeaderSize;
        /// <summary>
        /// Bytes 18-21, followed by the height at 22-25, the planes at 26-27 and the bits per pixel
        /// at 28-29.
        /// </summary>
        public UInt32 ImageWidth;
        public UInt32 ImageHeight;
        public UInt16 NumberOfImagePlanes;
        public UInt16 BitsPerPixel;
        public UInt32 CompressionMethod;
        public UInt32 SizeOfBitmap;
        public UInt32 HorzResolution;
        public UInt32 VertResolution;
        public UInt32 NumColorsUsed;
        public UInt32 NumSignificantColors;
        #region Compare Operators
        /// <summary>
        /// Compares all eleven fields in declaration order and returns false at the first mismatch.
        /// </summary>
        public static bool operator ==(WIN3XINFOHEAD Left, WIN3XINFOHEAD Right)
        {
            if (Left.HeaderSize != Right.HeaderSize)
                return false;

            if (Left.ImageWidth != Right.ImageWidth)
                return false;

            if (Left.ImageHeight != Right.ImageHeight)
                return false;

            if (Left.NumberOfImagePlanes != Right.NumberOfImagePlanes)
                return false;

            if (Left.BitsPerPixel != Right.BitsPerPixel)
                return false;

            if (Left.CompressionMethod != Right.CompressionMethod)
                return false;

            if (Left.SizeOfBitmap != Right.SizeOfBitmap)
                return false;

            if (Left.HorzResolution != Right.HorzResolution)
                return false;

            if (Left.VertResolution != Right.VertResolution)
                return false;

            if (Left.NumColorsUsed != Right.NumColorsUsed)
                return false;

            if (Left.NumSignificantColors != Right.NumSignificantColors)
                return false;

            return true;
        }

        /// <summary>
        /// The negation of ==, returning true at the first field that differs.
        /// </summary>
        public static bool operator !=(WIN3XINFOHEAD Left, WIN3XINFOHEAD Right)
        {
            if (Left.HeaderSize != Right.HeaderSize)
                return true;

            if (Left.ImageWidth != Right.ImageWidth)
                return true;

            if (Left.ImageHeight != Right.ImageHeight)
                return true;

            if (Left.NumberOfImagePlanes != Right.NumberOfImagePlanes)
                return true;

            if (Left.BitsPerPixel != Right.BitsPerPixel)
                return true;

            if (Left.CompressionMethod != Right.CompressionMethod)
                return true;

            if (Left.SizeOfBitmap != Right.SizeOfBitmap)
                return true;

            if (Left.HorzResolution != Right.HorzResolution)
                return true;

            if (Left.VertResolution != Right.VertResolution)
                return true;

            if (Left.NumColorsUsed != Right.NumColorsUsed)
                return true;

            if (Left.NumSignificantColors != Right.NumSignificantColors)
                return true;

            return false;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }
        #endregion
    }

    /// <summary>
    /// Holds one parsed header pair together with the name of its source. The same instance can be
    /// reloaded from another file or stream, which replaces the previous values.
    /// </summary>
    public class Windows3XHeader
    {
        protected WIN3XHEAD     Header3X;
        protected WIN3XINFOHEAD InfoHeader3X;
        /// <summary>
        /// The stream and its reader are used only inside LoadBitmapHeader(String), which closes
        /// both after a successful read.
        /// </summary>
        protected FileStream    fsFile;
        protected BinaryReader  brFile;
        /// <summary>
        /// Holds only the part of the name after the last backslash, never the full path that was
        /// passed in.
        /// </summary>
        protected String        strFileName;
        /// <summary>
        /// Set to true by a MemoryStream load. It makes IsBitmapValid skip the extension check,
        /// because a memory load records no file name.
        /// </summary>
        protected bool          IsMem;

        /// <summary>
        /// With every field zero and strFileName null, IsBitmapValid reports invalid until a load
        /// succeeds.
        /// </summary>
        public Windows3XHeader() { this.SetZero(); }
        /// <summary>
        /// A new object's struct fields already start at zero, and they stay zero if the file turns
        /// out to be missing.
        /// </summary>
        public Windows3XHeader(String Filename) { this.LoadBitmapHeader(Filename); }
        public Windows3XHeader(MemoryStream data) { 
            this.SetZero(); 
            this.LoadBitmapHeader(data); 
        }
        #region Data Setup
        /// <summary>
        /// Fills both structs from the first 54 bytes of the file through BinaryReader, which reads
        /// each integer little-endian. The full path, not the trimmed name, is used to open the
        /// file.
        /// </summary>
        public void LoadBitmapHeader(String Filename){
            this.IsMem = false;
            this.strFileName = Filename;
            // For C:\img\a.bmp, LastIndexOf gives 6 and strFileName becomes "a.bmp". With no
            // backslash it gives -1, and Substring(0) keeps the whole name.
            int i = Filename.LastIndexOf('\\');

            this.strFileName = Filename.Substring(i + 1);

            if (File.Exists(Filename))
            {
                this.fsFile = File.OpenRead(Filename);
                this.brFile = new BinaryReader(this.fsFile);

                // Reads 14 bytes of file header and then 40 bytes of info header. A file shorter
                // than 54 bytes makes BinaryReader throw EndOfStreamException.
                this.Header3X.ImageFileType = brFile.ReadUInt16();
                this.Header3X.FileSize = brFile.ReadUInt32();
                this.Header3X.Reserved1 = brFile.ReadUInt16();
                this.Header3X.Reserved2 = brFile.ReadUInt16();
                this.Header3X.ImageDataOffset = brFile.ReadUInt32();

                this.InfoHeader3X.HeaderSize = brFile.ReadUInt32();
                this.InfoHeader3X.ImageWidth = brFile.ReadUInt32();
                this.InfoHeader3X.ImageHeight = brFile.ReadUInt32();
                this.InfoHeader3X.NumberOfImagePlanes = brFile.ReadUInt16();
                this.InfoHeader3X.BitsPerPixel = brFile.ReadUInt16();
                this.InfoHeader3X.CompressionMethod = brFile.ReadUInt32();
                this.InfoHeader3X.SizeOfBitmap = brFile.ReadUInt32();
                this.InfoHeader3X.HorzResolution = brFile.ReadUInt32();
                this.InfoHeader3X.VertResolution = brFile.ReadUInt32();
                this.InfoHeader3X.NumColorsUsed = brFile.ReadUInt32();
                this.InfoHeader3X.NumSignificantColors = brFile.ReadUInt32();

                // Closing the reader also closes the FileStream it wraps.
                brFile.Close();
                fsFile.Close();
            }
            else 
            {
                // On a missing file the structs keep what they held before (zero for a new
                // object), while strFileName already holds the new name.
                MessageBox.Show("File: " + this.strFileName + "\n DOES NOT EXIST", "IT DOES NOT EXIST");
            }
        }

        /// <summary>
        /// Reads the same 54 bytes as the file overload, building each value by hand with the first
        /// byte lowest. The stream is left positioned just after byte 53 and is not closed.
        /// </summary>
        public void LoadBitmapHeader(MemoryStream data)
        {
            this.IsMem = true;
            // Seeking first means the header is read from offset 0 whatever position the caller
            // left the stream at.
            data.Seek(0, SeekOrigin.Begin);
            // Bytes 0x42 then 0x4D give 0x42 | (0x4D << 8) = 0x4D42.
            this.Header3X.ImageFileType = (UInt16)data.ReadByte();
            this.Header3X.ImageFileType |= (UInt16)(((UInt16)data.ReadByte()) << 8);

            // Past the end, ReadByte returns -1, and in an unchecked context the cast makes that
            // all ones. The bytes a short stream cannot supply therefore come out as set bits
            // rather than raising an exception.
            this.Header3X.FileSize  = (UInt32)data.ReadByte();
            this.Header3X.FileSize |= (UInt32)data.ReadByte() << 8;
            this.Header3X.FileSize |= (UInt32)data.ReadByte() << 16;
            this.Header3X.FileSize |= (UInt32)data.ReadByte() << 24;

            this.Header3X.Reserved1 = (UInt16)data.ReadByte();
            this.Header3X.Reserved1 |= (UInt16)(((UInt16)data.ReadByte()) << 8);

            this.Header3X.Reserved2 = (UInt16)data.ReadByte();
            this.Header3X.Reserved2 |= (UInt16)(((UInt16)data.ReadByte()) << 8);

            this.Header3X.ImageDataOffset = (UInt32)data.ReadByte();
            this.Header3X.ImageDataOffset |= (UInt32)data.ReadByte() << 8;
            this.Header3X.ImageDataOffset |= (UInt32)data.ReadByte() << 16;
            this.Header3X.ImageDataOffset |= (UInt32)data.ReadByte() << 24;

            this.InfoHeader3X.HeaderSize = (UInt32)data.ReadByte();
            this.InfoHeader3X.HeaderSize |= (UInt32)data.ReadByte() << 8;
            this.InfoHeader3X.HeaderSize |= (UInt32)data.ReadByte() << 16;
            this.InfoHeader3X.HeaderSize |= (UInt32)data.ReadByte() << 24;

            this.InfoHeader3X.ImageWidth = (UInt32)data.ReadByte();
            this.InfoHeader3X.ImageWidth |= (UInt32)data.ReadByte() << 8;
            this.InfoHeader3X.ImageWidth |= (UInt32)data.ReadByte() << 16;
            this.InfoHeader3X.ImageWidth |= (UInt32)data.ReadByte() << 24;

            this.InfoHeader3X.ImageHeight = (UInt32)data.ReadByte();
            this.InfoHeader3X.ImageHeight |= (UInt32)data.ReadByte() << 8;
            this.InfoHeader3X.ImageHeight |= (UInt32)data.ReadByte() << 16;
            this.InfoHeader3X.ImageHeight |= (UInt32)data.ReadByte() << 24;

            this.InfoHeader3X.NumberOfImagePlanes = (UInt16)data.ReadByte();
            this.InfoHeader3X.NumberOfImagePlanes |= (UInt16)(((UInt16)data.ReadByte()) << 8);

            this.InfoHeader3X.BitsPerPixel = (UInt16)data.ReadByte();
            this.InfoHeader3X.BitsPerPixel |= (UInt16)(((UInt16)data.ReadByte()) << 8);

            this.InfoHeader3X.CompressionMethod = (UInt32)data.ReadByte();
            this.InfoHeader3X.CompressionMethod |= (UInt32)data.ReadByte() << 8;
            this.InfoHeader3X.CompressionMethod |= (UInt32)data.ReadByte() << 16;
            this.InfoHeader3X.CompressionMethod |= (UInt32)data.ReadByte() << 24;

            this.InfoHeader3X.SizeOfBitmap = (UInt32)data.ReadByte();
            this.InfoHeader3X.SizeOfBitmap |= (UInt32)data.ReadByte() << 8;
            this.InfoHeader3X.SizeOfBitmap |= (UInt32)data.ReadByte() << 16;
            this.InfoHeader3X.SizeOfBitmap |= (UInt32)data.ReadByte() << 24;

            this.InfoHeader3X.HorzResolution = (UInt32)data.ReadByte();
            this.InfoHeader3X.HorzResolution |= (UInt32)data.ReadByte() << 8;
            this.InfoHeader3X.HorzResolution |= (UInt32)data.ReadByte() << 16;
            this.InfoHeader3X.HorzResolution |= (UInt32)data.ReadByte() << 24;

            this.InfoHeader3X.VertResolution = (UInt32)data.ReadByte();
            this.InfoHeader3X.VertResolution |= (UInt32)data.ReadByte() << 8;
            this.InfoHeader3X.VertResolution |= (UInt32)data.ReadByte() << 16;
            this.InfoHeader3X.VertResolution |= (UInt32)data.ReadByte() << 24;

            this.InfoHeader3X.NumColorsUsed = (UInt32)data.ReadByte();
            this.InfoHeader3X.NumColorsUsed |= (UInt32)data.ReadByte() << 8;
            this.InfoHeader3X.NumColorsUsed |= (UInt32)data.ReadByte() << 16;
            this.InfoHeader3X.NumColorsUsed |= (UInt32)data.ReadByte() << 24;

            this.InfoHeader3X.NumSignificantColors = (UInt32)data.ReadByte();
            this.InfoHeader3X.NumSignificantColors |= (UInt32)data.ReadByte() << 8;
            this.InfoHeader3X.NumSignificantColors |= (UInt32)data.ReadByte() << 16;
            this.InfoHeader3X.NumSignificantColors |= (UInt32)data.ReadByte() << 24;
        }

        #endregion
        #region Data Read/Release
        /// <summary>
        /// Reads two bytes with the first one low: bytes 0x34, 0x12 give 0x1234.
        /// </summary>
        protected UInt16 ReadUInt16(MemoryStream Memstr)
        {
            UInt16 ret;
            UInt16 tmp;

            ret = (byte)Memstr.ReadByte();

            tmp = (byte)Memstr.ReadByte();
            tmp = (UInt16)(tmp << 8);
            ret = (UInt16)(ret | tmp);

            return ret;
        }

        /// <summary>
        /// Reads four bytes with the first one lowest: bytes 01 02 03 04 give 0x04030201. At the
        /// end of the stream, each missing byte becomes 0xFF through the byte cast.
        /// </summary>
        protected UInt32 ReadUInt32(MemoryStream Memstr)
        {
            UInt32 ret = 0;
            UInt32 tmp = 0;

            ret = (byte)Memstr.ReadByte();

            tmp = (byte)Memstr.ReadByte();
            tmp = tmp << 8;
            ret = ret | tmp;

            tmp = (byte)Memstr.ReadByte();
            tmp = tmp << 16;
            ret = ret | tmp;

            tmp = (byte)Memstr.ReadByte();
            tmp = tmp << 24;
            ret = ret | tmp;

            return ret;
        }

        /// <summary>
        /// Zeroes every field of both structs but leaves strFileName and IsMem as they were.
        /// </summary>
        protected void SetZero()
        {
            Header3X.ImageFileType = 0;
            Header3X.FileSize = 0;
            Header3X.Reserved1 = 0;
            Header3X.Reserved2 = 0;
            Header3X.ImageDataOffset = 0;

            InfoHeader3X.HeaderSize = 0;
            InfoHeader3X.ImageWidth = 0;
            InfoHeader3X.ImageHeight = 0;
            InfoHeader3X.NumberOfImagePlanes = 0;
            InfoHeader3X.BitsPerPixel = 0;
            InfoHeader3X.CompressionMethod = 0;
            InfoHeader3X.SizeOfBitmap = 0;
            InfoHeader3X.HorzResolution = 0;
            InfoHeader3X.VertResolution = 0;
            InfoHeader3X.NumColorsUsed = 0;
            InfoHeader3X.NumSignificantColors = 0;
        }

        #endregion
        #region Properties 
        public uint FileSize    { get { return Header3X.FileSize; } }
         
        public uint DataOffset  { get { return Header3X.ImageDataOffset; } }
         
        public uint ImageWidth  { get { return InfoHeader3X.ImageWidth; } }
         
        public uint ImageHeight { get { return InfoHeader3X.ImageHeight; } }
         
        public ushort BitsPerPixel { get { return InfoHeader3X.BitsPerPixel; } }
         
        public uint   SizeOfBitmap { get { return InfoHeader3X.SizeOfBitmap; } }
         
        /// <summary>
        /// Returns a copy of the struct, so changes the caller makes to it do not reach this
        /// object.
        /// </summary>
        public WIN3XHEAD Header { get { return Header3X; } }
         
        public WIN3XINFOHEAD InfoHeader { get { return InfoHeader3X; } }
         
        /// <summary>
        /// Null until a file load has been attempted; a MemoryStream load does not change it.
        /// </summary>
        public String FileName { get { return this.strFileName; } }
        #endregion
        #region IsBitmapValid
        /// <summary>
        /// A header counts as valid only with the 0x4D42 signature plus either a memory source or a
        /// file name ending in "bmp". When bQuiet is false, the outcome is also shown in a message
        /// box.
        /// </summary>
        public bool IsBitmapValid(bool bQuiet)
        {
            string strExt = String.Empty;

            // The extension test is case-sensitive: "a.bmp" passes and "A.BMP" fails.
            if (this.IsMem == false && strFileName != null)
                strExt = strFileName.Substring(strFileName.Length - 3);

            bool isbmp = Header3X.ImageFileType == 0x4D42;
            bool FilenameValid = (strExt == "bmp") || this.IsMem;

            if (isbmp)
            {
                if (FilenameValid)
                {
                    if (bQuiet == false)
                        MessageBox.Show("File: " + strFileName + " OK", "Bitmap OK");

                    return true;
                }
            }
            // Reached when either check fails, including after a missing file that left
            // ImageFileType at zero.
            if (bQuiet == false)
                MessageBox.Show("Invalid Bitmap File", "Invalid Bitmap File");

            return false;
        }
        #endregion
    }
}
