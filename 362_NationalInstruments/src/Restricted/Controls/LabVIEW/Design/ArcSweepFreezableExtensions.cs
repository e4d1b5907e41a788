namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using NationalInstruments.Controls;

    /// <summary>
    /// Provides extension methods for ArcSweep
    /// Because ArcSweep is a freezable, there are many extension methods it will 
    /// share with other freezable object
    /// </summary>
    public static class ArcSweepFreezableExtensions
    {
        /// <summary>
        /// Freezes in place and returns the same instance so the call can be chained; a null value
        /// passes through.
        /// </summary>
        public static ArcSweep SafeFreeze(this ArcSweep value)
        {
            value.IfNotNull(f => f.Freeze());
            return value;
        }
    }
}
