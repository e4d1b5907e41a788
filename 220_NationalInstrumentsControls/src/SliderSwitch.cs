using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This is a toggle switch with an <see cref="P:NationalInstruments.Controls.BooleanButton.Value"/> of on or off. The Switch has a visual representation of a exact switch.
    /// </summary>
    public class SliderSwitch : BooleanSwitch
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SliderSwitch"/> class.
        /// </summary>
        public SliderSwitch()
        {
            // The SliderSwitch style has to provide the layout root and both slider parts for
            // Direction to have any effect.
            DefaultStyleKey = typeof(SliderSwitch);
        }
    }
}
