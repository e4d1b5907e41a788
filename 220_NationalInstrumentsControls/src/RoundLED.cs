using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This indicator is a round LED with a color that depends on the <see cref="RoundLED.Value"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "LED", Justification = "LED is correct case")]
    [DefaultProperty("Value")]
    public class RoundLED : BooleanContentButton
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RoundLED"/> class.
        /// </summary>
        public RoundLED()
        {
            // The LED look comes entirely from the RoundLED default style; the code adds nothing
            // to the base button.
            DefaultStyleKey = typeof(RoundLED);
        }
    }
}
