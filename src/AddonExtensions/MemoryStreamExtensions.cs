/*
 * Static helpers that assemble unsigned 16-bit and 32-bit integers from a MemoryStream one byte at
 * a time, with the first byte as the lowest. Each call moves the stream position on by two or four
 * bytes.
 */
using System;
using System.IO;

namespace AddonExtensions
{
    public static class MemoryStreamExtensions
    {
        public static UInt16 ReadUInt16(MemoryStream str)
        {
            UInt16 ret;
            UInt16 tmp;

            // ReadByte returns -1 at the end of the stream, and the byte cast turns that into
            // 0xFF. A short stream therefore yields set bits rather than an exception.
            ret = (byte)str.ReadByte(); 

            tmp = (byte)str.ReadByte();
            tmp = (UInt16)(tmp << 8);
            ret = (UInt16)(ret | tmp);

            return ret;
        }

        public static UInt32 ReadUInt32(MemoryStream str)
        {
            UInt32 ret = 0;
            UInt32 tmp = 0;

            ret = (byte)str.ReadByte();

            tmp = (byte)str.ReadByte();
            tmp = tmp << 8;
            ret = ret | tmp;

            tmp = (byte)str.ReadByte();
            tmp = tmp << 16;
            ret = ret | tmp;

            tmp = (byte)str.ReadByte();
            tmp = tmp << 24;
            ret = ret | tmp;

            return ret;
        }
    }
}
