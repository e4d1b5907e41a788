using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// NumericTextBoxModelExtensions composes numeric textbox specific component into static methods.
    /// </summary>
    public static class NumericTextBoxModelExtensions
    {
        /// <summary>
        /// Calculates the interaction mode of the numeric text box.
        /// </summary>
        /// <returns>NumericTextBoxInteractionModes.</returns>
        public static NumericTextBoxInteractionModes CalculateInteractionMode(this NumericTextBoxModel model)
        {
            var mode = NumericTextBoxInteractionModes.None;
            // A read-only box gets no interaction flags at all and stays None, whatever the
            // buttons setting is.
            if (!model.IsReadOnly)
            {
                // Any visibility other than Visible, including collapsed or hidden, counts as no
                // buttons, so the box is only typeable.
                if (model.ButtonsVisibility != SMVisibility.Visible)
                {
                    mode |= NumericTextBoxInteractionModes.TypeableTextBox;
                }
                else
                {
                    // The two flags are set on exclusive branches, so the result never holds both
                    // TypeableTextBox and InteractiveTextBox.
                    mode |= NumericTextBoxInteractionModes.InteractiveTextBox;
                }
            }

            return mode;
        }
    }
}
