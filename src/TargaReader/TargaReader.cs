using System;

namespace TargaReader
{
	/// <summary>
	/// Image formats
	/// </summary>
	public enum TGAFormat
	{
		/// <summary>
		/// RGB Image
		/// </summary>
		IMAGE_RGB
		,/// <summary>
		/// RGBA Image
		/// </summary>
		IMAGE_RGBA
		,/// <summary>
		/// Grayscale Image
		/// </summary>
		IMAGE_LUMINANCE
	}

  /// <summary>
  /// Image orientation
  /// </summary>
  public enum TGAOrient
  {
    /// <summary>
    /// bottom left orientation
    /// </summary>
    BOTTOM_LEFT = 0x00
    ,/// <summary>
    /// bottom right orientation
    /// </summary>
    BOTTOM_RIGHT = 0x10
    ,/// <summary>
    /// top left 
    /// </summary>
    TOP_LEFT = 0x20
    ,/// <summary>
    /// top right orientation
    /// </summary>
    TOP_RIGHT = 0x30
  }

  /// <summary>
  /// Type of TGA images
  /// </summary>
	public enum TGATypes
	{
		/// <summary>
		/// No data
		/// </summary>
		TGA_NODATA   = 0
		,/// <summary>
		/// indexed
		/// </summary>
		TGA_INDEXED  = 1
		,/// <summary>
		/// rgb
		/// </summary>
		TGA_RGB      = 2
		,/// <summary>
		/// linear gray
		/// </summary>
		TGA_GRAYSCALE = 3
		,/// <summary>
		/// indexed with RLE
		/// </summary>
		TGA_INDEXED_RLE= 9
		,/// <summary>
		/// RGB with RLE
		/// </summary>
		TGA_RGB_RLE     = 10
			,/// <summary>
			/// Grayscale with RLE
			/// </summary>
		TGA_GRAYSCALE_RLE = 11
	}

  /// <summary>
  /// RGB image
  /// </summary>
  struct rgb_t
  {
    public byte r, g, b;
  }      

  /// <summary>
  /// RGBA image
  /// </summary>
  struct rgba_t
  {
    public byte r,g,b,a;
  }      
}
