/*
 * Draws an RGB parade: every pixel adds one point per colour channel. Each point is placed across
 * by its image column and up by the channel value, so side-by-side panels show the spread of
 * values in every column of each channel. Init checks the image size, records it, compiles three
 * alternative grid display lists and creates the label font. It must run before any Render call,
 * because the list names, qf, m_ImgX and m_ImgY all come from it. The three Render overloads
 * differ only in where the pixels come from (a bitmap file, a byte array or a memory stream) and
 * which byte layouts they accept. Each then sets the same camera, plots the points, calls the grid
 * list chosen by m_Config, prints matching labels through RenderText and swaps buffers, passing
 * per-pixel values through the shared fields m_Red, m_Grn, m_Blu and m_Lum.
 */
using System.Drawing;

using System.Windows.Forms;
using System.IO;

// OpenTK
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

using QuickFont;

namespace ScopeGLTools
{
    /// <summary>
    /// Relies on inherited fields for every drawing decision: m_Config bit flags, window and image
    /// sizes, luminance weights, BMP_OFFSET, the font and the GL control.
    /// </summary>
    public class Scope_RGB: ScopeBase
    {
        #region Constructors
        /// <summary>
        /// Stores the control reference and makes no GL call, so no GL context has to be current
        /// yet. The zero list names mark that no grid display list exists, which lets Init skip
        /// deleting lists on its first run.
        /// </summary>
        public Scope_RGB(ref GLControl GL_Display)
        {
            GlControl = GL_Display;
            // Four flags combined with bitwise OR. Render takes the input layout from these bits
            // with MASK_DISPLAY_OPTIONS and the grid and label mode with GL_LAC_RGB, so changing
            // this default changes both the accepted data layout and the grid shown.
            m_Config = GL_DRM_BMP | GL_LAC_IRE | GL_LOD_MED | GL_LUM_YUV;
            GridListPer = 0;
            GridListIRE = 0;
            GridListRGB = 0;
            LockScale = 0;
            // Row step used by every Render loop: y advances by this amount after each row. A
            // value of 2 would sample rows 0, 2, 4 and so on, halving the points drawn. It must be
            // at least 1 for the loops to finish.
            m_ScaleFactor = 1;
            count = 0;
            m_fontListBase = 0;
            Tool = ScopeMode.RGB;
        }
        #endregion

        /// <summary>
        /// Returns false when either dimension is odd, without touching the stored size or the
        /// grids. Otherwise it records the size, calls Setup, rebuilds all three grid lists from
        /// the current m_windowWidth and m_windowHeight, and creates qf. A display list keeps the
        /// vertex values evaluated when it was compiled, so after the window dimensions change the
        /// grids only follow if Init runs again.
        /// </summary>
        public override bool Init(uint ImgSizeX, uint ImgSizeY)
        {
            // Clear colour and fill mode are set before the size check, so they take effect even
            // when Init rejects the size.
            GL.ClearColor(0, 0, 0, 0.0f);				// Black Background
            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);

            // Odd widths are rejected. For example, 641 by 480 shows the message box and returns
            // false, and any m_ImgX and m_ImgY from an earlier successful call stay in place.
            if (ImgSizeX % 2 != 0)
            {
                MessageBox.Show("Invalid Input", "Data Error");
                return false;
            }

            // Height is checked the same way; a failing height also returns before m_ImgX is
            // updated.
            if (ImgSizeY % 2 != 0)
            {
                MessageBox.Show("Invalid Input", "Data Error");
                return false;
            }

            // Every Render loop bounds x and y by these two values, so the data later passed to
            // Render must match this size rather than the size stored in its own header.
            m_ImgX = ImgSizeX;
            m_ImgY = ImgSizeY;

            // Called before the lists are compiled; the lists read m_windowWidth and
            // m_windowHeight as they stand after this call.
            Setup();


            // Depth of every grid and trace vertex: all geometry lies in the z = 0 plane, which is
            // the plane the Render camera aims at.
            float cblue = 0.0f;

            // Percentages Grid			
            if (GridListPer != 0)
            {
                // Deleting the lists from an earlier Init before generating new names keeps
                // repeated Init calls from leaving old lists allocated. A name of 0 means no list
                // exists yet, so the first call skips these deletions.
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

            // percentage gamut
            GridListPer = GL.GenLists(1);
            // Compiles, without drawing now, eleven full-width horizontal lines at 0, 10, ... 100
            // percent of the window height. With a 600-unit-high window they fall every 60 units,
            // from y = 0 to y = 600.
            GL.NewList(GridListPer, ListMode.Compile);
            // The colour is recorded inside the list, so calling the list always draws the grid in
            // this colour, whatever the current colour is at that moment.
            GL.Color3(0.8f, 0.5f, 0.1f);							// Grid Color
            GL.Begin(BeginMode.Lines);
            GL.Vertex3(0.0f, m_windowHeight * (0f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (0.1f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0.1f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (0.2f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0.2f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (0.3f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0.3f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (0.4f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0.4f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (0.5f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0.5f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (0.6f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0.6f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (0.7f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0.7f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (0.8f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0.8f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (0.9f), cblue);
            GL.Vertex3(m_windowWidth, m_windowHeight * (0.9f), cblue);
            GL.Vertex3(0.0f, m_windowHeight * (1f), cblue);
            // The 100 percent line lies exactly at m_windowHeight, while the highest byte value
            // 255 plots at only 255/256 of that height, just below the line.
            GL.Vertex3(m_windowWidth, m_windowHeight * (1f), cblue);


            // In Lines mode each consecutive vertex pair above forms one segment, so the vertices
            // must stay in pairs.
            GL.End();
            GL.EndList();


            // Percentages rgb scale
            GridListIRE = GL.GenLists(1);
            float cval = 0;
            // Maps a scale value linearly as pos = 2.3675675675 * cval - 1.7567567568. For
            // example, 0 gives about -1.76, 7.5 gives 16.0 and 100 gives 235.0. ScaledYpos then
            // treats pos like a trace value on the 0..256 range, so at height 512 the 100 line
            // sits at 470.
            float pos = 2.3675675675f * cval - 1.7567567568f;
            float ScaledYpos = pos / 256f * m_windowHeight;
            // Twelve lines for cval 0 to 110 in steps of 10. Each step adds about 23.68 to pos, so
            // at height 512 the lines are about 47.35 units apart, and the 0 line sits slightly
            // below y = 0 at about -3.5.
            GL.NewList(GridListIRE, ListMode.Compile);
            GL.Color3(0.8f, 0.5f, 0.1f);							// Grid Color
            GL.Begin(BeginMode.Lines);
            cval = 0f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            // The first segment uses the pos value for cval 0, which is negative, so this line
            // lies just under the bottom of the 0..height band.
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 10f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 20f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 30f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 40f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 50f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 60f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 70f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 80f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 90f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 100f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            // cval 100 gives pos 235.0, i.e. 235/256 of the height; at height 512 that is y = 470.
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 110f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            // cval 110 gives pos about 258.7, more than 256, so this line sits above y =
            // m_windowHeight; at height 512 it lands near 517.
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            GL.End();

            cval = 0f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            cval = 20f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            cval = 40f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            cval = 60f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            cval = 80f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            cval = 100f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;

            // Enable, LineStipple and Disable are also compiled into the list, so the dashed state
            // is switched on and off each time the list runs. Without the Disable, later line
            // drawing would stay dashed. Factor 2 stretches each bit of the 16-bit pattern over
            // two pixels.
            GL.Enable(EnableCap.LineStipple);
            GL.LineStipple(2, 0xAAAA);
            GL.Begin(BeginMode.Lines);
            // cval 7.5 gives pos 16.0, the same height at which GridListRGB draws its 16 line, and
            // is drawn dashed to set it apart from the solid lines.
            cval = 7.5f;
            pos = 2.3675675675f * cval - 1.7567567568f;
            ScaledYpos = pos / 256f * m_windowHeight;
            GL.Vertex3(0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            GL.End();
            GL.Disable(EnableCap.LineStipple);
            // Closes GridListIRE, which therefore holds the twelve solid lines and the dashed one
            // together.
            GL.EndList();

            // Percentages rgb
            GridListRGB = GL.GenLists(1);
            // Seventeen lines at raw channel values 0, 16, ... 256, using the trace's own value /
            // 256 * height mapping. A trace point for a value that is a multiple of 16 therefore
            // lies exactly on a line; at height 512 the lines are 32 units apart.
            GL.NewList(GridListRGB, ListMode.Compile);
            GL.Color3(0.8f, 0.5f, 0.1f);							// Grid Color
            GL.Begin(BeginMode.Lines);
            cval = 0f;
            // Value 0 maps to y = 0, the same height as a trace point for a zero channel.
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 16f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 32f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 48f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 64f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 80f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 96f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 112f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 128f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 144f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 160f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 176f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 192f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 208f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 224f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 240f;
            ScaledYpos = cval / 256f * m_windowHeight;
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);
            cval = 256f;
            ScaledYpos = cval / 256f * m_windowHeight;
            // The 256 line sits at full height, one step above the highest possible byte value
            // 255.
            GL.Vertex3(0.0f, ScaledYpos, cblue);
            GL.Vertex3(m_windowWidth, ScaledYpos, cblue);

            // Ends only the Lines primitive; the list stays open until EndList, and calls made in
            // between would be recorded into it.
            GL.End();

            cval = 0f;
            ScaledYpos = cval / 256f * m_windowHeight;
            cval = 32f;
            ScaledYpos = cval / 256f * m_windowHeight;
            cval = 64f;
            ScaledYpos = cval / 256f * m_windowHeight;
            cval = 96f;
            ScaledYpos = cval / 256f * m_windowHeight;
            cval = 128f;
            ScaledYpos = cval / 256f * m_windowHeight;
            cval = 160f;
            ScaledYpos = cval / 256f * m_windowHeight;
            cval = 192f;
            ScaledYpos = cval / 256f * m_windowHeight;
            cval = 224f;
            ScaledYpos = cval / 256f * m_windowHeight;
            cval = 256f;
            ScaledYpos = cval / 256f * m_windowHeight;
            // Closes GridListRGB; from here GL calls run immediately instead of being recorded.
            GL.EndList();
            // Builds the label font from the inherited font field. RenderText prints through qf,
            // so Render must not run before a successful Init.
            qf = new QFont(this.font);

            return true;
        }

        /// <summary>
        /// Plots a bitmap file. It returns false, drawing nothing and swapping no buffers, when the
        /// file is missing, its header reports neither 24 nor 32 bits per pixel, or
        /// IsBitmapValid(true) is false; otherwise it draws a full frame and returns true. The
        /// loops use m_ImgX and m_ImgY from Init rather than the header's size, so a file whose
        /// pixel area is smaller makes BinaryReader.ReadByte throw EndOfStreamException partway
        /// through.
        /// </summary>
        public override bool Render(ref string filename)
        {
            bool result = false;
            // Points are one unit in size and texturing is off, so each point shows only the
            // colour set for it.
            GL.PointSize(1.0f);
            GL.Disable(EnableCap.Texture2D);

            float v1X;
            float v2X, v3X;

            float v0X = 0.0f;
            float cblue = 0.0f;

            float ScaledYposRed;
            float ScaledYposGrn;
            float ScaledYposBlu;
            float ScaledYposLum = 0.0f;

            BitmapHeader.Windows3XHeader MyBmpHdr = new BitmapHeader.Windows3XHeader(filename);

            bool fileExists = File.Exists(filename);
            // Only 24-bit and 32-bit layouts have read loops below; any other depth, such as an
            // 8-bit palette image, returns false.
            bool bIs24 = MyBmpHdr.BitsPerPixel == 24;
            bool bIs32 = MyBmpHdr.BitsPerPixel == 32;
            bool invalidHeader = !(MyBmpHdr.IsBitmapValid(true));

            // A rejected file is never opened here for pixel reading, so nothing needs closing on
            // this path.
            if ((fileExists == false) || (bIs32 == false && bIs24 == false) || invalidHeader)
            {
                return result;
            }

            using FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            using BinaryReader r = new BinaryReader(fs);


            long offset = BMP_OFFSET;

            // Each call redraws from scratch: clear colour and depth, then rebuild the camera.
            GL.ClearColor(System.Drawing.Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // The camera sits above the centre of the window-sized drawing area at z = m_Zdelta *
            // 2.7, looking along the z axis toward the z = 0 plane with y up, so the area
            // 0..m_windowWidth by 0..m_windowHeight is centred in view. How much of it fills the
            // screen depends on m_Zdelta and on the projection matrix, which this method leaves
            // unchanged.
            Matrix4 myLookat = Matrix4.LookAt(m_windowWidth / 2f, m_windowHeight / 2f, m_Zdelta * 2.7f,
                                          m_windowWidth / 2f, m_windowHeight / 2f, 0f,
                                          0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref myLookat);

            // The layout bits of m_Config decide the read path. For a file only GL_DRM_BMP draws
            // points; any other value shows a message box and goes on to the grid and labels.
            uint method = m_Config & MASK_DISPLAY_OPTIONS;
            float cx = 0.0f;
            // Every point below sets its own colour before its vertex, so this green never reaches
            // a trace point.
            GL.Color3(0.1f, 0.8f, 0.1f);							// Trace Color

            r.BaseStream.Position = BMP_OFFSET; //skip header
            if (method == GL_DRM_BMP)
            {
                if (bIs24)
                {
                    // y steps by m_ScaleFactor, and the vertical plot position never uses y. Every
                    // row of a column therefore lands on the same x, and the rows stack into a
                    // waveform whose height shows the channel values. This also means the
                    // bottom-up row order of bitmaps makes no difference.
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        // Bitmap rows are padded to a multiple of 4 bytes: (3 * m_ImgX + 3) / 4 *
                        // 4 rounds the 3-byte-per-pixel row up. A width of 10 gives 33 / 4 = 8,
                        // times 4 = 32 bytes per row instead of 30, and seeking to each row start
                        // skips that padding.
                        offset = BMP_OFFSET + (3 * m_ImgX + 3) / 4 * 4 * y; // rows padded to 4 bytes
                        r.BaseStream.Position = offset; //jump to next scan line
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            // 24-bit bitmap pixels are stored blue, green, red, so the reads go in
                            // that order.
                            m_Blu = r.ReadByte();
                            m_Grn = r.ReadByte();
                            m_Red = r.ReadByte();

                            // Values 0..255 map to 0 up to 255/256 of the window height; at height
                            // 512, value 128 plots at y = 256 and 255 at y = 510.
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            // The quad bit is tested for every pixel. A zero result gives three
                            // panels; any nonzero result adds a leading luminance panel.
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                // Three panels, each a third of the window wide. x / m_ImgX scales
                                // the column into one panel, and v2X and v3X shift it into the
                                // green and blue panels. With m_ImgX = 640, window width 600 and x
                                // = 320, cx = 100, so the red, green and blue points land at 100,
                                // 300 and 500.
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                // Each point gets its own channel colour. (v + 256) / 512 keeps
                                // brightness between 0.5 for v = 0 and about 0.998 for v = 255, so
                                // even the darkest values stay visible on the black background.
                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                // Luminance is m_Lum_R * R + m_Lum_G * G + m_Lum_B * B +
                                // m_Lum_Offset, using inherited weights, and plots with the same /
                                // 256 * height mapping. Panels are now a quarter wide: luminance
                                // at 0, then red, green and blue at 1/4, 2/4 and 3/4 of the width.
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                // The luminance point is drawn grey with the same (v + 256) / 512
                                // brightening. Weights and an offset that push m_Lum above 256
                                // place the point above the window height.
                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        // The row step happens at the end of the body because the for header has
                        // no increment.
                        y += m_ScaleFactor;
                    } // for y
                }
                else if (bIs32)
                {
                    // 32-bit rows need no padding, because each 4-byte pixel keeps every row a
                    // multiple of 4 bytes.
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        // Row y starts at BMP_OFFSET + 4 * y * m_ImgX; for y = 2 and m_ImgX = 640
                        // that is BMP_OFFSET + 5120.
                        offset = BMP_OFFSET + 4 * (y * m_ImgX);
                        r.BaseStream.Position = offset; //jump to next scan line
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            m_Blu = r.ReadByte();
                            m_Grn = r.ReadByte();
                            m_Red = r.ReadByte();
                            // The fourth byte is read and discarded so the next ReadByte starts on
                            // the following pixel's blue byte.
                            r.ReadByte(); //read alpha info
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            // Same panel layout and colouring as the 24-bit branch; only the byte
                            // reading differs.
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                // The integer sum m_Red + 256 divided by a float gives the same
                                // float result as the 256f form used in the other branches.
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256), 0 / (256f + 256));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256), (m_Grn + 256f) / (256f + 256), 0f / (256f + 256));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256), 0f / (256f + 256), (m_Blu + 256f) / (256f + 256));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;
                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        y += m_ScaleFactor;
                    } // for y
                }
            }
            else
            {
                // The message box does not end the method: the grid, labels and buffer swap below
                // still run over a frame with no points.
                MessageBox.Show("Wrong Method selected", "Wrong Method selected");
            }

            // Both are closed here, and the using declarations dispose them again when the method
            // ends.
            r.Close();
            fs.Close();

            // Reached whenever the header checks passed, so true means the file was accepted, not
            // that any points were drawn.
            result = true;
            // GL_LAC_RGB serves both as the mask and as one of the three cases. A masked value
            // matching none of GL_LAC_PER, GL_LAC_IRE or GL_LAC_RGB draws no grid.
            method = m_Config & GL_LAC_RGB;
            switch (method)
            {
                case GL_LAC_PER:
                    GL.CallList(GridListPer); // Draw Grid Lines
                    break;
                case GL_LAC_IRE:
                    GL.CallList(GridListIRE); // Draw Grid Lines
                    break;
                case GL_LAC_RGB:
                    GL.CallList(GridListRGB); // Draw Grid Lines
                    break;
            }

            // Labels are chosen by the same mode test as the grid, so the numbers match the lines
            // just drawn.
            RenderText();

            // Leaves the current colour a light grey for whatever draws next.
            GL.Color3(0.8f, 0.8f, 0.8f);
            // Nothing drawn in this call becomes visible until this swap.
            GlControl.SwapBuffers();
            return result;
        }

        /// <summary>
        /// Plots raw pixels from aData, which holds pixels only: no header, no row padding, and 3
        /// or 4 bytes per pixel depending on the layout. It never returns false. An unknown layout
        /// only shows a message box, and an array shorter than the layout needs throws
        /// IndexOutOfRangeException partway through drawing, before the buffers are swapped.
        /// </summary>
        public override bool Render(ref byte[] aData)
        {
            bool result = false;
            GL.PointSize(1.0f);
            GL.Disable(EnableCap.Texture2D);

            float v1X;
            float v2X, v3X;

            float v0X = 0.00f;
            float cblue = 0.0f;

            float ScaledYposRed;
            float ScaledYposGrn;
            float ScaledYposBlu;
            float ScaledYposLum = 0.0f;

            // Clears and rebuilds the camera exactly as the file overload does, so all three
            // overloads share one view of the drawing area.
            GL.ClearColor(System.Drawing.Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            Matrix4 myLookat = Matrix4.LookAt(m_windowWidth / 2f, m_windowHeight / 2f, m_Zdelta * 2.7f,
                                          m_windowWidth / 2f, m_windowHeight / 2f, 0f,
                                          0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref myLookat);
            long offset = BMP_OFFSET;
            // MASK_DISPLAY_OPTIONS picks one of five accepted layouts; the switch below has one
            // case per layout.
            uint method = m_Config & MASK_DISPLAY_OPTIONS;
            float cx = 0;
            GL.Color3(0.1f, 0.8f, 0.1f);							// Trace Color

            switch (method)
            {
                // Three bytes per pixel, red first. The index is recomputed for every pixel as 3 *
                // (x + y * m_ImgX): with m_ImgX = 4, pixel x = 2 on row y = 1 starts at 18, and
                // the array needs at least 3 * m_ImgX * m_ImgY bytes.
                case GL_DRM_RGB_PNT: // 24 bit, red first
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            offset = 3 * (x + y * m_ImgX);
                            m_Red = aData[offset];
                            m_Grn = aData[offset + 1];
                            m_Blu = aData[offset + 2];
                            // Same value-to-height mapping as in the file overload.
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                // Three-panel branch: each channel gets a third of the width,
                                // offset by 0, 1/3 and 2/3 of m_windowWidth.
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                // Four-panel branch, with luminance in the first quarter and the
                                // channels in the other three.
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        // Rows skipped by m_ScaleFactor are never indexed at all.
                        y += m_ScaleFactor;
                    } // for y
                    break;
                // Same as the red-first case except that index 0 is blue and index 2 is red.
                case GL_DRM_BGR_PNT: // 24 bit, blue first
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            // Same unpadded 3-byte indexing as the red-first case.
                            offset = 3 * (x + y * m_ImgX);
                            m_Blu = aData[offset];
                            m_Grn = aData[offset + 1];
                            m_Red = aData[offset + 2];
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        y += m_ScaleFactor;
                    } // for y
                    break;
                // Four bytes per pixel, red first. The fourth byte of each pixel is never indexed,
                // so its content has no effect; the array needs at least 4 * m_ImgX * m_ImgY
                // bytes.
                case GL_DRM_RGBA_PNT: // 32 bit, red first
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            // With m_ImgX = 4, pixel x = 2 on row y = 1 starts at 4 * 6 = 24.
                            offset = 4 * (x + y * m_ImgX);
                            m_Red = aData[offset];
                            m_Grn = aData[offset + 1];
                            m_Blu = aData[offset + 2];
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256) / (256f + 256f), (m_Lum + 256) / (256f + 256f), (m_Lum + 256) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        y += m_ScaleFactor;
                    } // for y
                    break;
                // Blue first, four bytes per pixel: index 0 blue, 1 green, 2 red, and the fourth
                // byte is ignored.
                case GL_DRM_BGRA_PNT: // 32 bit, blue first
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            offset = 4 * (x + y * m_ImgX);
                            m_Blu = aData[offset];
                            m_Grn = aData[offset + 1];
                            m_Red = aData[offset + 2];
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x

                        y += m_ScaleFactor;
                    } // for y
                    break;
                // For a byte array, GL_DRM_BMP is read exactly like the blue-first 4-byte case,
                // starting at index 0 with no BMP_OFFSET. The array must therefore hold only the
                // unpadded 32-bit pixel rows, not a bitmap header.
                case GL_DRM_BMP: // 32 bit, blue first
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            offset = 4 * (x + y * m_ImgX);
                            m_Blu = aData[offset];
                            m_Grn = aData[offset + 1];
                            m_Red = aData[offset + 2];
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        y += m_ScaleFactor;
                    } // for y
                    break;
                // A layout outside the five cases draws no points but still falls through to the
                // grid, labels and swap.
                default:
                    MessageBox.Show("Wrong Method selected", "Wrong Method selected");
                    break;
            }

            // Returned as true for every layout, including the message-box case.
            result = true;
            // Same grid selection as the file overload.
            method = m_Config & GL_LAC_RGB;
            switch (method)
            {
                case GL_LAC_PER:
                    GL.CallList(GridListPer); // Draw Grid Lines
                    break;
                case GL_LAC_IRE:
                    GL.CallList(GridListIRE); // Draw Grid Lines
                    break;
                case GL_LAC_RGB:
                    GL.CallList(GridListRGB); // Draw Grid Lines
                    break;
            }

            // Prints the labels for the grid just drawn.
            RenderText();

            GL.Color3(0.8f, 0.8f, 0.8f);

            // Presents the frame; an exception in the pixel loops skips this call, so no partial
            // frame is shown.
            GlControl.SwapBuffers();
            return result;
        }

        /// <summary>
        /// Plots pixels read from DataStream by seeking to each row's start and then reading the
        /// row sequentially. The stream is left positioned where the last read ended.
        /// MemoryStream.ReadByte returns -1 past the end, which the byte cast turns into 255 in the
        /// default unchecked context, so a short stream does not throw but plots the missing values
        /// at the top of the range.
        /// </summary>
        public override bool Render(ref MemoryStream DataStream)
        {
            bool result = false;
            GL.PointSize(1.0f);
            GL.Disable(EnableCap.Texture2D);

            float v1X;
            float v2X, v3X;

            float v0X = 0.00f;
            float cblue = 0.0f;

            float ScaledYposRed; ;
            float ScaledYposGrn;
            float ScaledYposBlu;
            float ScaledYposLum = 0.0f;

            GL.ClearColor(System.Drawing.Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            Matrix4 myLookat = Matrix4.LookAt(m_windowWidth / 2f, m_windowHeight / 2f, m_Zdelta * 2.7f,
                                          m_windowWidth / 2f, m_windowHeight / 2f, 0f,
                                          0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref myLookat);

            long offset = BMP_OFFSET;

            // Same five layout values as the byte-array overload, but GL_DRM_BMP differs here: it
            // adds BMP_OFFSET.
            uint method = m_Config & MASK_DISPLAY_OPTIONS;
            float cx = 0;
            GL.Color3(0.1f, 0.8f, 0.1f);							// Trace Color

            switch (method)
            {
                case GL_DRM_RGB_PNT: // 24 bit, red first
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        // Row start is 3 * y * m_ImgX, with no header or padding. With m_ImgX =
                        // 640, row 2 starts at byte 3840, and seeking per row means rows skipped
                        // by m_ScaleFactor are never read.
                        offset = 3 * (y * m_ImgX);
                        //jump to next scan line
                        DataStream.Position = offset;
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            // Red first in this layout; each read advances the stream by one byte.
                            m_Red = (byte)DataStream.ReadByte();
                            m_Grn = (byte)DataStream.ReadByte();
                            m_Blu = (byte)DataStream.ReadByte();
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            // The quad bit is tested per pixel as in the other overloads.
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        y += m_ScaleFactor;
                    } // for y
                    break;
                case GL_DRM_BGR_PNT: // 24 bit, blue first
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        // Same row start as the red-first case; only the byte order within a pixel
                        // differs.
                        offset = 3 * (y * m_ImgX);
                        //jump to next scan line
                        DataStream.Position = offset;
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            // Blue comes first in this layout, so the reads fill m_Blu before
                            // m_Red.
                            m_Blu = (byte)DataStream.ReadByte();
                            m_Grn = (byte)DataStream.ReadByte();
                            m_Red = (byte)DataStream.ReadByte();
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        y += m_ScaleFactor;
                    } // for y
                    break;
                case GL_DRM_RGBA_PNT: // 32 bit, red first
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        // 4 * y * m_ImgX: row 1 of a 640-wide image starts at byte 2560.
                        offset = 4 * (y * m_ImgX);
                        //jump to next scan line
                        DataStream.Position = offset;
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            m_Red = (byte)DataStream.ReadByte();
                            m_Grn = (byte)DataStream.ReadByte();
                            m_Blu = (byte)DataStream.ReadByte();
                            // Skips the fourth byte so the next pixel starts on its red byte.
                            DataStream.ReadByte();
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        y += m_ScaleFactor;
                    } // for y
                    break;
                case GL_DRM_BGRA_PNT: // 32 bit, blue first
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        // Same 4-byte row start as the red-first case, without a header.
                        offset = 4 * (y * m_ImgX);
                        //jump to next scan line
                        DataStream.Position = offset;
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            m_Blu = (byte)DataStream.ReadByte();
                            m_Grn = (byte)DataStream.ReadByte();
                            m_Red = (byte)DataStream.ReadByte();
                            // Skips the fourth byte so the next pixel starts on its blue byte.
                            DataStream.ReadByte();
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x

                        y += m_ScaleFactor;
                    } // for y
                    break;
                // Unlike the byte-array overload, this case adds BMP_OFFSET, so the stream must
                // hold the whole bitmap including its header. Rows are still taken as unpadded
                // 4-byte pixels.
                case GL_DRM_BMP: // 32 bit, blue first, after bitmap header
                    for (uint y = 0; y <= m_ImgY - 1; )
                    {// for each scanline
                        // Row y starts 4 * m_ImgX * y bytes after BMP_OFFSET; for m_ImgX = 640
                        // that is 2560 bytes per row.
                        offset = BMP_OFFSET + 4 * (y * m_ImgX);
                        //jump to next scan line
                        DataStream.Position = offset;
                        for (uint x = 0; x <= m_ImgX - 1; x++)
                        {// for each pixel
                            m_Blu = (byte)DataStream.ReadByte();
                            m_Grn = (byte)DataStream.ReadByte();
                            m_Red = (byte)DataStream.ReadByte();
                            DataStream.ReadByte();
                            ScaledYposRed = m_Red / 256f * m_windowHeight;
                            ScaledYposGrn = m_Grn / 256f * m_windowHeight;
                            ScaledYposBlu = m_Blu / 256f * m_windowHeight;
                            method = m_Config & GL_LAC_RGB_QUAD;
                            if (method == 0)
                            {
                                cx = (float)x / m_ImgX * (m_windowWidth / 3f);
                                v1X = cx + 0f;
                                v2X = cx + m_windowWidth * 1f / 3f;
                                v3X = cx + m_windowWidth * 2f / 3f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                            else
                            {
                                /* LAC_RGB_ON */
                                m_Lum = m_Lum_R * m_Red + m_Lum_G * m_Grn + m_Lum_B * m_Blu + m_Lum_Offset;
                                cx = (float)x / m_ImgX * (m_windowWidth / 4f);
                                ScaledYposLum = m_Lum / 256f * m_windowHeight;
                                v0X = cx + 0f;
                                v1X = cx + m_windowWidth * 1f / 4f;
                                v2X = cx + m_windowWidth * 2f / 4f;
                                v3X = cx + m_windowWidth * 3f / 4f;

                                GL.Begin(BeginMode.Points);
                                GL.Color3((m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f), (m_Lum + 256f) / (256f + 256f));
                                GL.Vertex3(v0X, ScaledYposLum, cblue);
                                GL.Color3((m_Red + 256f) / (256f + 256f), 0f / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v1X, ScaledYposRed, cblue);
                                GL.Color3(0f / (256f + 256f), (m_Grn + 256f) / (256f + 256f), 0f / (256f + 256f));
                                GL.Vertex3(v2X, ScaledYposGrn, cblue);
                                GL.Color3(0f / (256f + 256f), 0f / (256f + 256f), (m_Blu + 256f) / (256f + 256f));
                                GL.Vertex3(v3X, ScaledYposBlu, cblue);
                                GL.End();
                            }
                        } // for x
                        y += m_ScaleFactor;
                    } // for y
                    break;
                // A layout outside the five cases draws no points but still shows the grid and
                // labels.
                default:
                    MessageBox.Show("Wrong Method selected", "Wrong Method selected");
                    break;
            }


            // True for every layout, as in the byte-array overload.
            result = true;
            method = m_Config & GL_LAC_RGB;
            switch (method)
            {
                case GL_LAC_PER:
                    GL.CallList(GridListPer); // Draw Grid Lines
                    break;
                case GL_LAC_IRE:
                    GL.CallList(GridListIRE); // Draw Grid Lines
                    break;
                case GL_LAC_RGB:
                    GL.CallList(GridListRGB); // Draw Grid Lines
                    break;
            }

            // Labels follow the grid chosen just above.
            RenderText();

            GL.Color3(0.8f, 0.8f, 0.8f);

            // Presents the finished frame.
            GlControl.SwapBuffers();
            return result;
        }

        /// <summary>
        /// Prints the scale numbers for the grid chosen by m_Config, through qf between QFont.Begin
        /// and QFont.End. Each GL.Translate adds to the offset before it, so each label is placed
        /// one step beyond the last, starting with the highest value. A mode matching no case
        /// prints nothing.
        /// </summary>
        protected void RenderText()
        {
            // Uses the same mask and cases as the grid selection in Render, so labels and lines
            // always come from one mode.
            uint method = m_Config & GL_LAC_RGB;
            switch (method)
            {// Display Results in Color RGB mode
                case GL_LAC_PER: // percentage
                    QFont.Begin();
                    // The first label sits 0.025 of the height in, then each of ten steps adds
                    // height / 11.1, about 0.0901 of the height. With height 600 that is 15, then
                    // steps of about 54.05, putting 0 near 555.5.
                    GL.Translate(0d, (double)(m_windowHeight * 0.025), 0);
                    qf.Print("100");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print(" 90");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print(" 80");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print(" 70");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print(" 60");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print(" 50");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print(" 40");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print(" 30");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print(" 20");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print(" 10");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 11.1f), 0);
                    qf.Print("  0");
                    QFont.End();
                    // Texturing is switched off after printing so later points and lines are drawn
                    // untextured; Render also disables it at its start.
                    GL.Disable(EnableCap.Texture2D);
                    break;
                case GL_LAC_IRE: // IRE relative
                    QFont.Begin();
                    // Six labels, 100 down to 0, after an initial 0.1 of the height and steps of
                    // height / 6. With height 600 they are at 60, then every 100 units, ending at
                    // 560. Only every second line of GridListIRE (0, 20, ... 100) gets a number.
                    GL.Translate(0d, (double)(m_windowHeight * 0.1), 0d);
                    qf.Print("100");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 6f), 0);
                    qf.Print(" 80");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 6f), 0);
                    qf.Print(" 60");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 6f), 0);
                    qf.Print(" 40");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 6f), 0);
                    qf.Print(" 20");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 6f), 0);
                    qf.Print("  0");
                    QFont.End();
                    GL.Disable(EnableCap.Texture2D);
                    break;
                case GL_LAC_RGB: //pixel values gray scale
                    QFont.Begin();
                    // Nine labels, 256 down to 0 in steps of 32, spaced height / 8.9. With height
                    // 600 the first is at 15 and the steps are about 67.42, the last near 554.3.
                    // Each label marks every second line of GridListRGB, whose lines are 16 apart.
                    GL.Translate(0d, (double)(m_windowHeight * 0.025), 0d);
                    qf.Print("256");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 8.9f), 0);
                    qf.Print("224");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 8.9f), 0);
                    qf.Print("192");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 8.9f), 0);
                    qf.Print("160");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 8.9f), 0);
                    qf.Print("128");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 8.9f), 0);
                    qf.Print(" 96");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 8.9f), 0);
                    qf.Print(" 64");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 8.9f), 0);
                    qf.Print(" 32");
                    GL.Translate(0f, (float)(m_windowHeight * 1f / 8.9f), 0);
                    qf.Print("  0");
                    QFont.End();
                    GL.Disable(EnableCap.Texture2D);
                    break;
            }

        }

        /// <summary>
        /// Draws a frame containing only a white X across the drawing area and the word test, then
        /// swaps buffers. It builds its own Times New Roman 12 font and a local QFont named qf that
        /// hides the field, so it does not need Init to have run first.
        /// </summary>
        protected override void DrawX()
        {
            // USES GL MODELVIEW:

            GL.ClearColor(System.Drawing.Color.Black);
            // Uses the same clear and camera as Render, so the X spans the same area the traces
            // occupy.
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            Matrix4 myLookat = Matrix4.LookAt(m_windowWidth / 2f, m_windowHeight / 2f, m_Zdelta * 2.7f,
                                          m_windowWidth / 2f, m_windowHeight / 2f, 0f,
                                          0, 1, 0);
            GL.MatrixMode(MatrixMode.Modelview);

            GL.LoadMatrix(ref myLookat);
                        
            // Two diagonals, (0,0) to (width,height) and (0,height) to (width,0), crossing at the
            // window centre the camera looks at.
            GL.Begin(BeginMode.Lines);
            GL.Color3(Color.White);
            GL.Vertex3(0f, 0f, 0f);
            GL.Vertex3(m_windowWidth, m_windowHeight, 0f);
            GL.Vertex3(0f, m_windowHeight, 0f);
            GL.Vertex3(m_windowWidth, 0f, 0f);
            GL.End();
            Font f = new System.Drawing.Font("Times New Roman", 12);
            QFontRenderOptions options = new QFontRenderOptions();
            QFont qf = new QFont(f);
            // y is flipped for printing and flipped back afterwards, since scaling twice by -1
            // restores the original orientation. The text is printed at the current modelview
            // origin.
            GL.Scale(1, -1, 1);
            qf.Print("test");
            GL.Scale(1, -1, 1);
            // Presents the X and the text; nothing else is drawn in this frame.
            GlControl.SwapBuffers();
        }
    }
}
