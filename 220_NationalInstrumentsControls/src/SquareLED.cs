using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This indicator is a square LED with a color that depends on the <see cref="P:NationalInstruments.Controls.BooleanButton.Value"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "LED", Justification = "LED is correct case")]
    public class SquareLED : BooleanContentButton
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SquareLED"/> class.
        /// </summary>
        public SquareLED()
        {
            // Selects the SquareLED default style; the square shape and the colors for each value
            // come from that style alone.
            DefaultStyleKey = typeof(SquareLED);
        }
    }
}
