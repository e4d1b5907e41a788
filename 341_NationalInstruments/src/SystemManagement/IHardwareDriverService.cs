using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Service used in SystemDesigner to get a list of driver packages associated with a card.
    /// </summary>
    public interface IHardwareDriverService
    {
        /// <summary>
        /// Given an ISystemModelContent, get the drivers it requires.
        /// </summary>
        /// <param name="content">The card for which we want to get required driver packages.</param>
        /// <returns>The required driver packages. An empty collection indicates that there are no required drivers.</returns>
        IEnumerable<HardwareDriverPackageInfo> GetAssociatedDriverPackages(ISystemModelContent content);

        /// <summary>
        /// Get a custom message, if one exists, to display when the user hovers over a missing driver for a card.
        /// </summary>
        /// <returns>True if an override is found; false otherwise.</returns>
        bool OverrideMessageForMissingSupportPackage(ISystemModelContent content, out string message);
    }
}
