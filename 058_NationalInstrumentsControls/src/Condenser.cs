namespace NationalInstruments.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.Common;

    /// <summary>
    /// The Condenser control is a Control that illustrates a
    /// bent pipe running water from one end to the other. 
    /// Useful for replicating chemistry labs at older high schools.
    /// </summary>
    public class Condenser : Control
    {
        /// <summary>
        /// Initializes a new instance of the Condenser class.
        /// </summary>
        public Condenser()
        {
            // Only the default style key is set here; the whole appearance comes from the
            // Condenser template.
            this.DefaultStyleKey = typeof(Condenser);
        }
    }
}
