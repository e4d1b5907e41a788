using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    public partial class NumericTouchPad<TData> : NumericTextBase<TData, TData>
    {
        #region Methods
        private void UpdateText(string newText)
        {
            bool valueChange;
            var negativeSign = NegativeSign;

            // If we try to enter a newText with a NegativeSign, but we can't accomodate that,
            // we'll just reset to zero.
            if (string.IsNullOrEmpty(newText) || newText == negativeSign || newText == (negativeSign + "0"))
            {
                newText = "0";
                valueChange = true;
            }
            else
            {
                valueChange = false;
            }

            Interactor.Text = newText;
            // From here on, digits and the decimal extend the text instead of replacing it.
            _replaceOriginalText = false;

            if (valueChange)
            {
                CommitValueChange();
            }
        }
        #endregion
    }
}
