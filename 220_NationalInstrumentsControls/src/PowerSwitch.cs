using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This is a toggle switch with an <see cref="P:NationalInstruments.Controls.BooleanButton.Value"/> of on or off. 
    /// </summary>
    public class PowerSwitch : BooleanContentButton
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSwitch"/> class.
        /// </summary>
        public PowerSwitch()
        {
            // Points the lookup at the PowerSwitch default style, so the same base button draws as
            // a power switch.
            DefaultStyleKey = typeof(PowerSwitch);
        }
    }
}
