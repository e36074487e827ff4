using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using QuickFont;
using OpenTK.Input;

namespace ScopeGLTools
	{
    public class Scope_VTR:ScopeBase
    {
		// declare constants

		// visual adjustment value (VTR scope)
		protected const float VTR_VISUAL_ADJ = 192.85487f;
		//192.85487= 101.0/0.523657350;// 183/0.492Red
		//192.85487= 94.0/0.877/0.523657350;// 196/0.492Green

		// mini target (VTR scope)
		protected const float VTR_MINI_TAR = 2.5f;

		// large target (VTR)
		protected const float VTR_LARG_TAR = 10.0f;

		// value of U and V
		protected const float VTR_U = 0.492f;
		protected const float VTR_V = 0.877f;
		// 0.492=2.03/4.126
		// 0.877=0.615/0.701

		// color saturation
		protected float sat_mode = 1;
		//
		//==== Construction, Virtual Destructor ==========
		// 
		public Scope_VTR(ref GLControl GL_Display)
		{
			// save a pointer
			GlControl = GL_Display;

			// mode selection
			m_Config = GL_DRM_BMP | GL_LAC_IRE | GL_LOD_MED | GL_LUM_YUV;

			// track OPENGL List
			GridListPer = 0;
			GridListIRE = 0;
			GridListRGB = 0;

			// default for user definable parameters
			LockScale = 0;		// do not lock scaling
			m_ScaleFactor = 1;		// set to no scaling
			count = 0;
			// initialize lookup base
			m_fontListBase = 0;
			Tool = ScopeMode.VTR;
		}


		//==== Init  =======================================
		// Initialize the scope. Can not be done in constructor because we
		// need parameters.
		public override bool Init(uint ImgSizeX, uint ImgSizeY)
		{
			// vault pics
			float x;
			// render polygons as lines
			GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
			// no Op in vault
			GL.ClearColor(0, 0, 0, 0);
			GL.PointSize(1.5f);
			GL.ClearColor(0, 0, 0, 0);

			GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);

			// check for an even numbers 
			if ((ImgSizeX % 2) != 0)
			{
				MessageBox.Show("Invalid Input", "Data Error");
				return false;
			}
			if ((ImgSizeY % 2) != 0)
			{
				MessageBox.Show("Invalid Input", "Data Error");
				return false;
			}
			m_ImgX = ImgSizeX;
			m_ImgY = ImgSizeY;

			// use these new parameters to set up the OpenGL environment:
			Setup();

			// load display lists

			// check if the lists is defined
			if (GridListTargets != 0)
			{
				GL.DeleteLists(GridListTargets, 1);
			}
			if (GridListPer != 0)
			{
				GL.DeleteLists(GridListPer, 1);
			}
			if (GridListIRE != 0)
			{
				GL.DeleteLists(GridListIRE, 1);
			}
			if (GridListRGB != 0)
			{
				GL.DeleteLists(GridListRGB, 1);
			}

			// define color
			float Red = 0;
			float Green = 0;
			float Blue = 0;

			//==== Define all targets  =====
			GridListTargets = GL.GenLists(1);
			GL.NewList(GridListTargets, ListMode.Compile);
			{
				// define target R
				Red = 255;
				Green = 0;
				Blue = 0;
				YUVTargets(Red, Green, Blue, "R");
				// define target G
				Red = 0;
				Green = 255;
				Blue = 0;
				YUVTargets((float)Red, (float)Green, (float)Blue, "G");
				// define target B
				Red = 0;
				Green = 0;
				Blue = 255;
				YUVTargets((float)Red, (float)Green, (float)Blue, "B");
				// define target Y
				Red = 255;
				Green = 255;
				Blue = 0;
				YUVTargets((float)Red, (float)Green, (float)Blue, "Y");
				// define target C
				Red = 0;
				Green = 255;
				Blue = 255;
				YUVTargets((float)Red, (float)Green, (float)Blue, "C");
				// define target M
				Red = 255;
				Green = 0;
				Blue = 255;
				YUVTargets((float)Red, (float)Green, (float)Blue, "M");

				// inser D line from x ="-U" to U
				GL.Color3(0.8f, 0.5f, 0.1f);
				// select color legend (yellow-brownish)
				GL.Begin(BeginMode.Lines);
				{
					GL.Vertex3(0, (m_windowHeight / 2f) * -1, 0);
					GL.Vertex3(0, (m_windowHeight / 2f) * 1, 0);
					GL.Vertex3((m_windowHeight / 2f) * -1, 0, 0);
					GL.Vertex3((m_windowHeight / 2f) * 1, 0, 0);
				}
				GL.End();
				// <- reference center
			}
			GL.EndList();

			//==== Reference Lines ====================
			// set up % list
			// ========
			GridListPer = GL.GenLists(1);
			GL.NewList(GridListPer, ListMode.Compile);
			{
				GL.Color3(0.8f, 0.5f, 0.1f);
				// select color legend (yellow-brownish)
				x = 1 * (m_windowHeight / 2f);
				// scale
				x = Math.Abs(x);
				gluDisk((float)x, 32);
			}
			GL.EndList();

			// set up IRE list
			// ========
			GridListIRE = GL.GenLists(1);
			GL.NewList(GridListIRE, ListMode.Compile);
			{
				GL.Color3(0.8f, 0.5f, 0.1f);
				// select color legend (yellow-brownish)
				x = 1 * (m_windowHeight / 2f);
				// scale
				x = Math.Abs(x);
				gluDisk((float)x, 32);
			}
			GL.EndList();

			// set up RGB list
			// ========
			GridListRGB = GL.GenLists(1);
			GL.NewList(GridListRGB, ListMode.Compile);
			{
				GL.Color3(0.8f, 0.5f, 0.1f);
				// select color legend (yellow-brownish)
				x = 1 * (m_windowHeight / 2f);
				// scale
				x = Math.Abs(x);
				gluDisk((float)x, 32);
			}
			GL.EndList();

			qf = new QFont(font);

			return true;
		}

		// select configMode

		//==== SelectConfig =====
		// select scope configuration
		public override void SelectConfig(uint selection)
		{
			// determine if we need to update the list
			m_Config = selection;	// save selection
									// volt pic

			// display mode
			sat_mode = 1;
			if ((m_Config & GL_LUM_VTR_75) == GL_LUM_VTR_75)
				sat_mode = 0.75f;

			// reload
			Setup();
		}

		public override bool Render(ref string filename)
		{
			// define output
			bool rtn = false;
			GL.Disable(EnableCap.Texture2D);

			// extracting the BMP width and height from the raw image data
			// declare open stream and parse data to format

			BitmapHeader.Windows3XHeader fileHead = new BitmapHeader.Windows3XHeader(filename);
			bool bIs24 = fileHead.BitsPerPixel == 24;
			bool bIs32 = fileHead.BitsPerPixel == 32;
			bool valid = fileHead.IsBitmapValid(true);

			// check for a valid file
			if ((!File.Exists(filename)) ||
				((!bIs32) && (bIs24 == false)) ||
				(!valid))
			{
				return rtn;
			}
			using FileStream filestr = new FileStream(filename, FileMode.Open, FileAccess.Read);

			using BinaryReader DataStream = new BinaryReader(filestr);
			long dataOffset = BMP_OFFSET;

			//==== Define Background  ==========================
			// clear schreen and material
			GL.ClearColor(Color.Black);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			// view
			Matrix4 lookat = Matrix4.LookAt(0, 0, m_Zdelta * 2.7f, 0, 0, 0, 0, 1, 0);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadMatrix(ref lookat);
			uint use_Mode = m_Config & MASK_DISPLAY_OPTIONS;
			float x = 0;
			float y = 0;

			// setting mode
			GL.Color3(0.1F, 0.8F, 0.1F);
			switch (use_Mode)
			{
				case GL_DRM_BMP:  // determine if we are running a BMP or cube file format.
								  // declare pointer and open memstream
					DataStream.BaseStream.Position = BMP_OFFSET;
					// determine bit count
					if (bIs24 == true)
					{
						for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
						{
							// go to begin of line 
							dataOffset = BMP_OFFSET + (3 * m_ImgX + 3) / 4 * 4 * i; // rows padded to 4 bytes
							DataStream.BaseStream.Position = dataOffset;

							for (uint j = 0; j <= m_ImgX - 1; j++)
							{
								// mini target editor
								x = ((float)j / m_ImgX) * (m_windowWidth);
								m_Blu = (byte)DataStream.ReadByte();
								m_Grn = (byte)DataStream.ReadByte();
								m_Red = (byte)DataStream.ReadByte();
								// note these values may have to be flippd for OpenGL
								m_Blu = (byte)((float)m_Blu * sat_mode);
								m_Grn = (byte)((float)m_Grn * sat_mode);
								m_Red = (byte)((float)m_Red * sat_mode);
								// convert to YUV
								m_Lum = ((m_Lum_R) * m_Red) +
										((m_Lum_G) * m_Grn) +
										((m_Lum_B) * m_Blu) +
										(m_Lum_Offset);
								m_U = VTR_U * (m_Blu - m_Lum);
								m_V = VTR_V * (m_Red - m_Lum);
								// expand to VTR screen size (burst ref= V=45, so/ 5)
								y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
								x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
								// select draw mode					
								use_Mode = m_Config & GL_LAC_VTR_CLR;
								// check for the set color
								if (use_Mode == 0)
								{
									// select color legend (green)
									GL.Color3(0.1f, 0.75f, 0.1f);
								}
								else
								{
									// select color legend (RGB)
									// <- select color from data
									// select color legend (RGB)
									GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
								}
								// color override
								use_Mode = m_Config & GL_LAC_VTR_LIN;
								if (use_Mode == 0)
								{
									GL.Begin(BeginMode.Points);
									{
										GL.Vertex3(x, y, 0);
									}
									GL.End();
									// select draw mode
								}
								else
								{
									// line drawing
									GL.Begin(BeginMode.Lines);
									{
										GL.Vertex3(x, y, 0);
										GL.Vertex3(0, 0, 0);
									}
									GL.End();
								}
							}
							// increment counter for scaling
						}
					}
					else if (bIs32)
					{
						// -----it is a RAW image 
						// update the counter for the new file format
						for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
						{
							// go to begin of line 
							dataOffset = BMP_OFFSET + 4 * (i * m_ImgX);
							DataStream.BaseStream.Position = dataOffset;
							for (uint j = 0; j <= m_ImgX - 1; j++)
							{
								x = ((float)j / m_ImgX) * (m_windowWidth);
								m_Blu = (byte)DataStream.ReadByte();
								m_Grn = (byte)DataStream.ReadByte();
								m_Red = (byte)DataStream.ReadByte();
								// discard four value (A)
								DataStream.ReadByte();
								// note these values may have to be flippd for OpenGL
								m_Blu = (byte)((float)m_Blu * sat_mode);
								m_Grn = (byte)((float)m_Grn * sat_mode);
								m_Red = (byte)((float)m_Red * sat_mode);
								// convert to YUV
								m_Lum = ((m_Lum_R) * m_Red) +
										((m_Lum_G) * m_Grn) +
										((m_Lum_B) * m_Blu) +
										(m_Lum_Offset);
								m_U = VTR_U * (m_Blu - m_Lum);
								m_V = VTR_V * (m_Red - m_Lum);
								// expand to VTR screen size (burst ref= V=45, so/ 5)
								y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
								x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
								// select draw mode					
								use_Mode = m_Config & GL_LAC_VTR_CLR;
								// check for the set color
								if (use_Mode == 0)
								{
									// select color legend (green)
									GL.Color3(0.1f, 0.75f, 0.1f);
								}
								else
								{
									// select color legend (RGB)
									// <- select color from data
									// select color legend (RGB)
									GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
								}
								// color override
								use_Mode = m_Config & GL_LAC_VTR_LIN;
								if (use_Mode == 0)
								{
									GL.Begin(BeginMode.Points);
									{
										GL.Vertex3(x, y, 0);
									}
									GL.End();
									// select draw mode
								}
								else
								{
									// line drawing
									GL.Begin(BeginMode.Lines);
									{
										GL.Vertex3(x, y, 0);
										GL.Vertex3(0, 0, 0);
									}
									GL.End();
								}

							}
							// increment counter for scaling
						}
					}

					break;
				default:
					MessageBox.Show("Wrong Method selected", "Wrong Method selected");
					break;
			}
			// close out file
			DataStream.Close();
			filestr.Close();

			// return 
			rtn = true;

			use_Mode = m_Config & GL_LAC_RGB;
			switch (use_Mode)
			{
				case GL_LAC_PER:           // R-Y, B-Y
					GL.CallList(GridListTargets);
					// ins ref circle
					GL.CallList(GridListPer);
					break;
				case GL_LAC_IRE:         // bT, b'
					GL.CallList(GridListTargets);
					// ins ref circle
					GL.CallList(GridListIRE);
					break;
				case GL_LAC_RGB:        // R, G, B
					GL.CallList(GridListTargets);
					// ins ref circle
					GL.CallList(GridListRGB);
					break;
				default:
					// default color to white
					break;
			}

			GL.Color3(0.8F, 0.8F, 0.8F);

			// swap buffers for display (vault)
			GlControl.SwapBuffers();

			// return status
			return rtn;
		}//==== Setting Mode =============================

		// optional declaration
		public override bool Render(ref byte[] aData)
		{
			// define output
			bool rtn = false;
			GL.Disable(EnableCap.Texture2D);

			//==== Define Background  ==========================
			// clear schreen and material
			GL.ClearColor(Color.Black);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			// view
			Matrix4 lookat = Matrix4.LookAt(0, 0, m_Zdelta * 2.7f, 0, 0, 0, 0, 1, 0);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadMatrix(ref lookat);
			long counter_nxt = BMP_OFFSET;
			uint use_Mode = m_Config & MASK_DISPLAY_OPTIONS;
			float x = 0;
			float y = 0;
			GL.Color3(0.1F, 0.8F, 0.1F);

			// setting mode
			switch (use_Mode)
			{
				// 24 msb - forward direction
				case GL_DRM_RGB_PNT:  // determine if we are running a BMP or cube file format.

					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							// update matrix values (i, j values are added in vault)
							counter_nxt = 3 * (j + i * m_ImgX);
							// mini target editor
							x = ((float)j / m_ImgX) * (m_windowWidth);
							m_Red = aData[counter_nxt];
							m_Grn = aData[counter_nxt + 1];
							m_Blu = aData[counter_nxt + 2];
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{
								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				case GL_DRM_BGR_PNT:  // determine if we are running a BMP or cube file format.

					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							// update matrix values (i, j values are added in vault)
							counter_nxt = 3 * (j + i * m_ImgX);
							// mini target editor
							x = ((float)j / m_ImgX) * (m_windowWidth);
							m_Blu = aData[counter_nxt];
							m_Grn = aData[counter_nxt + 1];
							m_Red = aData[counter_nxt + 2];
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{
								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				case GL_DRM_RGBA_PNT:  // determine if we are running a BMP or cube file format.

					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							// update matrix values (i, j values are added in vault)
							counter_nxt = 4 * (j + i * m_ImgX);
							x = ((float)j / m_ImgX) * (m_windowWidth);
							m_Red = aData[counter_nxt];
							m_Grn = aData[counter_nxt + 1];
							m_Blu = aData[counter_nxt + 2];
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{
								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				case GL_DRM_BGRA_PNT:  // determine if we are running a BMP or cube file format.
					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							// update matrix values (i, j values are added in vault)
							counter_nxt = 4 * (j + i * m_ImgX);
							x = ((float)j / m_ImgX) * (m_windowWidth);
							m_Blu = aData[counter_nxt];
							m_Grn = aData[counter_nxt + 1];
							m_Red = aData[counter_nxt + 2];
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{
								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				case GL_DRM_BMP:  // determine if we are running a BMP or cube file format.
								  // declare pointer and open memstream
					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							// update matrix values (i, j values are added in vault)
							counter_nxt = 4 * (j + i * m_ImgX);
							x = ((float)j / m_ImgX) * (m_windowWidth);
							m_Blu = aData[counter_nxt];
							m_Grn = aData[counter_nxt + 1];
							m_Red = aData[counter_nxt + 2];
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{
								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				default:
					MessageBox.Show("Wrong Method selected", "Wrong Method selected");
					break;
			}

			// return 
			rtn = true;

			use_Mode = m_Config & GL_LAC_RGB;
			switch (use_Mode)
			{
				case GL_LAC_PER:           // R-Y, B-Y
					GL.CallList(GridListTargets);
					// ins ref circle
					GL.CallList(GridListPer);
					break;
				case GL_LAC_IRE:         // bT, b'
					GL.CallList(GridListTargets);
					// ins ref circle
					GL.CallList(GridListIRE);
					break;
				case GL_LAC_RGB:        // R, G, B
					GL.CallList(GridListTargets);
					// ins ref circle
					GL.CallList(GridListRGB);
					break;
				default:
					// default color to white
					break;
			}
			GL.Color3(0.8F, 0.8F, 0.8F);
			// swap buffers for display (vault)
			GlControl.SwapBuffers();

			// return status
			return rtn;
		}

		// auto variable to pointer, local varibale data
		public override bool Render(ref MemoryStream DataStream)
		{
			// define output
			bool rtn = false;
			GL.Disable(EnableCap.Texture2D);

			//==== Define Background  ==========================
			// clear schreen and material
			GL.ClearColor(Color.Black);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			// view
			Matrix4 lookat = Matrix4.LookAt(0, 0, m_Zdelta * 2.7f, 0, 0, 0, 0, 1, 0);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadMatrix(ref lookat);
			long counter_nxt = BMP_OFFSET;
			uint use_Mode = m_Config & MASK_DISPLAY_OPTIONS;
			float x = 0;
			float y = 0;
			GL.Color3(0.1F, 0.8F, 0.1F);

			// setting mode
			switch (use_Mode)
			{
				// 24 msb - forward direction
				case GL_DRM_RGB_PNT:  // determine if we are running a BMP or cube file format.

					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						counter_nxt = 3 * (i * m_ImgX);
						DataStream.Position = counter_nxt;

						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							m_Red = (byte)DataStream.ReadByte();
							m_Grn = (byte)DataStream.ReadByte();
							m_Blu = (byte)DataStream.ReadByte();
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{
								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				case GL_DRM_BGR_PNT:  // determine if we are running a BMP or cube file format.

					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						counter_nxt = 3 * (i * m_ImgX);
						DataStream.Position = counter_nxt;
						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							m_Blu = (byte)DataStream.ReadByte();
							m_Grn = (byte)DataStream.ReadByte();
							m_Red = (byte)DataStream.ReadByte();
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{
								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				case GL_DRM_RGBA_PNT:  // determine if we are running a BMP or cube file format.

					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						counter_nxt = 4 * (i * m_ImgX);
						DataStream.Position = counter_nxt;
						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							// mini target editor
							x = ((float)j / m_ImgX) * (m_windowWidth);
							m_Red = (byte)DataStream.ReadByte();
							m_Grn = (byte)DataStream.ReadByte();
							m_Blu = (byte)DataStream.ReadByte();
							DataStream.ReadByte();
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{
								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				case GL_DRM_BGRA_PNT:  // determine if we are running a BMP or cube file format.
					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						counter_nxt = 4 * (i * m_ImgX);
						DataStream.Position = counter_nxt;
						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							// mini target editor
							x = ((float)j / m_ImgX) * (m_windowWidth);
							m_Blu = (byte)DataStream.ReadByte();
							m_Grn = (byte)DataStream.ReadByte();
							m_Red = (byte)DataStream.ReadByte();
							DataStream.ReadByte();
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{

								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				case GL_DRM_BMP:  // determine if we are running a BMP or cube file format.
								  // declare pointer and open memstream
					for (uint i = 0; i <= m_ImgY - 1; i += m_ScaleFactor)
					{
						counter_nxt = BMP_OFFSET + 4 * (i * m_ImgX);
						DataStream.Position = counter_nxt;
						for (uint j = 0; j <= m_ImgX - 1; j++)
						{
							x = ((float)j / m_ImgX) * (m_windowWidth);
							m_Blu = (byte)DataStream.ReadByte();
							m_Grn = (byte)DataStream.ReadByte();
							m_Red = (byte)DataStream.ReadByte();
							DataStream.ReadByte();
							// note these values may have to be flippd for OpenGL
							m_Blu = (byte)((float)m_Blu * sat_mode);
							m_Grn = (byte)((float)m_Grn * sat_mode);
							m_Red = (byte)((float)m_Red * sat_mode);
							// convert to YUV
							m_Lum = ((m_Lum_R) * m_Red) +
									((m_Lum_G) * m_Grn) +
									((m_Lum_B) * m_Blu) +
									(m_Lum_Offset);
							m_U = VTR_U * (m_Blu - m_Lum);
							m_V = VTR_V * (m_Red - m_Lum);
							// expand to VTR screen size (burst ref= V=45, so/ 5)
							y = (m_V / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							x = (m_U / VTR_VISUAL_ADJ) * (m_windowHeight / 2f);
							// select draw mode					
							use_Mode = m_Config & GL_LAC_VTR_CLR;
							// check for the set color
							if (use_Mode == 0)
							{
								// select color legend (green)
								GL.Color3(0.1f, 0.75f, 0.1f);
							}
							else
							{
								// select color legend (RGB)
								// <- select color from data
								// select color legend (RGB)
								GL.Color3(m_Red / 255.0, m_Grn / 255.0, m_Blu / 255.0);
							}
							// color override
							use_Mode = m_Config & GL_LAC_VTR_LIN;
							if (use_Mode == 0)
							{
								GL.Begin(BeginMode.Points);
								{
									GL.Vertex3(x, y, 0);
								}
								GL.End();
								// select draw mode
							}
							else
							{
								// line drawing
								GL.Begin(BeginMode.Lines);
								{
									GL.Vertex3(x, y, 0);
									GL.Vertex3(0, 0, 0);
								}
								GL.End();
							}
						}
						// increment counter for scaling
					}
					break;
				default:
					MessageBox.Show("Wrong Method selected", "Wrong Method selected");
					break;
			}

			// return 
			rtn = true;

			use_Mode = m_Config & GL_LAC_RGB;
			switch (use_Mode)
			{
				case GL_LAC_PER:           // R-Y, B-Y
					GL.CallList(GridListTargets);
					// ins ref circle
					GL.CallList(GridListPer);
					break;
				case GL_LAC_IRE:         // bT, b'
					GL.CallList(GridListTargets);
					// ins ref circle
					GL.CallList(GridListIRE);
					break;
				case GL_LAC_RGB:        // R, G, B
					GL.CallList(GridListTargets);
					// ins ref circle
					GL.CallList(GridListRGB);
					break;
				default:
					// default color to white
					break;
			}
			GL.Color3(0.8F, 0.8F, 0.8F);
			// swap buffers for display (vault)
			GlControl.SwapBuffers();

			// return status
			return rtn;
		}

		protected void YUVTargets(float Red, float Green, float Blue, string Char)
		{
			// inser M target  
			GL.Color3(Red / 255.0, Green / 255.0, Blue / 255.0);
			// set mini target length 2.5
			float length = VTR_MINI_TAR;		// degrees
												// normalize
			length = 2.3675675f * length - 1.7567568f;
			length = length / VTR_VISUAL_ADJ * m_windowHeight;
			// calculate phase and amplitude
			float I = 0.299f * (float)Red * sat_mode + 0.587f * (float)Green * sat_mode + 0.114f * (float)Blue * sat_mode;
			m_U = VTR_U * (Blue * sat_mode - I);
			m_V = VTR_V * (Red * sat_mode - I);
			// calculate amplitude
			float amplitude = (float)Math.Sqrt(m_U * m_U + m_V * m_V);
			amplitude = amplitude / VTR_VISUAL_ADJ * (m_windowHeight / 2f);
			// calculate phase 70.7475
			float phase = (float)Math.Atan2(m_V, m_U);
			phase = phase * 180.0f / 3.14159f;
			// 0 deg outer tab 
			gluPartialDisk((float)(amplitude - 0.5), 4, -((phase - 90) - VTR_MINI_TAR), -5.0);
			// 0 deg main
			gluPartialDisk((float)(amplitude - 0.5 + length), 4, -((phase - 90) - VTR_MINI_TAR), -5.0);
			// 0 deg inner
			gluPartialDisk((float)(amplitude - 0.5 - length), 4, -((phase - 90) - VTR_MINI_TAR), -5.0);
			// 90 deg lines
			GL.PushMatrix();
			{
				GL.Rotate(phase, 0, 0, 1);
				GL.Begin(BeginMode.Lines);
				{
					GL.Vertex3(amplitude - 0.5 - length, 0, 0);
					GL.Vertex3(amplitude + 0.5 + length, 0, 0);
				}
				GL.End();

				GL.Rotate(-2.5, 0, 0, 1);
				GL.Begin(BeginMode.Lines);
				{
					GL.Vertex3(amplitude - 0.5 - length, 0, 0);
					GL.Vertex3(amplitude + 0.5 + length, 0, 0);
				}
				GL.End();

				GL.Rotate(5, 0, 0, 1);
				GL.Begin(BeginMode.Lines);
				{
					GL.Vertex3(amplitude - 0.5 - length, 0, 0);
					GL.Vertex3(amplitude + 0.5 + length, 0, 0);
				}
				GL.End();
			}
			GL.PopMatrix();

			// seup large ren
			// intensity
			float multiply;
			multiply = 1.0f;
			// length
			float longest = 0.25f;

			// 103.5 deg outer tab 
			gluPartialDisk((float)(amplitude * 1.2f - 0.5f), 4, -((phase - 90) - VTR_MINI_TAR * longest), (double)VTR_LARG_TAR - VTR_MINI_TAR * multiply);
			// 103.5 deg inner
			gluPartialDisk((float)(amplitude * 1.2f - 0.5f), 4, -((phase - 90) + VTR_MINI_TAR * longest), (double)-(VTR_LARG_TAR - VTR_MINI_TAR * multiply));
			// 77.5 deg outer tab 
			gluPartialDisk((float)(amplitude * 0.8f - 0.5f), 4, -((phase - 90) - VTR_MINI_TAR * longest), (double)VTR_LARG_TAR - VTR_MINI_TAR * multiply);
			// 77.5 deg inner
			gluPartialDisk((float)(amplitude * 0.8f - 0.5f), 4, -((phase - 90) + VTR_MINI_TAR * longest), (double)-(VTR_LARG_TAR - VTR_MINI_TAR * multiply));
			// 90 deg lines
			GL.PushMatrix();
			{
				GL.Rotate((phase - VTR_LARG_TAR), 0, 0, 1);
				GL.Begin(BeginMode.Lines);
				{
					GL.Vertex3(amplitude * 1.2f + 0.5f, 0, 0);
					GL.Vertex3(amplitude * 1.0f + 0.5f + length, 0, 0);
					GL.Vertex3(amplitude * 1.0f + 0.5f - length, 0, 0);
					GL.Vertex3(amplitude * 0.8f - 0.5f, 0, 0);
				}
				GL.End();

				GL.Rotate(20.0f, 0, 0, 1);
				GL.Begin(BeginMode.Lines);
				{
					GL.Vertex3(amplitude * 1.2f + 0.5f, 0, 0);
					GL.Vertex3(amplitude * 1.0f + 0.5f + length, 0, 0);
					GL.Vertex3(amplitude * 1.0f + 0.5f - length, 0, 0);
					GL.Vertex3(amplitude * 0.8f - 0.5f, 0, 0);
				}
				GL.End();
			}
			GL.PopMatrix();

		}

		public void gluDisk(double radius, uint slices)
		{
			// find points
			double x, y, angle;
			double angle_stepsize;
			angle_stepsize = TWO_PI / slices;
			angle = -angle_stepsize;

			GL.Begin(BeginMode.LineLoop);
			for (double j = 0; j <= slices; j++)
			{
				angle += angle_stepsize;
				x = radius * Math.Cos(angle);
				y = radius * Math.Sin(angle);
				GL.Vertex3(x, y, 0);
			}
			GL.End();
		}

		// fin using openGL
		protected void gluPartialDisk(float radius, uint slices, double start_ang, double sweep_angle)
		{
			// declare
			double x, y;
			double start_angle = start_ang * PI / 180;						// initial angle (in rad)
			double angle_stepsize = sweep_angle * PI / 180 / slices;	// angular increment

			GL.Begin(BeginMode.LineLoop);
			// generate points
			for (double j = 0; j <= slices; j++)
			{
				start_angle += angle_stepsize;
				x = radius * Math.Sin(start_angle);
				y = radius * Math.Cos(start_angle);
				GL.Vertex3(x, y, 0);
			}

			GL.End();
		}

		protected override void DrawX()
		{
			// setup inital configuration
			GL.ClearColor(Color.Black);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

			// view
			Matrix4 lookat = Matrix4.LookAt(m_windowWidth / 2f, m_windowHeight / 2f, m_Zdelta * 2.7f, m_windowWidth / 2f, m_windowHeight / 2f, 0, 0, 1, 0);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadMatrix(ref lookat);

			GL.Begin(BeginMode.Lines);
			{
				GL.Color3(Color.White);
				GL.Vertex3(0, 0, 0);
				GL.Vertex3(m_windowWidth, m_windowHeight, 0);
				GL.Vertex3(0, m_windowHeight, 0);
				GL.Vertex3(m_windowWidth, 0, 0);
			}
			GL.End();

			// display text
			Font f = new System.Drawing.Font("Times New Roman", 12f);
			QFontRenderOptions options = new QFontRenderOptions();
			QFont _overlay = new QFont(f);

			// displust text
			 _overlay.Print("test");


			// swap buffers
			this.GlControl.SwapBuffers();

		}
    }; /* end Scope_VTR */
}
