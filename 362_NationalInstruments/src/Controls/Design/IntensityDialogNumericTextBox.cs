/*
 * A numeric text box whose inner input can be clicked and focused only while the box is editable,
 * and which focuses the input and selects all its text on becoming editable. After the template is
 * applied, the handler runs once with an inverted old value to bring the input in line with
 * IsReadOnly.
 */
using NationalInstruments.Controls;

namespace NationalInstruments.Controls.Design
{
    public sealed class IntensityDialogNumericTextBox : NumericTextBoxDouble
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            bool isReadOnlyCurrent = IsReadOnly;
            OnIsReadOnlyChanged(!isReadOnlyCurrent, isReadOnlyCurrent);
        }

        protected override void OnIsReadOnlyChanged(bool oldValue, bool newValue)
        {
            // Before the template supplies ValueInput there is nothing to update; OnApplyTemplate
            // runs this again afterwards.
            if (ValueInput == null)
                return;
            if (newValue == false)
            {
                ValueInput.IsHitTestVisible = true;
                ValueInput.Focusable = true;
                ValueInput.Focus();
                ValueInput.SelectAll();
            }
            else
            {
                ValueInput.IsHitTestVisible = false;
                ValueInput.Focusable = false;
            }
        }
    }
}
