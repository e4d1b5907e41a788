using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.UsageDataLogging;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Performs logger initialization through MEF imports.
    /// </summary>
    public class UsageDataLoggingInitializer
    {
        /// <summary>The usage logger, which is typically a CEIP logger.</summary>
        [Import(AllowDefault = true)]
        public IUsageDataLogging UsageLogger { get; set; }
        /// <summary>The license compliance logger, which is typically a CEIP logger.</summary>
        [Import(AllowDefault = true)]
        public ILicenseCompliance LicenseCompliance { get; set; }
        /// <summary>The feedback uploader, which can display a user feedback form based on events in the application.</summary>
        [Import(AllowDefault = true)]
        public IFeedbackUploader FeedbackUploader { get; set; }
        /// <summary>Current application feature set.</summary>
        [Import]
        public IApplicationFeatureSet FeatureSet { get; set; }

        /// <summary>
        /// Process-wide flag, so the licensed feature names are logged at most once no matter how
        /// many windows run initialization.
        /// </summary>
        private static bool _activatedFeatureNamesAreLogged = false;

        /// <summary>
        /// Initializes the loggers found in the host's export repository.
        /// </summary>
        /// <param name="host">Host that exposes the export collection that has the loggers to be initialized.</param>
        public static IUsageDataLogging Initialize(ICompositionHost host)
        {
            // CreateInstance satisfies the imports. FeatureSet has no AllowDefault, so it must be
            // exported, while the three loggers may stay null.
            var initializer = host.CreateInstance<UsageDataLoggingInitializer>();
            initializer.InitializeInternal();

            // This may be null when no IUsageDataLogging is exported.
            return initializer.UsageLogger;
        }

        /// <summary>
        /// Relative path of the native CEIP library.
        /// </summary>
        public const string NativeCeipLibraryPath = @"Resources\CEIP";

        /// <summary>
        /// A key for LogUsage that indicates the Context value contains the names of the licensed features activated for the application.
        /// Each dictionary in the enumerable also has a key for Name with a particular feature's name as the value.
        /// Licenses can determine the features in their enumerable by checking ApplicationFeatureSet.StaticLicenseActivationStorage.
        /// </summary>
        public const string LicensedFeaturesKey = "NG_LICENSED_FEATURE";

        /// <summary>
        /// Unique identifier used when logging the licensed features.
        /// </summary>
        public const string LicensedFeaturesUid = "]NVXJO]ZOSMOP[_aL";

        /// <summary>
        /// Cleans up initialization.
        /// </summary>
        public static void Cleanup()
        {
        }

        private void InitializeInternal()
        {
            // FeatureSet must implement IQueryService or the cast throws. The client is the first
            // one found or null, and each step below checks for null.
            var usageDataLoggingclient = ((IQueryService)this.FeatureSet).QueryService<IUsageDataLoggingClient>().FirstOrDefault();

            // The usage logger goes first so that logging has started before the license and
            // feedback helpers are set up.
            InitializeUsageLogger(usageDataLoggingclient);
            InitializeLicenseLogger(usageDataLoggingclient);
            InitializeFeedbackHelper(usageDataLoggingclient);
        }

        private void InitializeFeedbackHelper(IUsageDataLoggingClient usageDataLoggingclient)
        {
            // Feedback is wired only when an application identifier exists, the client supports
            // feedback and the uploader is installed. Only the concrete FeedbackUploader type is
            // initialized.
            if (this.FeatureSet.ApplicationNameIdentifier != null && usageDataLoggingclient != null 
                && usageDataLoggingclient.SupportsUserFeedback
                && this.FeedbackUploader != null && this.FeedbackUploader.IsInstalled)
            {
                (this.FeedbackUploader as FeedbackUploader)?.Initialize(this.FeatureSet.ApplicationNameIdentifier);
            }
        }

        private void InitializeUsageLogger(IUsageDataLoggingClient usageDataLoggingClient)
        {
            if (this.FeatureSet.ApplicationNameIdentifier != null && usageDataLoggingClient != null)
            {
                // The native logger starts itself only when it reports enabled. Other logger types
                // are started here only for the Custom mechanism.
                if (this.UsageLogger is NativeUsageDataLogging nativeUsageDataLogger)
                {
                    var applicationFeatureSet = this.FeatureSet as Shell.ApplicationFeatureSet;
                    nativeUsageDataLogger.Initialize(this.FeatureSet.ApplicationNameIdentifier, applicationFeatureSet?.ApplicationDisplayName,
                        applicationFeatureSet?.VersionString, null, null, usageDataLoggingClient.UsageDataLoggingMechanism);
                }
                else if (usageDataLoggingClient.UsageDataLoggingMechanism == UsageDataLoggingMechanism.Custom)
                {
                    this.UsageLogger?.StartDataLogging(this.FeatureSet.ApplicationNameIdentifier, string.Empty);
                }

                // This runs whether or not a logger was started above, but has effect only the
                // first time in the process.
                LogUsageActivatedFeatureNames();
            }
        }

        private void LogUsageActivatedFeatureNames()
        {
            if (_activatedFeatureNamesAreLogged)
            {
                return;
            }
            // The flag is set before logging, so an exception below does not lead to a retry.
            _activatedFeatureNamesAreLogged = true;

            // A feature set of another type, or missing storage, gives an empty sequence and
            // nothing is logged.
            var activatedFeatureNames = (this.FeatureSet as Shell.ApplicationFeatureSet)
                                        ?.LicenseActivationStorage
                                        ?.ActivatedFeatureNames 
                                        ?? Enumerable.Empty<string>();
            if (activatedFeatureNames.Any())
            {
                // Each feature becomes its own dictionary with one "Name" entry, so two activated
                // features give two dictionaries.
                IEnumerable<Dictionary<string,string>> dictionaryList = activatedFeatureNames.Select((x) =>
                {
                    var dict = new Dictionary<string, string>();
                    dict.Add("Name", x);
                    return dict;
                });
                CoreEventSource.Log.LogUsage(LicensedFeaturesKey, dictionaryList, LicensedFeaturesUid);
            }
        }

        private void InitializeLicenseLogger(IUsageDataLoggingClient usageDataLoggingclient)
        {
            // Unlike the other steps, this does not require an application name identifier. Only
            // NativeLicenseCompliance is initialized.
            if (usageDataLoggingclient != null && 
                usageDataLoggingclient.SupportsLicenseCompliance &&
                this.LicenseCompliance != null && this.LicenseCompliance.IsInstalled)
            {
                var applicationFeatureSet = this.FeatureSet as Shell.ApplicationFeatureSet;
                (this.LicenseCompliance as NativeLicenseCompliance)?.Initialize(applicationFeatureSet?.LicenseActivationStorage,
                    usageDataLoggingclient.LicenseComplianceClientName, applicationFeatureSet?.VersionString);
            }
        }

        /// <summary>
        /// Notifies the usage logger that the DocumentEditSite is being closed.
        /// </summary>
        /// <param name="editSite">The DocumentEditSite being closed.</param>
        public void CleanUpInitializer(DocumentEditSite editSite)
        {
        }
    }
}
