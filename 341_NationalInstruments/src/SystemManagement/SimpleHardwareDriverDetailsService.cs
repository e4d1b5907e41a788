using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// A simple implementation of <see cref="IHardwareDriverDetailsService"/> which allows systems to individually specify software
    /// that should be displayed in hardware drivers software page.
    /// To export this service, decorate a class with <see cref="HardwareDriverDetailsServiceAttribute"/> and have it return
    /// this simple implementation from its GetCustomService method.
    /// </summary>
    [Obsolete("2017-09-20: Use SimpleHardwareDriverService instead, which allows you to specify more information about dependencies.")]
    public class SimpleHardwareDriverDetailsService : IHardwareDriverDetailsService
    {
        private readonly IEnumerable<HardwareDriverPackageInfo> _packageInfo;
        private readonly string _missingPackageMessage;

        /// <summary>
        /// Creates a new instance of <see cref="SimpleHardwareDriverDetailsService"/>.
        /// </summary>
        /// <param name="packageName">The package name to display.</param>
        /// <param name="displayName">The display name of the software.</param>
        public SimpleHardwareDriverDetailsService(string packageName, string displayName)
        : this(packageName, displayName, null)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SimpleHardwareDriverDetailsService"/>.
        /// </summary>
        /// <param name="packageName">The package name to display.</param>
        /// <param name="displayName">The friendly name(display name) of the software.</param>
        /// <param name="missingSupportPackageMessage">The message to display when an external support package is dependent on this software,
        /// but this software is missing.</param>
        public SimpleHardwareDriverDetailsService(string packageName, string displayName, string missingSupportPackageMessage)
        {
            // Only asserts and does not throw, so construction continues even when a name is null
            // or empty. The service then displays a package entry built from whatever values were
            // passed.
            Log.Assert(0xC2432DFFu,
                       !string.IsNullOrEmpty(packageName) && !string.IsNullOrEmpty(displayName),
                       "Both packageName and displayName must be provided.");
            // The single package entry is built once here, and every call to
            // GetAdditionalPackagesToDisplay returns this same sequence for any content.
            _packageInfo = new[] { new HardwareDriverPackageInfo(packageName, displayName) };
            _missingPackageMessage = missingSupportPackageMessage;
        }

        /// <inheritdoc />
        public IEnumerable<HardwareDriverPackageInfo> GetAdditionalPackagesToDisplay(ISystemModelContent content)
        {
            return _packageInfo;
        }

        /// <inheritdoc />
        public bool OverrideMessageForMissingSupportPackage(ISystemModelContent content, out string message)
        {
            // The message is passed back whether or not it is used. A null or empty message, which
            // is the case with the two-argument constructor, returns false, so the default message
            // is kept.
            message = _missingPackageMessage;
            return !string.IsNullOrEmpty(message);
        }
    }
}
