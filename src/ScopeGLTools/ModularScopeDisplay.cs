/*
 * Builds one scope renderer on a shared OpenTK GL control and lets callers reach it. The
 * constructor maps the requested ScopeMode to a matching ScopeBase subclass, and the scope
 * property then returns or replaces that instance.
 */
namespace ScopeGLTools
{
    public class ModularScopeDisplay
    {
        /// <summary>
        /// The one active scope; all reads and writes of the scope property go through this field.
        /// </summary>
        protected ScopeBase sBase;

        public ModularScopeDisplay(ref OpenTK.GLControl GL_Display, ScopeBase.ScopeMode mode)
        {
            if (mode == ScopeBase.ScopeMode.WFM)
            {
                sBase = new Scope_WFM(ref GL_Display);
            }
            else if (mode == ScopeBase.ScopeMode.VTR)
            {
                sBase = new Scope_VTR(ref GL_Display);
            }
            else if (mode == ScopeBase.ScopeMode.RGB)
            {
                sBase = new Scope_RGB(ref GL_Display);
            }
            else if (mode == ScopeBase.ScopeMode.YUV)
            {
                sBase = new Scope_YUV(ref GL_Display);
            }
            else if (mode == ScopeBase.ScopeMode.HST)
            {
                sBase = new Scope_HST(ref GL_Display);
            }
            else if (mode == ScopeBase.ScopeMode.OFF)
            {
                sBase = new Scope_Off(ref GL_Display);
            }
            else
            {
                // For a mode with no branch, only a message box is shown, so sBase stays null and
                // scope returns null until a value is assigned.
                System.Windows.Forms.MessageBox.Show("Trying to configure to a non-Existant configuration", "Modular Scope Display Error");
            }

        }

        /// <summary>
        /// Gets or sets the display scope.
        /// </summary>
        /// <value>The display scope.</value>
        public ScopeBase scope
        {
            get
            {
                return sBase;
            }
            set
            {
                // Any value is stored as given, including null or a scope of a different mode from
                // the constructor's.
                sBase = value;
            }
        }
    }
}
