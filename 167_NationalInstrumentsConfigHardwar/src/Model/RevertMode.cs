using NationalInstruments.Restricted.DynamicNavigation;
using System.Windows.Browser;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Config.Hardware.Model.UiXml;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Revert Mode enum
    /// </summary>
    public enum RevertMode
    {
        /// <summary>
        /// Ignore any delayed updates
        /// </summary>
        IgnoreDelayed = 0,
        /// <summary>
        /// Populate delayed updates if necessary
        /// </summary>
        PopulateDelayed = 1,
        /// <summary>
        /// Refresh the entire model
        /// </summary>
        RefreshDelayed = 2,
        /// <summary>
        /// Keep the application changes and merge it with any updated values
        /// </summary>
        KeepChangesRefreshDelayed = 3
    }
}
