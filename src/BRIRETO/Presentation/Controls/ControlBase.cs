using System.Windows.Forms;
using GF.Common.Objects;

namespace BRIRETO.Presentation.Controls
{
    /// <summary>
    /// Base of the program's user controls: the application globals.
    /// </summary>
    public class ControlBase : UserControl
    {
        /// <summary>
        /// Application globals.
        /// </summary>
        public AppGlobals AppGlobals { get; set; }
    }
}
