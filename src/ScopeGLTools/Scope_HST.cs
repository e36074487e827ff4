/*
 * Builds 256-bin histograms of an image's luminance, red, green and blue values and draws them
 * with OpenGL as four stacked bar graphs in one window. SetupProjection lays out four horizontal
 * bands from the window size, and Init checks the image size and compiles a display list of band
 * frames. Each Render overload fills the bins through the matching PrepareData overload, then
 * draws bars, frames and labels. The pixels can come from a BMP file, a byte array or a memory
 * stream, and the display-option bits of m_Config choose how the bytes are laid out. Render relies
 * on the geometry and camera distance from SetupProjection and on the grid list and font from
 * Init, so both must run before it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using QuickFont;

namespace ScopeGLTools
{
    /// <summary>
    /// Class Scope_HST handles the Image Histogram Scope
    /// </summary>
    public class Scope_HST : ScopeBase
    {
        // Fields
        protected const uint Array_Size = 256;
        /// <summary>
        /// Multiplier on each band's height in SetupProjection; at 1 a channel's tallest bin
        /// reaches exactly the top of its band.
        /// </summary>
        protected const float DeltaY = 1f;
        /// <summary>
        /// Vertical gap between bands in pixels. The constructor's 20 is replaced by 2.5% of the
        /// window height on every SetupProjection, so a 400-pixel window gets 10.
        /// </summary>
        private float m_spacers;
        /// <summary>
        /// Bin counts indexed by value 0..255: luminance here, then red, green and blue. Every
        /// PrepareData overload zeroes all four before counting, so each call reflects only the
        /// latest image.
        /// </summary>
        private uint[] m_LumA;
        private uint[] m_RedA;
        private uint[] m_GrnA;
        private uint[] m_BluA;
        /// <summary>
        /// Usable height of each band, from luminance at the top down to blue at the bottom, set in
        /// SetupProjection. Render multiplies a bin's share of its channel peak by this value.
        /// </summary>
        private float Delta_L;
        private float Delta_R;
        private float Delta_G;
        private float Delta_B;
        /// <summary>
        /// Y coordinate where each band's bars start, set in SetupProjection alongside the heights.
        /// </summary>
        private float Bottom_L;
        private float Bottom_R;
        private float Bottom_G;
        private float Bottom_B;
        /// <summary>
        /// Largest peak count among the red, green and blue histograms. PrepareData computes it
        /// before the per-channel fields below are overwritten with indices.
        /// </summary>
        private uint Bin_Max;
        /// <summary>
        /// These fields have two meanings. While PrepareData scans, they hold the running highest
        /// and lowest bin counts. At the end they are replaced by the bin index where that count
        /// was found. Render reads the max index to fetch the peak count, and RenderText prints
        /// both indices.
        /// </summary>
        private uint L_Bin_Max;
        private uint L_Bin_Min;
        private uint R_Bin_Max;
        private uint R_Bin_Min;
        private uint G_Bin_Max;
        private uint G_Bin_Min;
        private uint B_Bin_Max;
        private uint B_Bin_Min;

        // Functions
        #region Constructor, ScopeSetup, Init, Render

        public Scope_HST(ref OpenTK.GLControl GL_Display)
        {
            // Handle and associate the Graphics Display ID from the Form Calling this Class
            this.GlControl = GL_Display;
            // Starts in BMP-file mode. PrepareData masks m_Config with MASK_DISPLAY_OPTIONS to
            // choose a pixel layout, so the GL_DRM_* bit set here decides how input is parsed
            // until the config changes.
            this.m_Config = GL_DRM_BMP | GL_LAC_IRE | GL_LOD_MED | GL_LUM_YUV;
            // No Grid List
            this.GridListPer = 0;
            // Zero means no display list exists yet; Init checks this before deleting an old list.
            this.GridListIRE = 0;
            this.GridListRGB = 0;
            // Preset all other variables
            this.m_spacers = 20f;
            // Band geometry stays zero until SetupProjection runs, so rendering before then draws
            // every bar with no height.
            this.Delta_L = 0;
            this.Delta_R = 0;
            this.Delta_G = 0;
            this.Delta_B = 0;
            this.Bottom_L = 0;
            this.Bottom_R = 0;
            this.Bottom_G = 0;
            this.Bottom_B = 0;
            this.LockScale = 0;
            // A scale factor of 1 makes PrepareData visit every row; larger values step over rows,
            // so only every n-th row is counted.
            this.m_ScaleFactor = 1;
            this.count = 0;
            this.m_fontListBase = 0;
            // Setup arrays for this scope mode
            this.m_LumA = new uint[Array_Size];
            // All four arrays have Array_Size (256) entries, so any byte value is a valid index.
            this.m_RedA = new uint[Array_Size];
            this.m_GrnA = new uint[Array_Size];
            this.m_BluA = new uint[Array_Size];
            // Setup Scope Tool Mode
            this.Tool = ScopeMode.HST;
        }

        /// <summary>
        /// Recomputes the perspective projection and the four band positions for the given control
        /// size. Always returns true.
        /// </summary>
        public override bool SetupProjection(int width, int height)
        {
            // A zero height would make the aspect ratio divide by zero, so it is clamped to 1.
            if (height == 0)
                height = 1;
            // The camera distance grows linearly with the half-height. Render places the eye at
            // 2.9 times this value and DrawX at 2.7 times, so the pixel-sized layout stays framed
            // as the window grows.
            m_Zdelta = (float)(height / 2 / Math.Tan(26));
            GL.Viewport(0, 0, width, height);
            GL.MatrixMode(MatrixMode.Projection);
            float FOV;
            m_windowWidth = width;
            m_windowHeight = height;
            // The gap scales with the window instead of staying at a fixed pixel size.
            m_spacers = m_windowHeight * 0.025f;
            // Field of view is given in radians for CreatePerspectiveFieldOfView, with near and
            // far planes at 200 and 2000. The scene itself is drawn in window-size units at z = 0.
            FOV = 0.9075705f;
            OpenTK.Matrix4 T1 = OpenTK.Matrix4.CreatePerspectiveFieldOfView(FOV, m_windowWidth / m_windowHeight, 200, 2000);
            GL.LoadMatrix(ref T1);
            GL.ClearColor(Color.Black);
            // Upper Temp
            float ScrBot, ScrTop;
            // Worked example for height 400, spacer 10: luminance runs from 305 to 400 (height
            // 95), red from 202.5 to 300 (97.5), green from 100 to 197.5 (97.5) and blue from 0 to
            // 95 (95). Outer bands give up half a spacer and inner bands a quarter on each side
            // facing a neighbour, so every gap between bands is half a spacer.
            ScrBot = m_windowHeight * 0.75f + m_spacers / 2;
            ScrTop = m_windowHeight * 1;
            this.Delta_L = (ScrTop - ScrBot) * DeltaY;
            // Upper Mid Temp
            ScrBot = m_windowHeight * 0.5f + m_spacers / 4;
            ScrTop = m_windowHeight * 0.75f;
            this.Delta_R = (ScrTop - ScrBot) * DeltaY;
            // Lower Mid Temp
            ScrBot = m_windowHeight * 0.25f;
            ScrTop = m_windowHeight * 0.5f - m_spacers / 4;
            this.Delta_G = (ScrTop - ScrBot) * DeltaY;
            // Bottom Temp
            ScrBot = m_windowHeight * 0 + 0;
            ScrTop = m_windowHeight * 0.25f - m_spacers / 2;
            this.Delta_B = (ScrTop - ScrBot) * DeltaY;
            //setup bottom of screen
            this.Bottom_L = m_windowHeight * 0.75f + m_spacers / 2;
            this.Bottom_R = m_windowHeight * 0.5f + m_spacers / 4;
            this.Bottom_G = m_windowHeight * 0.25f;
            this.Bottom_B = m_windowHeight * 0;
            return true;
        }

        /// <summary>
        /// Checks the image size, stores it and compiles the grid display list. The frame
        /// coordinates are baked into the list from the current window size and spacer, so Init
        /// must follow SetupProjection and must run again after a resize, or the frames keep the
        /// old geometry.
        /// </summary>
        public override bool Init(uint ImgSizeX, uint ImgSizeY)
        {
            float BaseLine;
            GL.ClearColor(0, 0, 0, 0);
            // Line mode is only used while the list is built; Fill is restored before returning.
            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            // Both dimensions must be even. An odd width or height shows a message box and returns
            // false before the stored size changes.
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
            GL.LineWidth(1);
            m_ImgX = ImgSizeX;
            m_ImgY = ImgSizeY;
            Setup();      // Sets the base struture for CIE graphing

            BaseLine = 0;
            // Frees the previous list before generating a new one, so repeated Init calls do not
            // pile up display lists.
            if (GridListPer != 0) GL.DeleteLists(GridListPer, 1);
            GridListPer = GL.GenLists(1);
            GL.NewList(GridListPer, ListMode.Compile);
            GL.Begin(BeginMode.Lines);
            GL.Color3(0.25f, 0.25f, 0.25f);
            // Each band's frame has four segments: bottom, top, left and right edges. They run
            // from 0.5% left of x = 0 to 0.25% past the window width, and half a unit outside the
            // band's top and bottom, which keeps the frame just outside the area the bars can
            // fill. For width 512 and height 400, the luminance frame spans x −2.56..513.28 and y
            // 304.5..400.5.
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.75f + m_spacers / 2 - 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.75f + m_spacers / 2 - 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 1f + 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 1f + 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.75f + m_spacers / 2 - 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 1f + 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.75f + m_spacers / 2 - 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 1f + 0.5f, BaseLine);
            // Second frame, around the red band, in its own dim colour. The green and blue frames
            // follow the same pattern with the matching band edges.
            GL.Color3(0.25f, 0.5f, 0.5f);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.5f + m_spacers / 4 - 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.5f + m_spacers / 4 - 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.75f + 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.75f + 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.5f + m_spacers / 4 - 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.75f + 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.5f + m_spacers / 4 - 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.75f + 0.5f, BaseLine);
            GL.Color3(0.5f, 0.25f, 0.5f);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.25f - 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.25f - 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.5f - m_spacers / 4 + 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.5f - m_spacers / 4 + 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.25f - 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.5f - m_spacers / 4 + 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.25f - 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.5f - m_spacers / 4 + 0.5f, BaseLine);
            GL.Color3(0.5f, 0.5f, 0.25f);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0f - 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0f - 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.25f - m_spacers / 2 + 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.25f - m_spacers / 2 + 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0f - 0.5f, BaseLine);
            GL.Vertex3(-m_windowWidth * 0.005f, m_windowHeight * 0.25f - m_spacers / 2 + 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0f - 0.5f, BaseLine);
            GL.Vertex3(m_windowWidth * 1.0025f, m_windowHeight * 0.25f - m_spacers / 2 + 0.5f, BaseLine);
            GL.End();
            // These colour calls come after GL.End but before GL.EndList, so they are recorded in
            // the list. Each one replaces the previous, so calling the list leaves the current
            // colour at the last one, light grey.
            GL.Color3(0.5f, 0.5f, 0.8f);	// BLUE
            GL.Color3(0.5f, 0.8f, 0.5f); // GREEN
            GL.Color3(0.8f, 0.5f, 0.5f);	// RED
            GL.Color3(0.8f, 0.8f, 0.8f); // WHITE
            GL.EndList();
            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
            // Creates the label font from the base class font. RenderText prints with this
            // instance, so Init must run before any Render.
            this.qf = new QFont(this.font);
            return true;
        }

        /// <summary>
        /// Draws the axis labels for the four bands. Every GL.Translate adds to the one before it,
        /// so label positions are a running offset: the first "100%" sits at 8.5% across and 7.5%
        /// down, the bin labels sit at 93% across, and each band's block advances 21.5% of the
        /// height. Moving or removing one translate shifts every label after it.
        /// </summary>
        protected void RenderText()
        {
            QFont.Begin();
            // Label Y Axis
            GL.Translate(m_windowWidth * 0.085, m_windowHeight * 0.075, 0);
            qf.Print("100%", QFontAlignment.Right);
            GL.Translate(m_windowWidth * 0.845f, m_windowHeight * 0.05f, 0);
            // Prints the bin index of the tallest bin, not its count, because PrepareData replaced
            // the count with its index. The next print shows the index of the shortest bin.
            qf.Print(L_Bin_Max.ToString(), QFontAlignment.Left);
            GL.Translate(0, m_windowHeight * 0.065f, 0);
            qf.Print(L_Bin_Min.ToString(), QFontAlignment.Left);
            GL.Translate(-m_windowWidth * 0.845f, m_windowHeight * 0.05f, 0);
            qf.Print("0%", QFontAlignment.Right);
            GL.Translate(0, m_windowHeight * 0.05f, 0);
            qf.Print("100%", QFontAlignment.Right);
            GL.Translate(m_windowWidth * 0.845f, m_windowHeight * 0.05f, 0);
            qf.Print(R_Bin_Max.ToString(), QFontAlignment.Left);
            GL.Translate(0, m_windowHeight * 0.065f, 0);
            qf.Print(R_Bin_Min.ToString(), QFontAlignment.Left);
            GL.Translate(-m_windowWidth * 0.845f, m_windowHeight * 0.05f, 0);
            qf.Print("0%", QFontAlignment.Right);
            GL.Translate(0, m_windowHeight * 0.05f, 0);
            qf.Print("100%", QFontAlignment.Right);
            GL.Translate(m_windowWidth * 0.845f, m_windowHeight * 0.05f, 0);
            qf.Print(G_Bin_Max.ToString(), QFontAlignment.Left);
            GL.Translate(0, m_windowHeight * 0.065f, 0);
            qf.Print(G_Bin_Min.ToString(), QFontAlignment.Left);
            GL.Translate(-m_windowWidth * 0.845f, m_windowHeight * 0.05f, 0);
            qf.Print("0%", QFontAlignment.Right);
            GL.Translate(0, m_windowHeight * 0.05f, 0);
            qf.Print("100%", QFontAlignment.Right);
            GL.Translate(m_windowWidth * 0.845f, m_windowHeight * 0.05f, 0);
            qf.Print(B_Bin_Max.ToString(), QFontAlignment.Left);
            GL.Translate(0, m_windowHeight * 0.065f, 0);
            qf.Print(B_Bin_Min.ToString(), QFontAlignment.Left);
            GL.Translate(-m_windowWidth * 0.845f, m_windowHeight * 0.05f, 0);
            qf.Print("0%", QFontAlignment.Right);
            QFont.End();
            // Texturing is switched off again after the text pass, so later line drawing in the
            // same context is not textured.
            GL.Disable(EnableCap.Texture2D);
        }

        /// <summary>
        /// Counts a BMP file's pixels into the four histograms. Returns false if the file is
        /// missing, is not 24 or 32 bits per pixel, or fails the header check. Otherwise it returns
        /// true, even when the mode is not GL_DRM_BMP and nothing was counted.
        /// </summary>
        public bool PrepareData(ref string filename)
        {
            bool handled = false;
            long Pos = BMP_OFFSET;
            // Only the display-option bits choose the branch. In this overload, only GL_DRM_BMP
            // reads pixels.
            uint Mode = m_Config & MASK_DISPLAY_OPTIONS;
            uint i, ix, iy;
            // The bins are cleared before the file checks, so a rejected file still leaves empty
            // histograms.
            for (i = 0; 255 >= i; i++) m_LumA[i] = m_RedA[i] = m_GrnA[i] = m_BluA[i] = 0;
            BitmapHeader.Windows3XHeader winhdr = new BitmapHeader.Windows3XHeader(filename);
            bool bIs24 = winhdr.BitsPerPixel == 24;
            bool bIs32 = winhdr.BitsPerPixel == 32;
            bool invalidBMP = !winhdr.IsBitmapValid(true);
            // && binds tighter than ||, so this rejects a missing file, a depth that is neither 32
            // nor 24 bits, or a header that fails validation.
            if (!File.Exists(filename) || (!bIs32 && (bIs24 == false) || invalidBMP))
                return handled;
            using FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            using BinaryReader rd = new BinaryReader(fs);
            switch (Mode)
            {
                case GL_DRM_BMP:
                    {
                        // The histogram does not depend on row order, so the bottom-up row order
                        // of BMP files needs no special handling.
                        if (bIs24)
                            for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                            {
                                // Each 24-bit row is rounded up to a multiple of 4 bytes. For
                                // width 10 the row holds 30 pixel bytes, (30 + 3) / 4 * 4 = 32, so
                                // row iy starts at BMP_OFFSET + 32 * iy. Seeking at the start of
                                // each row skips the padding.
                                Pos = BMP_OFFSET + (3 * m_ImgX + 3) / 4 * 4 * iy; // rows padded to 4 bytes
                                rd.BaseStream.Position = Pos;
                                for (ix = 0; ix <= m_ImgX - 1; ix++)
                                {
                                    // BMP stores each pixel as blue, green, red.
                                    m_Blu = rd.ReadByte();
                                    m_Grn = rd.ReadByte();
                                    m_Red = rd.ReadByte();
                                    // Luminance is a weighted sum of the three channels plus an
                                    // offset, rounded to the nearest integer to pick a bin. The
                                    // weights and offset must keep the result within 0..255, or
                                    // the array index throws. With weights summing to 1 and a zero
                                    // offset, white (255, 255, 255) lands in bin 255.
                                    m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                    m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                    // Channel bytes index their bins directly and can never exceed
                                    // 255.
                                    m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                    m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                    m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                                }
                            }
                        else if (bIs32)
                        {
                            // 32-bit rows need no padding because 4-byte pixels keep every row
                            // aligned, so row iy starts at BMP_OFFSET + 4 * width * iy.
                            for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                            {
                                Pos = BMP_OFFSET + 4 * (iy) * (m_ImgX);
                                rd.BaseStream.Position = Pos;
                                for (ix = 0; ix <= m_ImgX - 1; ix++)
                                {
                                    m_Blu = rd.ReadByte();
                                    m_Grn = rd.ReadByte();
                                    m_Red = rd.ReadByte();
                                    // The fourth byte of each pixel is read only to move past it.
                                    rd.ReadByte();
                                    m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                    m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                    m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                    m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                    m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                                }
                            }
                        }
                        rd.Close();
                        fs.Close();
                        break;
                    }
                // Any other mode reports it in a message box and leaves the bins at zero; the
                // statistics below then run on empty histograms.
                default:
                    MessageBox.Show("Wrong Method selected", "Wrong Method selected");
                    rd.Close();
                    fs.Close();
                    break;
            }
            // Finds the tallest and shortest bin per channel. The comparisons are strict, so the
            // lowest index wins a tie: if bins 10 and 20 both hold the peak count, index 10 is
            // kept.
            this.Bin_Max = 0;
            this.L_Bin_Max = 0;
            // The minimum starts at a count of 255, so a bin becomes the minimum only if it holds
            // fewer than 255 pixels. If every bin holds 255 or more, the minimum index stays at 0.
            this.L_Bin_Min = (uint)(255);
            this.R_Bin_Max = 0;
            this.R_Bin_Min = (uint)(255);
            this.G_Bin_Max = 0;
            this.G_Bin_Min = (uint)(255);
            this.B_Bin_Max = 0;
            this.B_Bin_Min = (uint)(255);
            uint Lmax = 0;
            uint Lmin = 0;
            uint Rmax = 0;
            uint Rmin = 0;
            uint Gmax = 0;
            uint Gmin = 0;
            uint Bmax = 0;
            uint Bmin = 0;
            for (i = 0; 255 >= i; i += 1)
            {
                if (m_LumA[i] > L_Bin_Max)
                {
                    L_Bin_Max = m_LumA[i];
                    Lmax = (uint)(i);
                }
                if (m_RedA[i] > R_Bin_Max)
                {
                    R_Bin_Max = m_RedA[i];
                    Rmax = (uint)(i);
                }
                if (m_GrnA[i] > G_Bin_Max)
                {
                    G_Bin_Max = m_GrnA[i];
                    Gmax = (uint)(i);
                }
                if (m_BluA[i] > B_Bin_Max)
                {
                    B_Bin_Max = m_BluA[i];
                    Bmax = (uint)(i);
                }
                if (m_LumA[i] < L_Bin_Min)
                {
                    L_Bin_Min = m_LumA[i];
                    Lmin = (uint)(i);
                }
                if (m_RedA[i] < R_Bin_Min)
                {
                    R_Bin_Min = m_RedA[i];
                    Rmin = (uint)(i);
                }
                if (m_GrnA[i] < G_Bin_Min)
                {
                    G_Bin_Min = m_GrnA[i];
                    Gmin = (uint)(i);
                }
                if (m_BluA[i] < B_Bin_Min)
                {
                    B_Bin_Min = m_BluA[i];
                    Bmin = (uint)(i);
                }
            }
            // Bin_Max takes the largest of the red, green and blue peak counts; luminance is not
            // included.
            if (R_Bin_Max > Bin_Max)
            {
                Bin_Max = R_Bin_Max;
            }
            if (G_Bin_Max > Bin_Max)
            {
                Bin_Max = G_Bin_Max;
            }
            if (B_Bin_Max > Bin_Max)
            {
                Bin_Max = B_Bin_Max;
            }
            // From here on, the *_Bin_Max and *_Bin_Min fields hold bin indices, not counts.
            // Render relies on this when it looks up each peak count as m_LumA[L_Bin_Max].
            this.L_Bin_Max = Lmax;
            this.L_Bin_Min = Lmin;
            this.R_Bin_Max = Rmax;
            this.R_Bin_Min = Rmin;
            this.G_Bin_Max = Gmax;
            this.G_Bin_Min = Gmin;
            this.B_Bin_Max = Bmax;
            this.B_Bin_Min = Bmin;
            return true;
        }

        /// <summary>
        /// Counts an in-memory pixel buffer into the histograms, with the byte layout chosen by the
        /// mode bits. Rows are read as tightly packed, with no padding and no header. Always
        /// returns true once it finishes.
        /// </summary>
        public bool PrepareData(ref byte[] aData)
        {
            bool handled = false;
            uint Mode = m_Config & MASK_DISPLAY_OPTIONS;
            long Pos = 0;
            uint i = 0;
            for (i = 0; 255 >= i; i++) m_LumA[i] = m_RedA[i] = m_GrnA[i] = m_BluA[i] = 0;
            uint ix, iy;
            switch (Mode)
            {
                case GL_DRM_RGB_PNT:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                // Packed 3-byte pixels: pixel (ix, iy) starts at 3 * (ix + iy *
                                // width). For width 4, pixel (1, 2) starts at byte 27. Bytes are
                                // read here as red, green, blue.
                                Pos = 3 * (ix + iy * (m_ImgX));
                                m_Red = aData[Pos];
                                m_Grn = aData[Pos + 1];
                                m_Blu = aData[Pos + 2];
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                // Same positions as the RGB case, but the bytes are read as blue, green, red.
                case GL_DRM_BGR_PNT:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                Pos = 3 * (ix + iy * (m_ImgX));
                                m_Blu = aData[Pos];
                                m_Grn = aData[Pos + 1];
                                m_Red = aData[Pos + 2];
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                case GL_DRM_RGBA_PNT:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                // Four bytes per pixel with the fourth byte ignored. For width 4,
                                // pixel (1, 2) starts at byte 36.
                                Pos = 4 * (ix + iy * (m_ImgX));
                                m_Red = aData[Pos];
                                m_Grn = aData[Pos + 1];
                                m_Blu = aData[Pos + 2];
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                // Same 4-byte positions as the RGBA case, read as blue, green, red.
                case GL_DRM_BGRA_PNT:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                Pos = 4 * (ix + iy * (m_ImgX));
                                m_Blu = aData[Pos];
                                m_Grn = aData[Pos + 1];
                                m_Red = aData[Pos + 2];
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                // In this overload, BMP mode reads the buffer as 4-byte blue, green, red pixels
                // starting at offset 0, with no BMP_OFFSET skip, unlike the file and stream
                // overloads.
                case GL_DRM_BMP:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                Pos = 4 * (ix + iy * (m_ImgX));
                                m_Blu = aData[Pos];
                                m_Grn = aData[Pos + 1];
                                m_Red = aData[Pos + 2];
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                default:
                    MessageBox.Show("Wrong Method selected", "Wrong Method selected");
                    break;
            }
            // Same tallest and shortest scan as the file overload, with the same tie and
            // starting-value rules.
            this.Bin_Max = 0;
            this.L_Bin_Max = 0;
            this.L_Bin_Min = (uint)(255);
            this.R_Bin_Max = 0;
            this.R_Bin_Min = (uint)(255);
            this.G_Bin_Max = 0;
            this.G_Bin_Min = (uint)(255);
            this.B_Bin_Max = 0;
            this.B_Bin_Min = (uint)(255);
            uint Lmax = 0;
            uint Lmin = 0;
            uint Rmax = 0;
            uint Rmin = 0;
            uint Gmax = 0;
            uint Gmin = 0;
            uint Bmax = 0;
            uint Bmin = 0;
            for (i = 0; 255 >= i; i += 1)
            {
                if (m_LumA[i] > L_Bin_Max)
                {
                    L_Bin_Max = m_LumA[i];
                    Lmax = (uint)(i);
                }
                if (m_RedA[i] > R_Bin_Max)
                {
                    R_Bin_Max = m_RedA[i];
                    Rmax = (uint)(i);
                }
                if (m_GrnA[i] > G_Bin_Max)
                {
                    G_Bin_Max = m_GrnA[i];
                    Gmax = (uint)(i);
                }
                if (m_BluA[i] > B_Bin_Max)
                {
                    B_Bin_Max = m_BluA[i];
                    Bmax = (uint)(i);
                }
                if (m_LumA[i] < L_Bin_Min)
                {
                    L_Bin_Min = m_LumA[i];
                    Lmin = (uint)(i);
                }
                if (m_RedA[i] < R_Bin_Min)
                {
                    R_Bin_Min = m_RedA[i];
                    Rmin = (uint)(i);
                }
                if (m_GrnA[i] < G_Bin_Min)
                {
                    G_Bin_Min = m_GrnA[i];
                    Gmin = (uint)(i);
                }
                if (m_BluA[i] < B_Bin_Min)
                {
                    B_Bin_Min = m_BluA[i];
                    Bmin = (uint)(i);
                }
            }
            if (R_Bin_Max > Bin_Max)
            {
                Bin_Max = R_Bin_Max;
            }
            if (G_Bin_Max > Bin_Max)
            {
                Bin_Max = G_Bin_Max;
            }
            if (B_Bin_Max > Bin_Max)
            {
                Bin_Max = B_Bin_Max;
            }
            // As in the file overload, the fields switch from counts to bin indices here.
            this.L_Bin_Max = Lmax;
            this.L_Bin_Min = Lmin;
            this.R_Bin_Max = Rmax;
            this.R_Bin_Min = Rmin;
            this.G_Bin_Max = Gmax;
            this.G_Bin_Min = Gmin;
            this.B_Bin_Max = Bmax;
            this.B_Bin_Min = Bmin;
            return true;
        }

        /// <summary>
        /// Stream version: seeks to the start of each row, then reads that row's pixels in
        /// sequence. At end of stream ReadByte returns -1, which the byte cast turns into 255, so
        /// reading past the end counts into bin 255 instead of throwing.
        /// </summary>
        public bool PrepareData(ref MemoryStream DataStream)
        {
            bool handled = false;
            uint Mode = m_Config & MASK_DISPLAY_OPTIONS;
            long Pos = 0;
            uint i = 0;
            for (i = 0; 255 >= i; i++) m_LumA[i] = m_RedA[i] = m_GrnA[i] = m_BluA[i] = 0;
            uint ix, iy;
            switch (Mode)
            {
                case GL_DRM_RGB_PNT:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            // Row iy starts 3 * width * iy bytes from the start of the stream,
                            // with rows packed and no padding.
                            Pos = 3 * (iy * (m_ImgX));
                            DataStream.Position = Pos;
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                m_Red = (byte)DataStream.ReadByte();
                                m_Grn = (byte)DataStream.ReadByte();
                                m_Blu = (byte)DataStream.ReadByte();
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                // Same row starts as the RGB case, with each pixel read as blue, green, red.
                case GL_DRM_BGR_PNT:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            Pos = 3 * (iy * (m_ImgX));
                            DataStream.Position = Pos;
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                m_Blu = (byte)DataStream.ReadByte();
                                m_Grn = (byte)DataStream.ReadByte();
                                m_Red = (byte)DataStream.ReadByte();
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                case GL_DRM_RGBA_PNT:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            Pos = 4 * (iy * (m_ImgX));
                            DataStream.Position = Pos;
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                m_Red = (byte)DataStream.ReadByte();
                                m_Grn = (byte)DataStream.ReadByte();
                                m_Blu = (byte)DataStream.ReadByte();
                                // Discards the fourth byte so the next read starts at the
                                // following pixel.
                                DataStream.ReadByte();
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                case GL_DRM_BGRA_PNT:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            Pos = 4 * (iy * (m_ImgX));
                            DataStream.Position = Pos;
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                m_Blu = (byte)DataStream.ReadByte();
                                m_Grn = (byte)DataStream.ReadByte();
                                m_Red = (byte)DataStream.ReadByte();
                                DataStream.ReadByte();
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                case GL_DRM_BMP:
                    {
                        for (iy = 0; iy <= m_ImgY - 1; iy += m_ScaleFactor)
                        {
                            // Only this mode adds BMP_OFFSET, so the stream must hold the whole
                            // file, header included. Rows are read as 4 bytes per pixel.
                            Pos = BMP_OFFSET + 4 * (iy * (m_ImgX));
                            DataStream.Position = Pos;
                            for (ix = 0; ix <= m_ImgX - 1; ix++)
                            {
                                m_Blu = (byte)DataStream.ReadByte();
                                m_Grn = (byte)DataStream.ReadByte();
                                m_Red = (byte)DataStream.ReadByte();
                                DataStream.ReadByte();
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                m_LumA[(uint)Math.Floor(m_Lum + 0.5)] = m_LumA[(uint)Math.Floor(m_Lum + 0.5)] + 1;
                                m_RedA[m_Red] = m_RedA[m_Red] + 1;
                                m_GrnA[m_Grn] = m_GrnA[m_Grn] + 1;
                                m_BluA[m_Blu] = m_BluA[m_Blu] + 1;
                            }
                        }
                        break;
                    }
                default:
                    MessageBox.Show("Wrong Method selected", "Wrong Method selected");
                    break;
            }
            // Same scan as the other overloads.
            this.Bin_Max = 0;
            this.L_Bin_Max = 0;
            this.L_Bin_Min = (uint)(255);
            this.R_Bin_Max = 0;
            this.R_Bin_Min = (uint)(255);
            this.G_Bin_Max = 0;
            this.G_Bin_Min = (uint)(255);
            this.B_Bin_Max = 0;
            this.B_Bin_Min = (uint)(255);
            uint Lmax = 0;
            uint Lmin = 0;
            uint Rmax = 0;
            uint Rmin = 0;
            uint Gmax = 0;
            uint Gmin = 0;
            uint Bmax = 0;
            uint Bmin = 0;
            for (i = 0; 255 >= i; i += 1)
            {
                if (m_LumA[i] > L_Bin_Max)
                {
                    L_Bin_Max = m_LumA[i];
                    Lmax = (uint)(i);
                }
                if (m_RedA[i] > R_Bin_Max)
                {
                    R_Bin_Max = m_RedA[i];
                    Rmax = (uint)(i);
                }
                if (m_GrnA[i] > G_Bin_Max)
                {
                    G_Bin_Max = m_GrnA[i];
                    Gmax = (uint)(i);
                }
                if (m_BluA[i] > B_Bin_Max)
                {
                    B_Bin_Max = m_BluA[i];
                    Bmax = (uint)(i);
                }
                if (m_LumA[i] < L_Bin_Min)
                {
                    L_Bin_Min = m_LumA[i];
                    Lmin = (uint)(i);
                }
                if (m_RedA[i] < R_Bin_Min)
                {
                    R_Bin_Min = m_RedA[i];
                    Rmin = (uint)(i);
                }
                if (m_GrnA[i] < G_Bin_Min)
                {
                    G_Bin_Min = m_GrnA[i];
                    Gmin = (uint)(i);
                }
                if (m_BluA[i] < B_Bin_Min)
                {
                    B_Bin_Min = m_BluA[i];
                    Bmin = (uint)(i);
                }
            }
            if (R_Bin_Max > Bin_Max)
            {
                Bin_Max = R_Bin_Max;
            }
            if (G_Bin_Max > Bin_Max)
            {
                Bin_Max = G_Bin_Max;
            }
            if (B_Bin_Max > Bin_Max)
            {
                Bin_Max = B_Bin_Max;
            }
            // The fields switch from counts to bin indices here, as in the other overloads.
            this.L_Bin_Max = Lmax;
            this.L_Bin_Min = Lmin;
            this.R_Bin_Max = Rmax;
            this.R_Bin_Min = Rmin;
            this.G_Bin_Max = Gmax;
            this.G_Bin_Min = Gmin;
            this.B_Bin_Max = Bmax;
            this.B_Bin_Min = Bmin;
            return true;
        }

        /// <summary>
        /// Draws one frame from a BMP file. It fills the histograms through PrepareData, places the
        /// camera, draws one vertical line per bin in each of the four bands, overlays the grid
        /// list and labels, then swaps buffers. It returns PrepareData's result, so false means the
        /// file was rejected; the frame is still drawn.
        /// </summary>
        public override bool Render(ref string filename)
        {
            bool handled = false;
            Matrix4 T1;
            float fOffsetZ, xPos;
            GL.PointSize(1);
            GL.Disable(EnableCap.Texture2D);
            handled = PrepareData(ref filename);
            GL.ClearColor(Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            // The eye sits over the window centre at 2.9 times m_Zdelta, looking toward −z with y
            // up, so the window-size scene at z = 0 is centred in view.
            T1 = Matrix4.LookAt(m_windowWidth / 2, m_windowHeight / 2, m_Zdelta * 2.9f, m_windowWidth / 2, m_windowHeight / 2, 0, 0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref T1);
            // Line width equals one bin's share of the window width, so neighbouring bars touch. A
            // 512-wide window gives 2-unit lines spaced 2 units apart.
            GL.LineWidth(m_windowWidth / Array_Size);
            fOffsetZ = 0f;
            GL.Begin(BeginMode.Lines);
            for (uint ix = 0; 255 >= ix; ix++)
            {
                // Bin ix is drawn at ix / 256 of the width. For width 512, bin 128 sits at x = 256
                // and bin 255 at x = 510.
                xPos = (float)ix / Array_Size * m_windowWidth;
                GL.Color3(0.8f, 0.8f, 0.8f);
                GL.Vertex3(xPos, Bottom_L, fOffsetZ);
                // Each bar's height is its count divided by the channel's peak count, times the
                // band height, so the tallest bin fills the band. L_Bin_Max is a bin index here,
                // so m_LumA[L_Bin_Max] is that peak count. Example: peak 400, a bin of 200, band
                // 95 gives a bar 47.5 tall.
                GL.Vertex3(xPos, Bottom_L + (float)(m_LumA[ix]) / (float)(m_LumA[L_Bin_Max]) * Delta_L, fOffsetZ);
                GL.Color3(0.8f, 0.2f, 0.2f);
                GL.Vertex3(xPos, Bottom_R, fOffsetZ);
                GL.Vertex3(xPos, Bottom_R + (float)(m_RedA[ix]) / (float)(m_RedA[R_Bin_Max]) * Delta_R, fOffsetZ);
                GL.Color3(0.2f, 0.8f, 0.2f);
                GL.Vertex3(xPos, Bottom_G, fOffsetZ);
                GL.Vertex3(xPos, Bottom_G + (float)(m_GrnA[ix]) / (float)(m_GrnA[G_Bin_Max]) * Delta_G, fOffsetZ);
                GL.Color3(0.2f, 0.2f, 0.9f);
                GL.Vertex3(xPos, Bottom_B, fOffsetZ);
                GL.Vertex3(xPos, Bottom_B + (float)(m_BluA[ix]) / (float)(m_BluA[B_Bin_Max]) * Delta_B, fOffsetZ);
            }
            GL.End();
            // Both cases draw the same grid at width 1, so the GL_LAC_RGB bit does not change the
            // output. The width is reset because the bars left it at the per-bin width.
            switch (m_Config & GL_LAC_RGB)
            {
                case GL_LAC_RGB: GL.LineWidth(1); GL.CallList(GridListPer); break;
                default: GL.LineWidth(1); GL.CallList(GridListPer); break;
            }
            // Labels are drawn after the bars and the grid.
            RenderText();
            GL.Color3(0.8f, 0.8f, 0.8f);
            // The frame becomes visible only when the buffers are swapped.
            this.GlControl.SwapBuffers();
            return handled;
        }

        /// <summary>
        /// Same drawing as the file overload, fed from a byte buffer. The returned value comes from
        /// PrepareData, which always returns true for this input.
        /// </summary>
        public override bool Render(ref byte[] aData)
        {
            bool handled = false;
            Matrix4 T1;
            float fOffsetZ, xPos;
            GL.PointSize(1);
            GL.Disable(EnableCap.Texture2D);
            handled = PrepareData(ref aData);
            GL.ClearColor(Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            T1 = Matrix4.LookAt(m_windowWidth / 2, m_windowHeight / 2, m_Zdelta * 2.9f, m_windowWidth / 2, m_windowHeight / 2, 0, 0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref T1);
            // Set again every frame because the grid step below leaves the line width at 1.
            GL.LineWidth(m_windowWidth / Array_Size);
            fOffsetZ = 0f;
            GL.Begin(BeginMode.Lines);
            for (uint ix = 0; 255 >= ix; ix++)
            {
                xPos = (float)ix / Array_Size * m_windowWidth;
                GL.Color3(0.8f, 0.8f, 0.8f);
                GL.Vertex3(xPos, Bottom_L, fOffsetZ);
                // As in the file overload, the divisor is the peak count, found through the bin
                // index stored in L_Bin_Max.
                GL.Vertex3(xPos, Bottom_L + (float)(m_LumA[ix]) / (float)(m_LumA[L_Bin_Max]) * Delta_L, fOffsetZ);
                GL.Color3(0.8f, 0.2f, 0.2f);
                GL.Vertex3(xPos, Bottom_R, fOffsetZ);
                GL.Vertex3(xPos, Bottom_R + (float)(m_RedA[ix]) / (float)(m_RedA[R_Bin_Max]) * Delta_R, fOffsetZ);
                GL.Color3(0.2f, 0.8f, 0.2f);
                GL.Vertex3(xPos, Bottom_G, fOffsetZ);
                GL.Vertex3(xPos, Bottom_G + (float)(m_GrnA[ix]) / (float)(m_GrnA[G_Bin_Max]) * Delta_G, fOffsetZ);
                GL.Color3(0.2f, 0.2f, 0.9f);
                GL.Vertex3(xPos, Bottom_B, fOffsetZ);
                GL.Vertex3(xPos, Bottom_B + (float)(m_BluA[ix]) / (float)(m_BluA[B_Bin_Max]) * Delta_B, fOffsetZ);
            }
            GL.End();
            // Both branches draw the same grid, as in the file overload.
            switch (m_Config & GL_LAC_RGB)
            {
                case GL_LAC_RGB: GL.LineWidth(1); GL.CallList(GridListPer); break;
                default: GL.LineWidth(1); GL.CallList(GridListPer); break;
            }
            RenderText();
            GL.Color3(0.8f, 0.8f, 0.8f);
            this.GlControl.SwapBuffers();
            return handled;
        }

        /// <summary>
        /// Same drawing again, fed from a memory stream whose read position PrepareData moves row
        /// by row.
        /// </summary>
        public override bool Render(ref MemoryStream DataStream)
        {
            bool handled = false;
            Matrix4 T1;
            float fOffsetZ, xPos;
            GL.PointSize(1);
            GL.Disable(EnableCap.Texture2D);
            // PrepareData seeks to each row itself, so the stream's current position on entry does
            // not matter.
            handled = PrepareData(ref DataStream);
            GL.ClearColor(Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            T1 = Matrix4.LookAt(m_windowWidth / 2, m_windowHeight / 2, m_Zdelta * 2.9f, m_windowWidth / 2, m_windowHeight / 2, 0, 0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref T1);
            GL.LineWidth(m_windowWidth / Array_Size);
            fOffsetZ = 0f;
            GL.Begin(BeginMode.Lines);
            for (uint ix = 0; 255 >= ix; ix++)
            {
                xPos = (float)ix / Array_Size * m_windowWidth;
                GL.Color3(0.8f, 0.8f, 0.8f);
                GL.Vertex3(xPos, Bottom_L, fOffsetZ);
                // The bar height uses the same peak-ratio scaling as the other overloads, so the
                // tallest bin fills the band.
                GL.Vertex3(xPos, Bottom_L + (float)(m_LumA[ix]) / (float)(m_LumA[L_Bin_Max]) * Delta_L, fOffsetZ);
                GL.Color3(0.8f, 0.2f, 0.2f);
                GL.Vertex3(xPos, Bottom_R, fOffsetZ);
                GL.Vertex3(xPos, Bottom_R + (float)(m_RedA[ix]) / (float)(m_RedA[R_Bin_Max]) * Delta_R, fOffsetZ);
                GL.Color3(0.2f, 0.8f, 0.2f);
                GL.Vertex3(xPos, Bottom_G, fOffsetZ);
                GL.Vertex3(xPos, Bottom_G + (float)(m_GrnA[ix]) / (float)(m_GrnA[G_Bin_Max]) * Delta_G, fOffsetZ);
                GL.Color3(0.2f, 0.2f, 0.9f);
                GL.Vertex3(xPos, Bottom_B, fOffsetZ);
                GL.Vertex3(xPos, Bottom_B + (float)(m_BluA[ix]) / (float)(m_BluA[B_Bin_Max]) * Delta_B, fOffsetZ);
            }
            GL.End();
            // Both branches draw the same grid at width 1.
            switch (m_Config & GL_LAC_RGB)
            {
                case GL_LAC_RGB: GL.LineWidth(1); GL.CallList(GridListPer); break;
                default: GL.LineWidth(1); GL.CallList(GridListPer); break;
            }
            RenderText();
            GL.Color3(0.8f, 0.8f, 0.8f);
            this.GlControl.SwapBuffers();
            return handled;
        }

        /// <summary>
        /// Draws a placeholder frame: a white X from corner to corner of the window and a test
        /// string, then swaps buffers. The camera sits at 2.7 times m_Zdelta, slightly closer than
        /// Render's 2.9.
        /// </summary>
        protected override void DrawX()
        {
            GL.ClearColor(Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            Matrix4 Mat1 = Matrix4.LookAt(m_windowWidth / 2, m_windowHeight / 2, m_Zdelta * 2.7f, m_windowWidth / 2, m_windowHeight / 2, 0, 0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref Mat1);
            GL.Begin(BeginMode.Lines);
            GL.Color3(Color.White);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(m_windowWidth, m_windowHeight, 0);
            GL.Vertex3(0, m_windowHeight, 0);
            GL.Vertex3(m_windowWidth, 0, 0);
            GL.End();
            // A new font and QFont are built on every call; neither the label font from Init nor
            // the render options below are used for this print.
            Font font1 = new Font("Times New Roman", 12F);
            QFontRenderOptions QFRenderOps = new QFontRenderOptions();
            QFont qf = new QFont(font1);
            qf.Print("test");
            GlControl.SwapBuffers();
        }
        #endregion
    }
}
