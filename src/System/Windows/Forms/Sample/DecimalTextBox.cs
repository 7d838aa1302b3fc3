using System.Globalization;

namespace System.Windows.Forms.Sample
{
    /// <summary>
    /// Text box that holds only a decimal number of the current culture: its Text always parses
    /// with decimal.Parse(text, CultureInfo.CurrentCulture); anything else, empty too, is put back to the last number (0 at first)
    /// </summary>
    public class DecimalTextBox : TextBox
    {
        private string _lastValid = "0";

        public DecimalTextBox()
        {
            Text = _lastValid;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            decimal value;
            if (!decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
            {
                int caret = Math.Max(0, SelectionStart - 1);
                Text = _lastValid;
                SelectionStart = Math.Min(caret, TextLength);
                return;
            }
            _lastValid = Text;
            base.OnTextChanged(e);
        }
    }
}
