using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This is a toggle switch with an <see cref="P:NationalInstruments.Controls.BooleanButton.Value"/> of on or off. The switch has a metallic trim around the simple dark gray circle that moves between two positions: either "close" or on.
    /// </summary>
    public class RoundSwitch : BooleanContentButton
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RoundSwitch"/> class.
        /// </summary>
        public RoundSwitch()
        {
            // Selects the RoundSwitch default style, which supplies the round face drawn for each
            // value.
            DefaultStyleKey = typeof(RoundSwitch);
        }
    }
}
