/*
 * Draws a three-panel waveform scope with OpenGL points: each pixel of every sampled image row is
 * converted from RGB to a luma value and two chroma values. Each value is plotted at a height of
 * value / 256 times the window height, with luma in the left third of the window, U in the middle
 * third and V in the right third. Init must run first: it checks the image size, calls Setup,
 * compiles three horizontal-line graticules into display lists and builds the label font. The
 * three Render overloads read the image from a bitmap file, a byte array or a memory stream and
 * branch on the pixel-layout bits of m_Config. They then draw the graticule the config selects,
 * print its scale with RenderText and swap buffers. DrawX is a debug frame that draws an X and a
 * text sample.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using QuickFont;

namespace ScopeGLTools
{
	/// <summary>
	/// The Render overloads write each pixel's channels and its Y, U and V into the members m_Red,
	/// m_Grn, m_Blu, m_Lum, m_U and m_V rather than into locals, so after a call those members hold
	/// the values of the last pixel read.
	/// </summary>
	public class Scope_YUV : ScopeBase
	{
		#region public
		/// <summary>
		/// Keeps the caller's GL control for SwapBuffers and sets the default configuration.
		/// Display-list ids start at 0, which Init reads as "no list yet", and a scale factor of 1
		/// makes every Render overload visit every image row.
		/// </summary>
		public Scope_YUV(ref OpenTK.GLControl GL_Display)
		{
			GlControl = GL_Display;
			// m_Config packs two kinds of bits: pixel-layout bits, read through
			// MASK_DISPLAY_OPTIONS in the Render overloads, and graticule bits, read through
			// GL_LAC_RGB in Render and RenderText.
			m_Config = GL_DRM_BMP | GL_LAC_IRE | GL_LOD_MED | GL_LUM_YUV;
			GridListPer = 0;
			GridListIRE = 0;
			GridListRGB = 0;
			LockScale = 0;
			m_ScaleFactor = 1;
			count = 0.0f;
			m_fontListBase = 0;
			Tool = ScopeBase.ScopeMode.YUV;
		}
		
		/// <summary>
		/// Must be called with a current GL context before any Render overload, since it stores the
		/// image size they loop over and compiles the display lists they call. It returns false
		/// after a message box when either dimension is odd, leaving the stored size, lists and
		/// font as they were: 641x480 is rejected, 640x480 accepted.
		/// </summary>
		public override bool Init(uint ImgSizeX, uint ImgSizeY)
		{
			GL.ClearColor(0.0f, 0.0f, 0.0f, 0.0f);
			GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
			
			// Zero passes both checks, since 0 % 2 is 0.
			if (ImgSizeX % 2 != 0)
			{
				MessageBox.Show("Invalid Input", "Data Error");
				return false;
			}
			if (ImgSizeY % 2 != 0)
			{
				MessageBox.Show("Invalid Input", "Data Error");
				return false;
			}
			
			m_ImgX = ImgSizeX;
			m_ImgY = ImgSizeY;
			
			// The grid vertices below read m_windowWidth and m_windowHeight at this point, and a
			// compiled list keeps those numbers, so the graticules only follow a new window size
			// after Init runs again.
			Setup();
			
			// Depth for every grid vertex; this local hides the member of the same name, so all
			// graticule lines lie in the z = 0 plane like the plotted points.
			float count = 0.0f;
			
			// Frees the lists from an earlier Init before generating new ones, so repeated calls
			// do not pile up display lists; an id of 0 means no list was made yet.
			if (0 != GridListPer)
			{
				GL.DeleteLists(GridListPer, 1);
			}
			if (0 != GridListIRE)
			{
				GL.DeleteLists(GridListIRE, 1);
			}
			if (0 != GridListRGB)
			{
				GL.DeleteLists(GridListRGB, 1);
			}
			
			// Percent graticule: eleven full-width lines at 0%, 10%, ... 100% of the window
			// height, e.g. 0, 51.2, ... 512 on a 512-pixel-high window. With ListMode.Compile the
			// commands up to EndList are recorded, not drawn.
			GridListPer = GL.GenLists(1);
			GL.NewList(GridListPer, ListMode.Compile);
			GL.Color3(0.8f, 0.5f, 0.1f);
			GL.Begin(BeginMode.Lines);
			{
				GL.Vertex3(0.0f, m_windowHeight * 0.00f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.00f, count);
				GL.Vertex3(0.0f, m_windowHeight * 0.10f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.10f, count);
				GL.Vertex3(0.0f, m_windowHeight * 0.20f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.20f, count);
				GL.Vertex3(0.0f, m_windowHeight * 0.30f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.30f, count);
				GL.Vertex3(0.0f, m_windowHeight * 0.40f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.40f, count);
				GL.Vertex3(0.0f, m_windowHeight * 0.50f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.50f, count);
				GL.Vertex3(0.0f, m_windowHeight * 0.60f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.60f, count);
				GL.Vertex3(0.0f, m_windowHeight * 0.70f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.70f, count);
				GL.Vertex3(0.0f, m_windowHeight * 0.80f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.80f, count);
				GL.Vertex3(0.0f, m_windowHeight * 0.90f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 0.90f, count);
				GL.Vertex3(0.0f, m_windowHeight * 1.00f, count);
				GL.Vertex3(m_windowWidth, m_windowHeight * 1.00f, count);
			}
			GL.End();
			GL.EndList();
			
			// IRE graticule: each level posX becomes an 8-bit code with 2.3675676 * posX -
			// 1.7567568, then a height with code / 256 * m_windowHeight, the same scale the
			// plotted luma uses. Traced: level 0 gives -1.76, just below the bottom edge; level
			// 100 gives 235.0, which is 470 on a 512-pixel-high window.
			GridListIRE = GL.GenLists(1);
			
			float posX = 0.0f;
			float endX = (2.36756760f * posX - 1.75675680f);
			float screenposY = (endX / 256) * m_windowHeight;
			
			GL.NewList(GridListIRE, ListMode.Compile);
			GL.Color3(0.8f, 0.5f, 0.1f);
			GL.Begin(BeginMode.Lines);
			{
				// Twelve solid lines from level 0 to level 110 in steps of 10.
				posX = 0;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 10;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 20;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 30;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 40;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 50;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 60;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 70;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 80;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 90;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 100;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				posX = 110;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
			}
			GL.End();
			// The enable, the stipple pattern and the disable are recorded into the list as well,
			// so only the level 7.5 line comes out dashed when the list is called. Factor 2
			// repeats each bit of the alternating 0xAAAA pattern twice, giving two-pixel dashes
			// and two-pixel gaps.
			GL.Enable(EnableCap.LineStipple);
			GL.LineStipple(2, 0xAAAA);
			GL.Begin(BeginMode.Lines);
			{
				// 2.3675676 * 7.5 - 1.7567568 = 16.0, so this dashed line sits at code 16, which
				// is 16/256 of the window height.
				posX = 7.5f;
				endX = (2.36756760f * posX - 1.75675680f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
			}
			GL.End();
			GL.Disable(EnableCap.LineStipple);
			GL.EndList();
			
			// RGB graticule: seventeen lines at codes 0, 16, ... 256, each at code / 256 of the
			// window height, so 256 lands on the top edge and 128 in the middle.
			GridListRGB = GL.GenLists(1);
			
			GL.NewList(GridListRGB, ListMode.Compile);
			GL.Color3(0.8f, 0.5f, 0.1f);
			GL.Begin(BeginMode.Lines);
			{
				endX = (0.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (16.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (32.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (48.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (64.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (80.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (96.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (112.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (128.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (144.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (160.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (176.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (192.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (208.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (224.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (240.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
				endX = (256.0f);
				screenposY = (endX / 256) * m_windowHeight;
				GL.Vertex3(0.0f, screenposY, count);
				GL.Vertex3(m_windowWidth, screenposY, count);
			}
			GL.End();
			GL.EndList();
			
			// Label font used by RenderText, built from the member font; every Init call creates a
			// new QFont.
			qf = new QFont(font);
			
			return true;
		}
		
		/// <summary>
		/// Plots a bitmap file read from disk. It returns false without drawing or swapping when
		/// the file is missing, is neither 24 nor 32 bits per pixel, or fails the header's validity
		/// check; otherwise it returns true. Only the GL_DRM_BMP layout is plotted here, and any
		/// other layout shows a message box, but the graticule, labels and swap still follow.
		/// </summary>
		public override bool Render(ref string filename)
		{
			bool bReturnVal = false;
			float x1 = 0.0f, x2;
			float x3 = 0.0f;
			float y1, y2, y3;
			GL.PointSize(1.0f);
			GL.Disable(EnableCap.Texture2D);
			
			BitmapHeader.Windows3XHeader bitmapHeader = new BitmapHeader.Windows3XHeader(filename);
			
			// For an accepted file exactly one of these holds; the 24-bit branch is tried first
			// below.
			bool bm24bits = bitmapHeader.BitsPerPixel == 24;
			bool bm32bits = bitmapHeader.BitsPerPixel == 32;
			
			bool bmInvalid = !bitmapHeader.IsBitmapValid(true);
			
			// && binds tighter than ||, so the inner test reads as "neither 24 nor 32 bits, or
			// invalid header", combined with the missing-file test.
			if (!File.Exists(filename) || (!bm32bits && !bm24bits || bmInvalid) )
			{
				return bReturnVal;
			}
			
			using FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
			using BinaryReader br = new BinaryReader(fs);
			
			long lOffset = BMP_OFFSET;
			
			GL.ClearColor(Color.Black);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			
			// The camera sits above the centre of the window at z = m_Zdelta * 2.7 and looks
			// straight down the z axis at the z = 0 plane with +y up, so window x and y map onto
			// the screen without rotation. The other Render overloads and DrawX use the same view.
			Matrix4 lookat = Matrix4.LookAt(m_windowWidth / 2.0f, m_windowHeight / 2.0f, m_Zdelta * 2.7f, m_windowWidth / 2.0f, m_windowHeight / 2.0f, 0.0f, 0.0f, 1.0f, 0.0f);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadMatrix(ref lookat);
			
			// Keeps only the pixel-layout bits; the graticule choice is read separately after the
			// points are drawn.
			uint uMaster_Config = m_Config & MASK_DISPLAY_OPTIONS;
			
			float PosX = 0.0f;
			
			//Draw Points
			//----Begin----//
			GL.Color3(0.1f, 0.8f, 0.1f);
			// BMP_OFFSET serves as the fixed start of the pixel data; the offset field of the
			// parsed header is not consulted.
			br.BaseStream.Seek(BMP_OFFSET, SeekOrigin.Begin); //offset to begin of bitmap
			
			switch (uMaster_Config)
			{
				case GL_DRM_BMP:	//Bitmap Mode, order is BGR(A)
					{
						if (bm24bits)
						{
							// Visits rows 0, m_ScaleFactor, 2 * m_ScaleFactor and so on below
							// m_ImgY, in file order; a factor of 4 on a 480-row image gives 120
							// rows. Every column of a visited row is plotted.
							for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor)	// rows
							{
								// 24-bit rows are padded to a multiple of 4 bytes: adding 3 rounds
								// up and the integer division then rounds down. For a width of 10,
								// (3 * 10 + 3) / 4 * 4 = 32 bytes per row, so row 2 starts 64
								// bytes after BMP_OFFSET.
								lOffset = BMP_OFFSET + ((3 * m_ImgX + 3) / 4 * 4 * hCount); // rows padded to 4 bytes
								br.BaseStream.Seek((int) lOffset, SeekOrigin.Begin);
								// Reads exactly 3 * m_ImgX bytes per row; the padding at the end
								// of a row is skipped by the seek for the next row.
								for (uint wCount = 0; wCount <= m_ImgX-1; wCount++)	// colums
								{
									// In this layout each pixel's bytes are stored blue, green,
									// red.
									m_Blu = (byte)br.ReadByte();
									m_Grn = (byte)br.ReadByte();
									m_Red = (byte)br.ReadByte();
							
									// Y, U and V are linear combinations of R, G and B using the
									// member coefficients, each plus an offset; U and V share one
									// offset.
									m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
									m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
									m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
							
									// Each value becomes a height proportional to value / 256: Y =
									// 128 on a 512-pixel-high window lands at 256. Values below 0
									// or above 256 fall outside the window.
									y1 = m_Lum / 256.0f * m_windowHeight;
									y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
									y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
							
									// Column position inside one third of the window. With width
									// 1024 and m_ImgX 640, column 320 lands at 0.5 * 341.33 =
									// 170.67, so its U point goes to 512 and its V point to
									// 853.33. Dividing by the float m_ImgX keeps the ratio from
									// truncating to 0.
									PosX = wCount / ((float)m_ImgX) * (m_windowWidth / 3.0f);
							
									x1 = PosX * 1.0f + 0.0f;
									x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
									x3 = PosX + m_windowWidth * 2.0f / 3.0f;
									
									GL.Begin(BeginMode.Points);
									{
										// Luma is grey with brightness (Y + 256) / 512, so Y = 0
										// gives 0.5 and Y = 256 gives 1.0. The U point is blue and
										// the V point red, with intensities scaled from the
										// pixel's own blue and red bytes by m_U_B and m_V_R.
										GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
										GL.Vertex3(x1, y1, 0.0f);
										GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
										GL.Vertex3(x2, y2, 0.0f);
										GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
										GL.Vertex3(x3, y3, 0.0f);
									}
									GL.End();
								}
							}
					
						}
						else if (bm32bits)
						{
							for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor)	// rows
							{
								// 32-bit rows need no padding because 4 bytes per pixel is already
								// a multiple of 4; row h starts at BMP_OFFSET + 4 * h * m_ImgX.
								lOffset = BMP_OFFSET + (4 * (hCount * m_ImgX));
								br.BaseStream.Seek((int)lOffset, SeekOrigin.Begin);
								for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
								{
									m_Blu = (byte)br.ReadByte();
									m_Grn = (byte)br.ReadByte();
									m_Red = (byte)br.ReadByte();
									// Skips the fourth byte of each pixel so that the next read
									// lands on the next pixel's blue byte.
									br.ReadByte();
							
									m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
									m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
									m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
							
									y1 = m_Lum / 256.0f * m_windowHeight;
									y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
									y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
							
									PosX = ((float)wCount / ((float)m_ImgX) * (m_windowWidth / 3.0f));
							
									x1 = PosX * 1.0f + 0.0f;
									x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
									x3 = PosX + m_windowWidth * 2.0f / 3.0f;
									
									GL.Begin(BeginMode.Points);
									{
										GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
										GL.Vertex3(x1, y1, 0.0f);
										GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
										GL.Vertex3(x2, y2, 0.0f);
										GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
										GL.Vertex3(x3, y3, 0.0f);
									}
									GL.End();
							
								}
							}
						}
					} break;
				// For any other layout nothing is plotted; the frame is still finished and true is
				// returned.
				default:
					{
						MessageBox.Show("Wrong Method selected", "Wrong Method selected");
					}break;
			}
			// Ends file access before the graticule and text are drawn; the using declarations
			// dispose both objects again on return.
			br.Close();
			fs.Close();
			
			// m_Config is masked with GL_LAC_RGB and compared with the three graticule flags. A
			// value matching none of them draws no graticule, and RenderText then prints no labels
			// either.
			uMaster_Config = m_Config & GL_LAC_RGB;
			switch (uMaster_Config)
			{
				case GL_LAC_PER:
					{
						GL.CallList(GridListPer);
					} break;
				case GL_LAC_IRE:
					{
						GL.CallList(GridListIRE);
					}break;
				case GL_LAC_RGB:
					{
						GL.CallList(GridListRGB);
					}break;
			}
			//------------------
			RenderText();
			//------------------
			GL.Color3(0.8f, 0.8f, 0.8f);
			// Presents the frame on the GL control kept by the constructor.
			GlControl.SwapBuffers();
			return true;
		}
		
		/// <summary>
		/// Plots a raw pixel array with no header and no row padding: pixel (w, h) starts at
		/// bytes-per-pixel * (w + h * m_ImgX). The array must reach the last channel of the last
		/// visited pixel, or indexing throws IndexOutOfRangeException. The method returns true once
		/// it gets to the end, including after the wrong-layout message.
		/// </summary>
		public override bool Render(ref byte[] aData)
		{
			bool bReturnVal = false;
			float x1 = 0.0f, x2;
			float x3 = 0.0f;
			float y1, y2, y3;
			GL.PointSize(1.0f);
			GL.Disable(EnableCap.Texture2D);
			
			GL.ClearColor(Color.Black);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			
			Matrix4 lookat = Matrix4.LookAt(m_windowWidth / 2.0f, m_windowHeight / 2.0f, m_Zdelta * 2.7f, m_windowWidth / 2.0f, m_windowHeight / 2.0f, 0.0f, 0.0f, 1.0f, 0.0f);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadMatrix(ref lookat);
			
			long lOffset = BMP_OFFSET;
			
			uint uMaster_Config = m_Config & MASK_DISPLAY_OPTIONS;
			
			float PosX = 0.0f;
			
			//Draw Points
			//----Begin----//
			GL.Color3(0.1f, 0.8f, 0.1f);
			
			switch (uMaster_Config)
			{
				// Three bytes per pixel in red, green, blue order; a 640x480 image needs 921,600
				// bytes.
				case GL_DRM_RGB_PNT:	//Bitmap Mode, order is RGB
					{
						// Rows are sampled as in the file overload: 0, m_ScaleFactor, 2 *
						// m_ScaleFactor and so on below m_ImgY, with all columns of each row.
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor
						) // rows
						{
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								// Row-major index without row padding: pixel (2, 1) of a 640-wide
								// image starts at 3 * (2 + 640) = 1926.
								lOffset = (3) * (wCount + hCount * m_ImgX);
								m_Red = aData[lOffset];
								m_Grn = aData[lOffset + 1];
								m_Blu = aData[lOffset + 2];
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = (wCount / ((float)m_ImgX)) * (m_windowWidth / 3.0f);
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
					} break;
				// Same three-byte stride as the RGB case, with the first and third bytes swapped.
				case GL_DRM_BGR_PNT:	//Bitmap Mode, order is BGR
					{
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor
						) // rows
						{
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								lOffset = (3) * (wCount + hCount * m_ImgX);
								m_Blu = aData[lOffset];
								m_Grn = aData[lOffset + 1];
								m_Red = aData[lOffset + 2];
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = (wCount / ((float)m_ImgX)) * (m_windowWidth / 3.0f);
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
					} break;
				// Four bytes per pixel; the fourth byte is stepped over by the stride and never
				// read.
				case GL_DRM_RGBA_PNT:	//Bitmap Mode, order is RGBA
					{
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor
						) // rows
						{
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								lOffset = (4) * (wCount + hCount * m_ImgX);
								m_Red = aData[lOffset];
								m_Grn = aData[lOffset + 1];
								m_Blu = aData[lOffset + 2];
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = ((float)wCount / ((float)m_ImgX) * (m_windowWidth / 3.0f));
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
					} break;
				// Four-byte stride with blue first and red third; the fourth byte is not read.
				case GL_DRM_BGRA_PNT:	//Bitmap Mode, order is BGRA
					{
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor
						) // rows
						{
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								lOffset = (4) * (wCount + hCount * m_ImgX);
								m_Blu = aData[lOffset];
								m_Grn = aData[lOffset + 1];
								m_Red = aData[lOffset + 2];
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = ((float)wCount / ((float)m_ImgX) * (m_windowWidth / 3.0f));
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
						
					} break;
				// In this overload GL_DRM_BMP is read exactly like GL_DRM_BGRA_PNT, from index 0
				// without BMP_OFFSET, so the array is expected to hold 32-bit pixel data only, not
				// a file with its header.
				case GL_DRM_BMP:	//Bitmap Mode, order is BGRA
					{
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor
						) // rows
						{
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								lOffset = (4) * (wCount + hCount * m_ImgX);
								m_Blu = aData[lOffset];
								m_Grn = aData[lOffset + 1];
								m_Red = aData[lOffset + 2];
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = ((float)wCount / ((float)m_ImgX) * (m_windowWidth / 3.0f));
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
					} break;
				default:
					{
						MessageBox.Show("Wrong Method selected", "Wrong Method selected");
					}break;
			}
			// Set whichever layout case ran, so the default branch also yields true.
			bReturnVal = true;
			//----End----//
			
			uMaster_Config = m_Config & GL_LAC_RGB;
			// Same graticule selection as in the file overload.
			switch (uMaster_Config)
			{
				case GL_LAC_PER:
					{
						GL.CallList(GridListPer);
					} break;
				case GL_LAC_IRE:
					{
						GL.CallList(GridListIRE);
					}break;
				case GL_LAC_RGB:
					{
						GL.CallList(GridListRGB);
					}break;
			}
			//------------------
			RenderText();
			//------------------
			GL.Color3(0.8f, 0.8f, 0.8f);
			GlControl.SwapBuffers();
			return bReturnVal;
		}

		/// <summary>
		/// Plots pixels from a memory stream: it seeks to the start of each visited row and then
		/// reads that row byte by byte, leaving the stream positioned just after the last pixel
		/// read. Rows carry no padding in any layout. Past the end of the stream ReadByte returns
		/// -1, which the byte cast turns into 255 in the default unchecked context.
		/// </summary>
		public override bool Render(ref MemoryStream DataStream)
		{
			bool bReturnVal = false;
			float x1 = 0.0f, x2;
			float x3 = 0.0f;
			float y1, y2, y3;
			GL.PointSize(1.0f);
			GL.Disable(EnableCap.Texture2D);
			
			GL.ClearColor(Color.Black);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			
			Matrix4 lookat = Matrix4.LookAt(m_windowWidth / 2.0f, m_windowHeight / 2.0f, m_Zdelta * 2.7f, m_windowWidth / 2.0f, m_windowHeight / 2.0f, 0.0f, 0.0f, 1.0f, 0.0f);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadMatrix(ref lookat);
			
			long lOffset = BMP_OFFSET;
			
			uint uMaster_Config = m_Config & MASK_DISPLAY_OPTIONS;
			
			
			float PosX = 0.0f;
			
			//Draw Points
			//----Begin----//
			
			GL.Color3(0.1f, 0.8f, 0.1f);
			switch (uMaster_Config)
			{
				case GL_DRM_RGB_PNT:	//Bitmap Mode, order is RGB
					{
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor
						) // rows
						{
							// Only the row start is computed; bytes within the row are read in
							// sequence. Row 2 of a 640-wide RGB image starts at 3 * 2 * 640 =
							// 3840.
							lOffset = (3) * (hCount * m_ImgX);
							DataStream.Position = lOffset;
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								m_Red = (byte)DataStream.ReadByte();
								m_Grn = (byte)DataStream.ReadByte();
								m_Blu = (byte)DataStream.ReadByte();
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = ((float)wCount / ((float)m_ImgX)) * (m_windowWidth / 3.0f);
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
					} break;
				case GL_DRM_BGR_PNT:	//Bitmap Mode, order is BGR
					{
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor
						) // rows
						{
							lOffset = (3) * (hCount * m_ImgX);
							DataStream.Position = lOffset;
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								m_Blu = (byte)DataStream.ReadByte();
								m_Grn = (byte)DataStream.ReadByte();
								m_Red = (byte)DataStream.ReadByte();
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = ((float)wCount / ((float)m_ImgX)) * (m_windowWidth / 3.0f);
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
					} break;
				case GL_DRM_RGBA_PNT:	//Bitmap Mode, order is RGBA
					{
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor
						) // rows
						{
							lOffset = (4) * (hCount * m_ImgX);
							DataStream.Position = lOffset;
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								m_Red = (byte)DataStream.ReadByte();
								m_Grn = (byte)DataStream.ReadByte();
								m_Blu = (byte)DataStream.ReadByte();
								// Discards alpha so that the next read lands on the next pixel's
								// red byte.
								DataStream.ReadByte();
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = ((float)wCount / ((float)m_ImgX)) * (m_windowWidth / 3.0f);
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
					} break;
				case GL_DRM_BGRA_PNT:	//Bitmap Mode, order is BGRA
					{
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor
						) // rows
						{
							lOffset = (4) * (hCount * m_ImgX);
							DataStream.Position = lOffset;
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								m_Blu = (byte)DataStream.ReadByte();
								m_Grn = (byte)DataStream.ReadByte();
								m_Red = (byte)DataStream.ReadByte();
								// Discards the fourth byte of each pixel.
								DataStream.ReadByte();
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = ((float)wCount / ((float)m_ImgX)) * (m_windowWidth / 3.0f);
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
					} break;
				case GL_DRM_BMP:	//Bitmap Mode, order is BGR(A)
					{
						// Unlike the array overload, this case adds BMP_OFFSET, so the stream must
						// start with that many header bytes followed by unpadded 32-bit pixels;
						// 24-bit bitmap data is read with the wrong stride here.
						for (uint hCount = 0; hCount <= m_ImgY-1; hCount += m_ScaleFactor) // rows
						{
							lOffset = BMP_OFFSET + (4 * (hCount * m_ImgX));
							DataStream.Position = lOffset;
							for (uint wCount = 0; wCount <= m_ImgX-1; wCount ++)	// colums
							{
								m_Blu = (byte)DataStream.ReadByte();
								m_Grn = (byte)DataStream.ReadByte();
								m_Red = (byte)DataStream.ReadByte();
								DataStream.ReadByte();
								
								m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
								m_U = m_U_R * m_Red + m_U_G * m_Grn + m_U_B * m_Blu + (m_UV_Offset);
								m_V = m_V_R * m_Red + m_V_G * m_Grn + m_V_B * m_Blu + (m_UV_Offset);
								
								y1 = m_Lum / 256.0f * m_windowHeight;
								y2 = (m_U / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								y3 = (m_V / 256.0f + 0.0f) * (m_windowHeight * 1.0f);
								
								PosX = ((float)wCount / ((float)m_ImgX)) * (m_windowWidth / 3.0f);
								
								x1 = PosX * 1.0f + 0.0f;
								x2 = PosX + m_windowWidth * 1.0f / 3.0f;			// 341 and 1
								x3 = PosX + m_windowWidth * 2.0f / 3.0f;
								
								GL.Begin(BeginMode.Points);
								{
									GL.Color3((m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f, (m_Lum + 256f) / 512f);
									GL.Vertex3(x1, y1, 0.0f);
									GL.Color3(0.0f,0.0f,(m_U_B * (m_Blu + 256f)/ 256f));
									GL.Vertex3(x2, y2, 0.0f);
									GL.Color3((m_V_R * (m_Red + 256f)/ 256f),0.0f,0.0f);
									GL.Vertex3(x3, y3, 0.0f);
								}
								GL.End();
							}
						}
					} break;
					default:
					{
						MessageBox.Show("Wrong Method selected", "Wrong Method selected");
					}break;
			}
			// Set even when the default branch ran.
			bReturnVal = true;
			//----End----//
			
			uMaster_Config = m_Config & GL_LAC_RGB;
			switch (uMaster_Config)
			{
				case GL_LAC_PER:
					{
						GL.CallList(GridListPer);
					} break;
				case GL_LAC_IRE:
					{
						GL.CallList(GridListIRE);
					}break;
				case GL_LAC_RGB:
					{
						GL.CallList(GridListRGB);
					}break;
			}
			//------------------
			RenderText();
			//------------------
			GL.Color3(0.8f, 0.8f, 0.8f);
			GlControl.SwapBuffers();
			
			return bReturnVal;
		}
		#endregion
		
		#region protected

		/// <summary>
		/// Prints the scale labels for the selected graticule using the qf font that Init creates,
		/// so Init must have run first. Each GL.Translate multiplies into the current matrix, so
		/// the offsets add up: the nth label sits at the first offset plus n - 1 steps.
		/// </summary>
		protected void RenderText()
		{
			// Uses the same mask as the graticule selection in Render, so the labels belong to the
			// graticule that was drawn.
			uint uMaster_Config = m_Config & GL_LAC_RGB;
			switch (uMaster_Config)
			{
				case GL_LAC_PER:
					{
						QFont.Begin();
						// On a 512-pixel-high window the first offset is 12.8 and each further
						// step is 512 / 11.1 = 46.1, so "0" ends up 12.8 + 10 * 46.1 = 474.1 from
						// the starting point.
						GL.Translate(0, m_windowHeight * (0.025), 0);
						qf.Print("100");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print(" 90");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print(" 80");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print(" 70");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print(" 60");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print(" 50");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print(" 40");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print(" 30");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print(" 20");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print(" 10");
						
						GL.Translate(0, m_windowHeight * (1.0f / 11.1f), 0);
						qf.Print("  0");
						QFont.End();
						// Leaves 2D texturing off after the labels, the same state each Render
						// overload sets before plotting points.
						GL.Disable(EnableCap.Texture2D);
					} break;
				case GL_LAC_IRE:
					{
						QFont.Begin();
						// One tenth of the height first, then five steps of one sixth: on 512
						// pixels that is 51.2, then 85.3 each, putting "0" at 477.9.
						GL.Translate(0, m_windowHeight * (0.1), 0);
						qf.Print("100");
						
						GL.Translate(0, m_windowHeight * (1.0f / 6.0f), 0);
						qf.Print(" 80");
						
						GL.Translate(0, m_windowHeight * (1.0f / 6.0f), 0);
						qf.Print(" 60");
						
						GL.Translate(0, m_windowHeight * (1.0f / 6.0f), 0);
						qf.Print(" 40");
						
						GL.Translate(0, m_windowHeight * (1.0f / 6.0f), 0);
						qf.Print(" 20");
						
						GL.Translate(0, m_windowHeight * (1.0f / 6.0f), 0);
						qf.Print("  0");
						QFont.End();
						
						GL.Disable(EnableCap.Texture2D);
					}break;
				case GL_LAC_RGB:
					{
						QFont.Begin();
						// Nine labels 32 codes apart. On 512 pixels the first offset is 12.8 and
						// each step is 512 / 8.9 = 57.5, putting "0" at 473.0.
						GL.Translate(0, m_windowHeight * (0.025), 0);
						qf.Print("256");
						
						GL.Translate(0, m_windowHeight * (1.0f / 8.9f), 0);
						qf.Print("224");
						
						GL.Translate(0, m_windowHeight * (1.0f / 8.9f), 0);
						qf.Print("192");
						
						GL.Translate(0, m_windowHeight * (1.0f / 8.9f), 0);
						qf.Print("160");
						
						GL.Translate(0, m_windowHeight * (1.0f / 8.9f), 0);
						qf.Print("128");
						
						GL.Translate(0, m_windowHeight * (1.0f / 8.9f), 0);
						qf.Print(" 96");
						
						GL.Translate(0, m_windowHeight * (1.0f / 8.9f), 0);
						qf.Print(" 64");
						
						GL.Translate(0, m_windowHeight * (1.0f / 8.9f), 0);
						qf.Print(" 32");
						
						GL.Translate(0, m_windowHeight * (1.0f / 8.9f), 0);
						qf.Print("  0");
						QFont.End();
						
						GL.Disable(EnableCap.Texture2D);
					}break;
			}
		}

		#endregion
		#region Debug
	
		/// <summary>
		/// Debug frame: clears, applies the same camera as the Render overloads and draws the
		/// window's two diagonals in white, then prints a text sample and swaps buffers. The local
		/// qf hides the member, so the label font built by Init is left untouched.
		/// </summary>
		protected override void DrawX()
		{
			GL.ClearColor(Color.Black);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			Matrix4 lookat = Matrix4.LookAt(m_windowWidth / 2.0f, m_windowHeight / 2.0f, m_Zdelta * 2.7f, m_windowWidth / 2.0f, m_windowHeight / 2.0f, 0.0f, 0.0f, 1.0f, 0.0f);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadMatrix(ref lookat);
			
			GL.Begin(BeginMode.Lines);
			// A colour set between Begin and End applies to the vertices that follow it.
			GL.Color3(Color.White);
			GL.Vertex3(0.0f, 0.0f, 0.0f);
			GL.Vertex3(m_windowWidth, m_windowHeight, 0.0f);
			GL.Vertex3(0.0f, m_windowHeight, 0.0f);
			GL.Vertex3(m_windowWidth, 0.0f, 0.0f);
			GL.End();
			
			// A new font and QFont are built on every call.
			System.Drawing.Font myFont = new System.Drawing.Font("Times New Roman", 12.0f);
			var options = new QFontRenderOptions();
			QFont qf = new QFont(myFont);
			qf.Print("test");

			
			GlControl.SwapBuffers();
		}
		
		#endregion
	}
}
