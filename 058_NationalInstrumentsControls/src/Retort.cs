namespace NationalInstruments.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Common;

    /// <summary>
    /// The Retort control is a Control that illustrates a
    /// bent "U" pipe containing a glass bottle that can contain a liquid substance
    /// and has an inflow and outflow hose running a fluid from one end to the other. 
    /// Useful for replicating chemistry labs at older high schools.
    /// </summary>
    public class Retort : GlassContainer
    {
        /// <summary>
        /// Initializes a new instance of the Retort class.
        /// </summary>
        public Retort()
        {
            // Only the default style key is set, so Retort uses its own template instead of the
            // one GlassContainer would select.
            this.DefaultStyleKey = typeof(Retort);
        }
    }
}
