using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Service used in SystemDesigner to get a list of required software associated with a card.
    /// </summary>
    public interface IRequiredSoftwareService
    {
        /// <summary>
        /// Given an ISystemModelContent, get the packages it requires
        /// </summary>
        /// <param name="content">The card for which we want to get required packages</param>
        /// <returns>The required packages. An empty collection indicates that
        /// there are no required packages.</returns>
        IEnumerable<HardwareDriverPackageInfo> GetAssociatedPackages(ISystemModelContent content);
    }

    /// <summary>
    /// QueryFailed means the status could not be found, which is not the same as NotInstalled.
    /// OptionalNotInstalled is kept apart from NotInstalled so an optional package can be reported
    /// differently from a required one.
    /// </summary>
    internal enum HardwareDriverStatus
    {
        None,
        Success,
        QueryFailed,
        OptionalNotInstalled,
        NotInstalled,
        NotMinimumRequiredVersion
    }
}
