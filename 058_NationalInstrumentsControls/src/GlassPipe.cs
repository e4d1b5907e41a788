namespace NationalInstruments.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Common;

    /// <summary>
    /// The GlassPipe control is a Control that illustrates a piece
    /// of glass that can contain a liquid substance and has an inflow and outflow hose.
    /// Useful for replicating chemistry labs at older high schools.
    /// </summary>
    public class GlassPipe : Control
    {
        /// <summary>
        /// Initializes a new instance of the GlassPipe class.
        /// </summary>
        public GlassPipe()
        {
            // Only the default style key is set here; the GlassPipe template supplies all visuals.
            this.DefaultStyleKey = typeof(GlassPipe);
        }
    }
}
