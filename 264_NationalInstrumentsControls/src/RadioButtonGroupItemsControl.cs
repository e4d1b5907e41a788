using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The items control for the <see cref="NationalInstruments.Controls.RadioButtonGroup"/>
    /// </summary>
    public class RadioButtonGroupItemsControl : ItemsControl
    {
        /// <summary>
        /// The GetContainerForItemOverride method that customizes the item container used by this control
        /// </summary>
        /// <returns>A new radio button container.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each item is wrapped in an LVRadioButton, which RadioButtonGroup relies on when it
            // casts clicked and generated containers.
            return new LVRadioButton();
        }
    }
}
