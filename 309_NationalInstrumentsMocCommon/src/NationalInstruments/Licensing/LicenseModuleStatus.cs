using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Shell;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Represents the module status of a feature (i.e. whether its installed and/or licensed).
    /// </summary>
    public abstract class LicenseModuleStatus
    {
        /// <summary>
        /// Gets the feature name.
        /// </summary>
        protected abstract string LicenseName { get; }

        /// <summary>
        /// Gets the module name to be used in the platform license system (e.g. LabVIEW_Adv_Vision)
        /// </summary>
        protected abstract string ModuleName { get; }

        /// <summary>
        /// Both checks are computed at most once per instance; later changes to the install marker
        /// or license state are not seen by this object.
        /// </summary>
        private readonly Lazy<bool> _isInstalled;
        private readonly Lazy<bool> _isLicensed;

        /// <summary>
        /// Lets derived types inside this assembly skip the marker-file check so that IsInstalled
        /// reports true.
        /// </summary>
        private protected virtual bool ShouldIgnoreModuleInstallationChecking => false;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseModuleStatus"/> class.
        /// </summary>
        protected LicenseModuleStatus()
        {
            // Deferred so that Host, set by import after construction, is available by the time
            // GetIsLicensed first runs.
            _isInstalled = new Lazy<bool>(GetIsInstalled);
            _isLicensed = new Lazy<bool>(GetIsLicensed);
        }

        /// <summary>
        /// Gets whether or not the feature(s) is installed.
        /// </summary>
        public virtual bool IsInstalled => _isInstalled.Value;

        /// <summary>
        /// Gets whether or not the feature(s) is licensed.
        /// </summary>
        public virtual bool IsLicensed => _isLicensed.Value;

        /// <summary>
        /// Gets whether or not the feature(s) is both installed and licensed.
        /// </summary>
        public bool IsInstalledAndLicensed => IsInstalled && IsLicensed;

        /// <summary>
        /// The composition host, used for reverse lookups
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the file path to the file that indicates that a module is installed.
        /// </summary>
        internal string ModuleInstallationFilePath
            => LongPath.Combine(AssemblyExtensions.GetAssemblyDirectory(typeof(LicenseModuleStatus).Assembly), "Modules", ModuleName + "_installed.txt");

        /// <summary>
        /// Requires Host to be imported before IsLicensed is first read; otherwise Host is null
        /// here.
        /// </summary>
        private bool GetIsLicensed()
        {
            var features = Host.GetSharedExportedValue<IApplicationFeatureSet>();

            // LicenseName is passed as both of the first two arguments, with an empty third.
            var featureInfo = new FeatureInfo(LicenseName, LicenseName, string.Empty);

            // Storage is reached only through the concrete ApplicationFeatureSet; any other
            // implementation, or null storage, takes the early return.
            if ((features as ApplicationFeatureSet)?.LicenseActivationStorage is null)
            {
                // With no license storage every feature counts as licensed rather than blocking
                // use.
                return true; // License manager not installed.
            }

            return features.IsFeatureActivated(featureInfo);
        }

        /// <summary>
        /// Installation is shown only by a marker file named from ModuleName in the Modules folder
        /// beside this assembly.
        /// </summary>
        private bool GetIsInstalled()
        {
            if (ShouldIgnoreModuleInstallationChecking)
            {
                return true;
            }

            // For example, ModuleName "X" checks Modules\X_installed.txt; renaming a module
            // changes the file looked for.
            return LongPathFile.Exists(ModuleInstallationFilePath);
        }
    }
}
