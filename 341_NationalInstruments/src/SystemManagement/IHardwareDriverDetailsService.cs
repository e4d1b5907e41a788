using System;
using System.Collections.Generic;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// A service to provide additional details about system content.
    /// </summary>
    [Obsolete("2017-09-20: Use IHardwareDriverService instead, which allows you to specify more information about dependencies.")]
    public interface IHardwareDriverDetailsService
    {
        /// <summary>
        /// Gets the packages to display as driver information.
        /// </summary>
        /// <param name="content">The content to gather packages for.</param>
        /// <returns>The packages to display.</returns>
        IEnumerable<HardwareDriverPackageInfo> GetAdditionalPackagesToDisplay(ISystemModelContent content);

        /// <summary>
        /// Optionally overrides the error message displayed at the top of the dialog for the given content
        /// </summary>
        /// <param name="content">The content to gather packages for.</param>
        /// <param name="message">The message to display instead of the default</param>
        /// <returns>would you like to overide the default message</returns>
        bool OverrideMessageForMissingSupportPackage(ISystemModelContent content, out string message);
    }
}
