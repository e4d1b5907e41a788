using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.LabVIEW.Application
{
    /// <summary>
    /// The product that is running.
    /// </summary>
    public enum LabVIEWProduct
    {
        /// <summary>
        /// NXG
        /// </summary>
        NXG,
        /// <summary>
        /// Communications System Design Suite
        /// </summary>
        Comms,
    }
}
