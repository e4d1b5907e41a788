namespace NationalInstruments.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Common;

    /// <summary>
    /// The GlassPipeBend control is a Control that illustrates a bent pipe
    /// running a fluid from one end to the other. Useful for replicating chemistry
    /// labs at older high schools.
    /// </summary>
    public class GlassPipeBend : Control
    {
        /// <summary>
        /// Initializes a new instance of the GlassPipeBend class.
        /// </summary>
        public GlassPipeBend()
        {
            this.DefaultStyleKey = typeof(GlassPipeBend);
        }
    }
}
