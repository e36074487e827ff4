using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using QuickFont;

/// <summary>
/// The ScopeGLTools namespace conatins all methods needed to draw and render the WFM,VEC and RGB parade graphs.
/// </summary>
namespace ScopeGLTools
{
    /// <summary>
    /// Scope_WFM specific class
    /// </summary>
    public class Scope_WFM : ScopeBase
    {
        
        //-------------------------------------------------------------------
        #region Constructors and Destructors
        //-------------------------------------------------------------------

        /// <summary>
        ///  Standard constructor for a Scope_WFM object
        /// </summary>
        /// <param name="GL_Display">reference to an OpenTK.GLControl object</param>
        public Scope_WFM(ref GLControl GL_Display)
        {
            GlControl       = GL_Display;
            m_Config        = GL_DRM_BMP | GL_LAC_IRE | GL_LOD_MED | GL_LUM_YUV;
            GridListPer     = 0;
            GridListIRE     = 0;
            GridListRGB     = 0;
            LockScale       = 0;
            m_ScaleFactor   = 1;
            count           = 0;
            m_fontListBase  = 0;
            Tool = ScopeMode.WFM;
        }

        #endregion

        //-------------------------------------------------------------------
        #region PUBLIC FUNCTIONS
        //-------------------------------------------------------------------

        /// <summary>
        /// Initializes Properties, Method Calls and GL Drawing Functions
        /// </summary>
        /// <param name="ImgSizeX">Width of the modified image</param>
        /// <param name="ImgSizeY">Height of the modified image</param>
        public override bool Init(uint ImgSizeX, uint ImgSizeY)
        {
            GL.ClearColor(0, 0, 0, 0);
            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill); 

            /*
                This function returns false (without further evaluations) if the values (input pixels) are not even when WFM parade is called.
                This is because left and right pixels need to be devided by 2 - in case of odd numbers this would end up in a glitch for the graphical representation!
             */
            if (ImgSizeX % 2 != 0)
            {
                System.Windows.Forms.MessageBox.Show("Invalid Input", "Data Error");
                return false;
            }
            if (ImgSizeY % 2 != 0)
            {
                System.Windows.Forms.MessageBox.Show("Invalid Input", "Data Error");
                return false;
            }
            m_ImgX = ImgSizeX;
            m_ImgY = ImgSizeY;

            Setup(); // Setup is located in ScopeBase

            if (GridListPer != 0)
                GL.DeleteLists(GridListPer, 1);

            if (GridListIRE != 0)
                GL.DeleteLists(GridListIRE, 1);

            if (GridListRGB != 0)
                GL.DeleteLists(GridListRGB, 1);

            /*
                Here all Grids need to be created, but only one can be called each time.
                The selection is made during the RenderText() method as well as in the RENDER METHOD
             */
            
            // Percent Grid:
            GridListPer = GL.GenLists(1);
            GL.NewList(GridListPer, ListMode.Compile);
            GL.Color3(0.8f, 0.5f, 0.1f); //color
            GL.Begin(BeginMode.Lines); //line definition
                GL.Vertex3(0, (m_windowHeight * 0f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0f),   0);
                GL.Vertex3(0, (m_windowHeight * 0.1f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0.1f),   0);
                GL.Vertex3(0, (m_windowHeight * 0.2f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0.2f),   0);
                GL.Vertex3(0, (m_windowHeight * 0.3f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0.3f),   0);
                GL.Vertex3(0, (m_windowHeight * 0.4f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0.4f),   0);
                GL.Vertex3(0, (m_windowHeight * 0.5f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0.5f),   0);
                GL.Vertex3(0, (m_windowHeight * 0.6f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0.6f),   0);
                GL.Vertex3(0, (m_windowHeight * 0.7f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0.7f),   0);
                GL.Vertex3(0, (m_windowHeight * 0.8f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0.8f),   0);
                GL.Vertex3(0, (m_windowHeight * 0.9f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 0.9f),   0);
                GL.Vertex3(0, (m_windowHeight * 1f),   0);
                GL.Vertex3(m_windowWidth, (m_windowHeight * 1f),   0);
            GL.End();
            GL.EndList();

            GridListIRE = GL.GenLists(1);
            float ire = 0f;
            float pos = (2.3675675f * ire) - 1.7567568f;
            float temp = pos / 256.0f * m_windowHeight;
            GL.NewList(GridListIRE, ListMode.Compile);
            GL.Color3(0.8f, 0.5f, 0.1f);
            GL.Begin(BeginMode.Lines);
                ire = 0f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 10f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 20f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 30f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 40f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 50f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 60f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 70f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 80f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 90f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 100f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                ire = 110f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
            GL.End();

            GL.Enable(EnableCap.LineStipple);
            GL.LineStipple(2, 43690);
            GL.Begin(BeginMode.Lines);
                ire = 7.5f;
                pos = (2.3675675f * ire) - 1.7567568f;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
            GL.End();
            GL.Disable(EnableCap.LineStipple);
            
            GL.EndList();

            GridListRGB = GL.GenLists(1);
            GL.NewList(GridListRGB, ListMode.Compile);
            GL.Color3(0.8f, 0.5f, 0.1f); //color
            GL.Begin(BeginMode.Lines); //line definition
                pos = 0;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 16;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 32;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 48;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 64;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 80;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 96;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 112;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 128;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 144;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 160;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 176;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 192;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 208;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 224;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 240;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
                pos = 256;
                temp = pos / 256.0f * m_windowHeight;
                GL.Vertex3(0, temp, 0);
                GL.Vertex3(m_windowWidth, temp, 0);
            GL.End();
            GL.EndList();

            qf = new QFont(font);           
            return true;
        }
        
        /// <summary>
        /// This Method reads the data from a file stored on a hard drive.
        /// The file needs to be a Bitmap file. The method checks for validity of the Bitmap.
        /// Colors are evaluated on a per-pixel level and as percentage of Luma (also known as 'Luminance').
        /// Luma information is stored in an array and afterwards the vertices are rendered.
        /// </summary>
        /// <param name="filename">Complete Path and filename for the Bitmap file</param>
        public override bool Render(ref string filename)
        {
            bool bResult = false;
            GL.PointSize(1.0f);
            GL.Disable(EnableCap.Texture2D); //no color reactions

            //object creation for the reading of the Bitmap File
            BitmapHeader.Windows3XHeader header = new BitmapHeader.Windows3XHeader(filename);
            bool noalpha = (header.BitsPerPixel == 24);
            bool alpha = (header.BitsPerPixel == 32);
            bool invalidBMP = !(header.IsBitmapValid(true));

            if (System.IO.File.Exists(filename) == false || (alpha == false && noalpha == false) || invalidBMP)
            {
                return bResult;
            }
            using System.IO.FileStream fs     = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            using System.IO.BinaryReader br   = new System.IO.BinaryReader(fs);

            // The first 54 bytes of/at a BMP file always contain the information for the file, the height and the width of the image to expect
            // When compressing bitmap files the header is increasing in file-size - therefore we create a 'load' information which is variable
            long load = BMP_OFFSET; 

            GL.ClearColor(System.Drawing.Color.Black); // black background
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            Matrix4 LookAt;
            LookAt = Matrix4.LookAt(m_windowWidth / 2f, m_windowHeight / 2f, m_Zdelta * 2.7f, m_windowWidth / 2f, m_windowHeight / 2f, 0, 0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref LookAt);

            uint temp   = m_Config & MASK_DISPLAY_OPTIONS;
            float x     = 0;
            float y     = 0;
            GL.Color3(0.1f, 0.8f, 0.1f); //color

            br.BaseStream.Position = BMP_OFFSET; // first line
            switch (temp)
            {
                case GL_DRM_BMP:
                    if (noalpha) //24Bit no alpha channel
                    {
                        for (uint y2 = 0; y2 <= m_ImgY-1; y2 += m_ScaleFactor)
                        {
                            load = BMP_OFFSET + ((3 * m_ImgX + 3) / 4 * 4 * y2); // rows padded to 4 bytes
                            br.BaseStream.Position = load;
                            for (uint x2 = 0; x2 <= m_ImgX-1; x2++)
                            {
                                x = ((float)x2 / m_ImgX) * m_windowWidth;

                                m_Blu   = br.ReadByte();
                                m_Grn   = br.ReadByte();
                                m_Red   = br.ReadByte();

                                m_Lum   = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                                y       = (m_Lum / 256.0f) * m_windowHeight;
                                GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                                GL.End();
                            }
                        }
                    }
                    else if (alpha) //32Bit with alpha channel
                    {
                        for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                        {
                            load = BMP_OFFSET + (4 * (y2 * m_ImgX));
                            br.BaseStream.Position = load;
                            for (uint x2 = 0; x2 <= (m_ImgX-1); x2++)
                            {
                                x = ((float)x2 / m_ImgX) * m_windowWidth;

                                m_Blu   = br.ReadByte();
                                m_Grn   = br.ReadByte();
                                m_Red   = br.ReadByte();
                                br.ReadByte();

                                m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                                y = (m_Lum / 256.0f) * m_windowHeight;
                                GL.Begin(BeginMode.Points); //point drawn
                                    GL.Vertex3(x, y, 0); //point set at location
                                GL.End();
                            }
                        }
                    }
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show("Wrong Method selected", "Wrong Method selected");
                    break;
            }
            br.Close();
            fs.Close();
            bResult = true;

            //evaluate which mode is selected for the waveform:
            temp = m_Config & GL_LAC_RGB;
            switch (temp)
            {
                case GL_PER_GRID:
                    GL.CallList(GridListPer);
                    break;
                case GL_IRE_GRID:
                    GL.CallList(GridListIRE);
                    break;
                case GL_RGB_GRID:
                    GL.CallList(GridListRGB);
                    break;
            }

            RenderText(); //Adds Text to the GL view
            GL.Color3(0.8f, 0.8f, 0.8f);

            GlControl.SwapBuffers(); // move draw buffer to screen
            return bResult;
        }
        
        /// <summary>
        /// This Method creates a waveform using an 8 bit array as input.
        /// </summary>
        /// <param name="aData">Array with the image data</param>
        public override bool Render(ref byte[] aData)
        {
            bool bResult = false;
            GL.PointSize(1.0f);
            GL.Disable(EnableCap.Texture2D); //no color reactions
            GL.ClearColor(System.Drawing.Color.Black); // black background
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            Matrix4 LookAt;
            LookAt = Matrix4.LookAt(m_windowWidth / 2f, m_windowHeight / 2f, m_Zdelta * 2.7f, m_windowWidth / 2f, m_windowHeight / 2f, 0, 0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref LookAt);

            // The first 54 bytes of/at a BMP file always contain the information for the file, the height and the width of the image to expect
            // When compressing bitmap files the header is increasing in file-size - therefore we create a 'load' information which is variable
            long load = BMP_OFFSET;

            uint temp = m_Config & MASK_DISPLAY_OPTIONS;
            float x = 0;
            float y = 0;
            GL.Color3(0.1f, 0.8f, 0.1f); //color

            switch (temp)
            {
                case GL_DRM_BGB: // 24 Bit with BGB color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        for (uint x2 = 0; x2 <= (m_ImgX-1); x2++)
                        {
                            load = 3 * (x2 + (y2 * m_ImgX));

                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Red = aData[load];
                            m_Grn = aData[load + 1];
                            m_Blu = aData[load + 2];
                            m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = (m_Lum / 256.0f) * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                case GL_DRM_BGR: // 24 Bit with BGR color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        for (uint x2 = 0; x2 <= (m_ImgX-1); x2++)
                        {
                            load = 3 * (x2 + (y2 * m_ImgX));

                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Blu = aData[load];     // Source ptr = Blue
                            m_Grn = aData[load + 1]; // Source ptr = Green
                            m_Red = aData[load + 2]; // Source ptr = Red
                            m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = (m_Lum / 256.0f) * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                case GL_DRM_RGBA: // 32 Bit with RGBA color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        for (uint x2 = 0; x2 <= (m_ImgX-1); x2 ++)
                        {
                            load = 4 * (x2 + (y2 * m_ImgX));

                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Red = aData[load]; // Source ptr = Red
                            m_Grn = aData[load + 1]; // Source ptr = Green
                            m_Blu = aData[load + 2]; // Source ptr = Blue
                            m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = (m_Lum / 256.0f) * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                case GL_DRM_ARGB: // 32 Bit with ARGB color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        for (uint x2 = 0; x2 <= (m_ImgX-1); x2++)
                        {
                            load = 4 * (x2 + (y2 * m_ImgX));

                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Blu = aData[load]; // Source ptr = Blue
                            m_Grn = aData[load + 1]; // Source ptr = Green
                            m_Red = aData[load + 2]; // Source ptr = Red
                            m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = (m_Lum / 256.0f) * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                case GL_DRM_BMP: // 32 Bit with BMP color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        for (uint x2 = 0; x2 <= m_ImgX-1; x2 ++)
                        {
                            load = 4 * (x2 + (y2 * m_ImgX));
                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Blu = aData[load]; // Source ptr = Blue
                            m_Grn = aData[load + 1]; // Source ptr = Green
                            m_Red = aData[load + 2]; // Source ptr = Red
                            m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = (m_Lum / 256.0f) * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show("Wrong Method selected", "Wrong Method selected");
                    break;
            }
            bResult = true;

            //evaluate which mode is selected for the waveform:
            temp = m_Config & GL_LAC_RGB;
            switch (temp)
            {
                case GL_PER_GRID:
                    GL.CallList(GridListPer);
                    break;
                case GL_IRE_GRID:
                    GL.CallList(GridListIRE);
                    break;
                case GL_RGB_GRID:
                    GL.CallList(GridListRGB);
                    break;
            }

            RenderText(); //Adds Text to the GL view
            GL.Color3(0.8f, 0.8f, 0.8f);
            
            GlControl.SwapBuffers(); // move draw buffer to screen
            return bResult;
        }

        /// <summary>
        /// This Method creates a waveform using an image data stream
        /// </summary>
        public override bool Render(ref MemoryStream DataStream)
        {
            bool bResult = false;
            GL.PointSize(1.0f);
            GL.Disable(EnableCap.Texture2D); //no color reactions
            GL.ClearColor(System.Drawing.Color.Black); // black background
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            Matrix4 LookAt;
            LookAt = Matrix4.LookAt(m_windowWidth / 2f, m_windowHeight / 2f, m_Zdelta * 2.7f, m_windowWidth / 2f, m_windowHeight / 2f, 0, 0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref LookAt);

            // The first 54 bytes of/at a BMP file always contain the information for the file, the height and the width of the image to expect
            // When compressing bitmap files the header is increasing in file-size - therefore we create a 'load' information which is variable
            long load = BMP_OFFSET;

            uint temp = m_Config & MASK_DISPLAY_OPTIONS;
            float x = 0;
            float y = 0;
            GL.Color3(0.1f, 0.8f, 0.1f); //color

            switch (temp)
            {
                // Data-Sturcutre is BGB = Blue-Green-Blue
                case GL_DRM_BGB: // 24 Bit with BGB color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        load = 3 * (y2 * m_ImgX);
                        DataStream.Position = load;
                        for (uint x2 = 0; x2 <= (m_ImgX-1); x2++)
                        {
                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Red = (byte)DataStream.ReadByte(); // Source ptr = Red
                            m_Grn = (byte)DataStream.ReadByte(); // Source ptr = Green
                            m_Blu = (byte)DataStream.ReadByte(); // Source ptr = Blue
                            
                            m_Lum = (m_Lum_R * m_Red) +( m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = (m_Lum / 256.0f) * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                // Data-Sturcutre is BGR = Blue-Green-Red
                case GL_DRM_BGR: // 24 Bit with BGR color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        load = 3 * (y2 * m_ImgX);
                        DataStream.Position = load;
                        for (uint x2 = 0; x2 <= (m_ImgX-1); x2++)
                        {
                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Blu = (byte)DataStream.ReadByte(); // Source ptr = Blue
                            m_Grn = (byte)DataStream.ReadByte(); // Source ptr = Green
                            m_Red = (byte)DataStream.ReadByte(); // Source ptr = Red
                            m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = (m_Lum / 256.0f) * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                // Data-Sturcutre is RGBA = Red-Green-Blue-Alphachannel
                case GL_DRM_RGBA: // 32 Bit with RGBA color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        load = 4 * (y2 * m_ImgX);
                        DataStream.Position = load;
                        for (uint x2 = 0; x2 <= (m_ImgX-1); x2++)
                        {
                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Red = (byte)DataStream.ReadByte(); // Source ptr = Red
                            m_Grn = (byte)DataStream.ReadByte(); // Source ptr = Green
                            m_Blu = (byte)DataStream.ReadByte(); // Source ptr = Blue
                            DataStream.ReadByte();
                            m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = (m_Lum / 256.0f) * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                // Data-Sturcutre is ARGB = Alphachannel-Red-Greefn-Blue
                case GL_DRM_ARGB: // 32 Bit with ARGB color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        load = 4 * (y2 * m_ImgX);
                        DataStream.Position = load;
                        for (uint x2 = 0; x2 <= (m_ImgX-1); x2++)
                        {
                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Blu = (byte)DataStream.ReadByte(); // Source ptr = Blue
                            m_Grn = (byte)DataStream.ReadByte(); // Source ptr = Green
                            m_Red = (byte)DataStream.ReadByte(); // Source ptr = Red
                            DataStream.ReadByte();
                            m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = (m_Lum / 256.0f) * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                // Data-Sturcutre is BMP = Blue-Green-Red-Alphachannel after the 54 byte header
                case GL_DRM_BMP: // 32 Bit with BMP color
                    for (uint y2 = 0; y2 <= (m_ImgY-1); y2 += m_ScaleFactor)
                    {
                        load = BMP_OFFSET + 4 * (y2 * m_ImgX);
                        DataStream.Position = load;
                        for (uint x2 = 0; x2 <= (m_ImgX-1); x2++)
                        {
                            x = ((float)x2 / m_ImgX) * m_windowWidth;
                            m_Blu = (byte)DataStream.ReadByte();
                            m_Grn = (byte)DataStream.ReadByte();
                            m_Red = (byte)DataStream.ReadByte();
                            DataStream.ReadByte();
                            m_Lum = (m_Lum_R * m_Red) + (m_Lum_G * m_Grn) + (m_Lum_B * m_Blu) + m_Lum_Offset;
                            y = m_Lum / 256.0f * m_windowHeight;
                            GL.Begin(BeginMode.Points); //point drawn
                                GL.Vertex3(x, y, 0); //point set at location
                            GL.End();
                        }
                    }
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show("Wrong Method selected", "Wrong Method selected");
                    break;
            }

            bResult = true;

            //evaluate which mode is selected for the waveform:
            temp = m_Config & GL_LAC_RGB;
            switch (temp)
            {
                case GL_PER_GRID:
                    GL.CallList(GridListPer);
                    break;
                case GL_IRE_GRID:
                    GL.CallList(GridListIRE);
                    break;
                case GL_RGB_GRID:
                    GL.CallList(GridListRGB);
                    break;
            }

            RenderText(); //Adds Text to the GL view
            GL.Color3(0.8f, 0.8f, 0.8f);
            
            GlControl.SwapBuffers(); // move draw buffer to screen
            return bResult;
        }

        #endregion

        //-------------------------------------------------------------------
        #region PRIVATE FUNCTIONS
        //-------------------------------------------------------------------
        
        /// <summary>
        /// This Method renders the text for the scale of each graph type separately
        /// </summary>
        protected void RenderText()
        {
            // check which graph is in here
            uint temp = m_Config & GL_LAC_RGB;
            switch (temp)
            {
                case GL_PER_GRID:
                    QFont.Begin();
                        GL.Translate(0, (m_windowHeight * 0.025),0);
                        qf.Print("100");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print(" 90");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print(" 80");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print(" 70");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print(" 60");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print(" 50");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print(" 40");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print(" 30");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print(" 20");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print(" 10");
                        GL.Translate(0, (m_windowHeight * 1f / 11.1f), 0);
                        qf.Print("  0");
                    QFont.End();
                    GL.Disable(EnableCap.Texture2D);
                    break;
                case GL_IRE_GRID:
                    QFont.Begin();
                        GL.Translate(0, (m_windowHeight * 0.1), 0);
                        qf.Print("100");
                        GL.Translate(0, (m_windowHeight * 1f / 6f), 0);
                        qf.Print(" 80");
                        GL.Translate(0, (m_windowHeight * 1f / 6f), 0);
                        qf.Print(" 60");
                        GL.Translate(0, (m_windowHeight * 1f / 6f), 0);
                        qf.Print(" 40");
                        GL.Translate(0, (m_windowHeight * 1f / 6f), 0);
                        qf.Print(" 20");
                        GL.Translate(0, (m_windowHeight * 1f / 6f), 0);
                        qf.Print("  0");
                    QFont.End();
                    GL.Disable(EnableCap.Texture2D);
                    break;
                case GL_RGB_GRID:
                    QFont.Begin();
                        GL.Translate(0, (m_windowHeight * 0.025), 0);
                        qf.Print("256");
                        GL.Translate(0, (m_windowHeight * 1f / 8.9f), 0);
                        qf.Print("224");
                        GL.Translate(0, (m_windowHeight * 1f / 8.9f), 0);
                        qf.Print("192");
                        GL.Translate(0, (m_windowHeight * 1f / 8.9f), 0);
                        qf.Print("160");
                        GL.Translate(0, (m_windowHeight * 1f / 8.9f), 0);
                        qf.Print("128");
                        GL.Translate(0, (m_windowHeight * 1f / 8.9f), 0);
                        qf.Print(" 96");
                        GL.Translate(0, (m_windowHeight * 1f / 8.9f), 0);
                        qf.Print(" 64");
                        GL.Translate(0, (m_windowHeight * 1f / 8.9f), 0);
                        qf.Print(" 32");
                        GL.Translate(0, (m_windowHeight * 1f / 8.9f), 0);
                        qf.Print("  0");
                    QFont.End();
                    GL.Disable(EnableCap.Texture2D);
                    break;            
            }
        }
        
        /// <summary>
        /// This method draws two diagonal lines across the view and prints a test text.
        /// </summary>
        protected override void DrawX()
        {
            GL.ClearColor(System.Drawing.Color.Black); // black background
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            #region Center
            Matrix4 LookAt;
            LookAt = Matrix4.LookAt(m_windowWidth / 2f, m_windowHeight / 2f, m_Zdelta * 2.7f, m_windowWidth / 2f, m_windowHeight / 2f, 0, 0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref LookAt);

            // Draw two diagonal lines crossing at the center of the screen
            GL.Begin(BeginMode.Lines);
            GL.Color3(System.Drawing.Color.White);
            GL.Vertex3(0f, 0f, 0f);
            GL.Vertex3(m_windowWidth, m_windowHeight, 0f);
            GL.Vertex3(0f, m_windowHeight, 0f);
            GL.Vertex3(m_windowWidth, 0f, 0f);
            GL.End();
            #endregion

            System.Drawing.Font font = new System.Drawing.Font("Times New Roman", 12.0f);
            QFontRenderOptions qOptions = new QFontRenderOptions();
            QFont qf = new QFont(font);
            qf.Print("test");
            GlControl.SwapBuffers();
        }

        #endregion
    }
}
