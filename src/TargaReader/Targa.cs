/*
 * Holds the header fields of a Targa image as public fields and compares two headers field by
 * field. The == and != operators check the scalar fields in order and stop at the first
 * difference. They compare the five-byte color map specification by content, so two headers with
 * equal values but separate arrays count as equal.
 */
using System;
using System.Drawing.Imaging;

namespace TargaReader
{
	//Structures that closely represents the Targa header
	#region STRUCT Targa Header
	public class TargaHeader
	{
		public byte idLength;
		public byte colorMapType;
		public byte imageTypeCode;
		/// <summary>
		/// This must stay non-null, because both operators pass it to Enumerable.SequenceEqual,
		/// which throws on a null source.
		/// </summary>
		public byte[] colorMapSpec = new byte[5];
		public ushort xOrigin;
		public ushort yOrigin;
		public ushort width;
		public ushort height;
		public byte bpp;
		public byte imageDesc;

		public static bool operator ==( TargaHeader Left, TargaHeader Right )
		{
			// The casts to object stop this operator from calling itself. Two null headers are
			// equal, and a single null is never equal to a header.
			if ( (object)Left == null || (object)Right == null )
				return (object)Left == (object)Right;

			if ( Left.idLength != Right.idLength )
				return false;

			if ( Left.colorMapType != Right.colorMapType )
				return false;

			if ( Left.imageTypeCode != Right.imageTypeCode )
				return false;

			if ( Left.xOrigin != Right.xOrigin )
				return false;

			if ( Left.yOrigin != Right.yOrigin )
				return false;
			
			if ( Left.width != Right.width )
				return false;
			
			if ( Left.height != Right.height )
				return false;

			if ( Left.bpp != Right.bpp )
				return false;

			if ( Left.imageDesc != Right.imageDesc )
				return false;

			// The arrays are compared element by element, not by reference, and differing lengths
			// give false.
			if ( !System.Linq.Enumerable.SequenceEqual( Left.colorMapSpec, Right.colorMapSpec ) )
				return false;

			return true;
		}
		public static bool operator !=( TargaHeader Left, TargaHeader Right )
		{
			// This mirrors == check by check, so for any pair it returns exactly the negation.
			if ( (object)Left == null || (object)Right == null )
				return (object)Left != (object)Right;

			if ( Left.idLength != Right.idLength )
				return true;

			if ( Left.colorMapType != Right.colorMapType )
				return true;

			if ( Left.imageTypeCode != Right.imageTypeCode )
				return true;

			if ( Left.xOrigin != Right.xOrigin )
				return true;

			if ( Left.yOrigin != Right.yOrigin )
				return true;
			
			if ( Left.width != Right.width )
				return true;
			
			if ( Left.height != Right.height )
				return true;

			if ( Left.bpp != Right.bpp )
				return true;

			if ( Left.imageDesc != Right.imageDesc )
				return true;

			if ( !System.Linq.Enumerable.SequenceEqual( Left.colorMapSpec, Right.colorMapSpec ) )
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
	
	}
	#endregion STRUCT Targa Header

	//
	// some constants
	//

		
	#region HELPER CLASS TargaHeaderInfoNProcessing
	internal class TargaHeaderInfoNProcessing
	{
		public const uint IMAGE_DATA_UNSIGNED_BYTE = 0;
	}
	#endregion HELPER CLASS TargaHeaderInfoNProcessing

}
