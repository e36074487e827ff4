// Shows one scope of a BMP file: ScopeExample.exe WFM|VTR|RGB|YUV|HST|OFF file.bmp
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using ScopeGLTools;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        // Parsing ignores case; a missing argument throws IndexOutOfRangeException and an unknown
        // mode name throws ArgumentException.
        ScopeBase.ScopeMode mode = (ScopeBase.ScopeMode)Enum.Parse(typeof(ScopeBase.ScopeMode), args[0], true);
        string fileName = args[1];

        Form form = new Form { Text = mode + " - " + fileName, ClientSize = new Size(640, 400) };
        GLControl glc = new GLControl { Dock = DockStyle.Fill };
        form.Controls.Add(glc);

        // The scope is built on the first Paint, after MakeCurrent, because its GL calls need the
        // control's context to be current.
        ScopeBase scope = null;
        glc.Paint += (sender, e) =>
        {
            glc.MakeCurrent();
            if (scope == null)
            {
                BitmapHeader.Windows3XHeader header = new BitmapHeader.Windows3XHeader(fileName);
                scope = new ModularScopeDisplay(ref glc, mode).scope;
                // The projection is set from the control's size before Init receives the image
                // size from the header; Init's result is not checked.
                scope.SetupProjection(glc.Width, glc.Height);
                scope.Init(header.ImageWidth, header.ImageHeight);
            }
            scope.Render(ref fileName);
        };
        Application.Run(form);
    }
}
