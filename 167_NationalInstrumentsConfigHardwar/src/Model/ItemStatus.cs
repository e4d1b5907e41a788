using NationalInstruments.Restricted.DynamicNavigation;
using System.Windows.Browser;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Config.Hardware.Model.UiXml;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Item Status enum
    /// </summary>
    public enum ItemStatus
    {
        /// <summary>
        /// Present
        /// </summary>
        Present = 0,
        /// <summary>
        /// Not present
        /// </summary>
        NotPresent = 1,
        /// <summary>
        /// Simulated
        /// </summary>
        Simulated = 2,
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 3
    }
}
