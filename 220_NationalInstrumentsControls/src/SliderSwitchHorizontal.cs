using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This is a toggle switch with an <see cref="P:NationalInstruments.Controls.BooleanButton.Value"/> of on or off. The SliderSwitchHorizontal has a visual representation of a exact switch.
    /// </summary>
    [DefaultProperty("Value")]
    public class SliderSwitchHorizontal : BooleanContentButton
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SliderSwitchHorizontal"/> class.
        /// </summary>
        public SliderSwitchHorizontal()
        {
            // Uses its own default style and derives from BooleanContentButton rather than
            // BooleanSwitch, so it has no Direction property.
            DefaultStyleKey = typeof(SliderSwitchHorizontal);
        }
    }
}
