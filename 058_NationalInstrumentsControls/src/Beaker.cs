using System.Windows;
using System.Windows.Controls;

using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a container with rounded corners that is designed to hold a liquid.
    /// </summary>
    public class Beaker : GlassContainer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Beaker"/> class.
        /// </summary>
        public Beaker()
        {
            // Selects the Beaker style by type so the theme supplies the rounded glass template
            // rather than the one looked up for the base container.
            DefaultStyleKey = typeof(Beaker);
        }
    }
}
