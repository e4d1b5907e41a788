namespace NationalInstruments.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Common;

    /// <summary>
    /// The <see cref="Flame"/> control is a Control that illustrates a
    /// burning flame based upon a percentage value.
    /// </summary>
    public class Flame : Flare
    {
        /// <summary>
        /// Initializes a new instance of the Flame class.
        /// </summary>
        public Flame()
        {
            // Replaces Flare's style key so Flame gets its own template while keeping Flare's row
            // sizing.
            this.DefaultStyleKey = typeof(Flame);
        }
    }
}
