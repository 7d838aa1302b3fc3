using System.Windows.Forms;

namespace BRIRETO.Presentation.Controls
{
    /// <summary>
    /// Picture box that shows a tooltip when the mouse rests on it
    /// </summary>
    public class GFPictureBox : PictureBox
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private string _tooltipText = string.Empty;

        public string TooltipText
        {
            get { return _tooltipText; }
            set
            {
                _tooltipText = value ?? string.Empty;
                _toolTip.SetToolTip(this, _tooltipText);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
