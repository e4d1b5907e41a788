using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A RadioButton that uses its own default style.
    /// </summary>
    public class LargeRadioButton : RadioButton
    {
        /// <summary>
        /// Makes the control look up its own default style instead of the RadioButton style.
        /// </summary>
        static LargeRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LargeRadioButton), new System.Windows.FrameworkPropertyMetadata(typeof(LargeRadioButton)));
        }
    }
}
