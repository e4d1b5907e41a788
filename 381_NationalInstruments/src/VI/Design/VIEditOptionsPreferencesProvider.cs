/*
 * Exports the VI edit options page to the shell's preferences, with a fixed export identifier and
 * a weight of 0.1. CreatePage builds a VIEditOptionsControl through the composition host and then
 * hands it that host, so the automatic error handling box shows the host's current default.
 * FeatureToggles lists nine toggles, each with a category, a display text and a key string.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Edit Options preference provider for the VI domain.
    /// </summary>
    [Shell.ExportUserPreferences(Weight = 0.1, HasIncompleteFeatureToggles = true)]
    [PartMetadata("ExportIdentifier", VIEditOptionsPreferencesProvider.ExportIdentifierKey)]
    public class VIEditOptionsPreferencesProvider : UserPreferencesProvider
    {
        /// <summary>
        /// Key used for the export identifier.  This should not be changed, as the key will be serialized.
        /// </summary>
        public const string ExportIdentifierKey = "{BDBED0F6-4F5F-48B6-AFD4-816CF3E42B37}";
        /// <summary>
        /// The name of the preference page.
        /// </summary>
        public override string PreferencesPageName => LocalizedStrings.VIEditOptionsControl_DisplayName;

        /// <summary>
        /// The dialog content of the preference page.
        /// </summary>
        /// <returns>The preference page contents</returns>
        public override IUserPreferencesPage CreatePage()
        {
            // The control's constructor takes no host, so the host is passed in on the next line.
            var retVal = Host.CreateInstance<VIEditOptionsControl>();
            // This call is required before the page is shown, or the error-handling box keeps its
            // initial state and that state is committed.
            retVal.InitializeAutomaticErrorHandlingControl(Host);

            return retVal;
        }

        /// <summary>
        /// Feature toggles.
        /// </summary>
        public override IEnumerable<FeatureToggleItem> FeatureToggles
        {
            // As an iterator, each enumeration builds new FeatureToggleItem instances rather than
            // reusing earlier ones.
            get
            {
                // The arguments are the category, the text shown to the user and the key of the
                // toggle.
                yield return new FeatureToggleItem("Placeholder Node", "Enable Placeholder Node Passthrough", "EnablePlaceholderNodePassthrough");
                yield return new FeatureToggleItem("Type Definitions", "Sanity check typedef signature dependencies", "NationalInstruments.Dfir.Transforms.SanityCheckTypeDefinitionDependenciesTransform.Feature");
                yield return new FeatureToggleItem("IONameConstants/Controls", "Enable resource registration and dynamic open", "NationalInstruments.VI.SourceModel.RcxStreamParser.IONameConstantResourceRegistrationFeature");
                yield return new FeatureToggleItem("Front Panel with Guidelines", "Enable FrontPanel Resize with Guidelines", "NationalInstruments.VI.SourceModel.GuidelinePanelModel.FrontPanelResizeWithGuidelinesFeature");
                yield return new FeatureToggleItem("User Defined Refnums", "Persist only the qualified name of udr types.", "NationalInstruments.VI.SourceModel.UdrCustomTypeSerializer.PersistOnlyQualifiedName");
                // Four toggles share the "Compiler" category, so they appear together under one
                // heading.
                yield return new FeatureToggleItem("Compiler", "Enable Sledgehammer", "NationalInstruments.CommonModel.CompilerSledgehammer.Enable");
                yield return new FeatureToggleItem("Compiler", "Enable flexible scheduling of reflection work", "NationalInstruments.Compiler.FeatureToggles.EnableFlexibleReflectionScheduling");
                yield return new FeatureToggleItem("Compiler", "Enable non-transacted reflections on background threads", "NationalInstruments.Compiler.FeatureToggles.EnableNonTransactedReflectionsOnBackgroundThread");
                yield return new FeatureToggleItem("Compiler", "Enable transacted reflections on background threads", "NationalInstruments.Compiler.FeatureToggles.EnableTransactedReflectionsOnBackgroundThread");
            }
        }
    }
}
