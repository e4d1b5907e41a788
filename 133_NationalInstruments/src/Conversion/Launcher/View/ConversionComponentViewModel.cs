/*
 * Exposes the conversion wizard as a launcher page entry with a resource-backed title and
 * description and a weight of 0.9. Opening its overlay first sets license storage from the host,
 * then builds in-product conversion settings that are not persisted. It then starts the wizard
 * with no preselected input paths.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Launcher.View
{
    /// <summary>
    /// View Model that involves convert labview VIs to NI graphical programming tools using converter
    /// </summary>
    [Export("ProvidesLauncherTemplateContent", typeof(ILauncherLeafViewModel))]
    [PartMetadata("ExportIdentifier", "{47C2972E-D1AD-445C-B168-CB61FFA094A7}")]
    public class ConversionComponentViewModel : BaseLauncherLeafViewModel, ILauncherPageComponentViewModel
    {
        /// <summary>
        /// Passes null as the first base argument and keeps only the host, which
        /// OnOverlayControlOpened later uses through Host.
        /// </summary>
        [ImportingConstructor]
        public ConversionComponentViewModel(ICompositionHost host)
            : base(null, host)
        {
        }

        /// <summary>
        /// Title
        /// </summary>
        public override string Title
        {
            get { return Classic.ConversionWizard.Resources.ConversionWizardResources.ConversionLauncherTitle; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public override string Description
        {
            get { return Classic.ConversionWizard.Resources.ConversionWizardResources.ConversionLauncherDescription; }
        }

        public override double Weight => 0.9;

        /// <summary>
        /// attempts to trigger the conversion wizard when the Conversion Launcher is clicked.
        /// </summary>
        public override bool OnOverlayControlOpened()
        {
            // License storage is configured before any settings are loaded or the wizard is
            // invoked.
            Classic.ConversionWizard.ConversionApplication.UseEditorApplicationLicenseStorage(Host);

            var settings = new ConversionUISettings();
            // Marked DoNotPersist, so the in-product flag applies to this launch without being
            // stored. It is set before LoadSettings is called.
            settings.SetInProductConversion(true, SettingsLifetime.DoNotPersist);
            settings.LoadSettings();

            // Both path lists are empty, so the wizard opens without preselected files, and the
            // feature set is built from the current code readiness level. The method then returns
            // true.
            ConversionWizardHelpers.InvokeWizard(null, ConversionFeatureSetProviderExtensions.CreateFeatureSetProvider(CodeReadinessSupport.ReadinessLevel), settings, Enumerable.Empty<LVPath>(), Enumerable.Empty<LVPath>());
            return true;
        }
    }
}
