/*
 * Extends the LabVIEW family feature set with application-level pieces. These include a theme
 * resource dictionary built once in InitializeApplication and returned by GetApplicationResources,
 * a fixed application icon and project save format, and a development-system target created for
 * each new project. Scope and envoy selection are handed to shared helpers. A static helper turns
 * a load failure caused only by missing feature-set namespaces into a load error that lists those
 * feature sets. InitializeApplication must run before GetApplicationResources, which otherwise
 * returns null.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.Resources;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.LabVIEW.Application
{
    /// <summary>
    /// Defines a LabVIEW application FeatureSet, hosted by the Shell, that uses a LabVIEW theme.
    /// </summary>
    public class ThemedLabVIEWApplicationFeatureSet : LabVIEWFamilyApplicationFeatureSet
    {
        /// <summary>
        /// Null until InitializeApplication runs. Afterwards it holds the theme dictionary with the
        /// skin dictionaries merged into it.
        /// </summary>
        private ResourceDictionary _appResources = null!;

        /// <summary>
        /// Shows a load error that lists the missing feature sets when a file could not be loaded because
        /// features are missing.
        /// </summary>
        /// <returns>True if the error was shown; otherwise false.</returns>
        protected static bool DisplayLoadErrorWithKnowledgeBaseForMissingFeature(ICompositionHost host,
            Exception exception, string fileName, bool isFileLoadError)
        {
            var featureSetException = exception as IncompatibleSourceModelFeatureSetException;
            if (featureSetException == null)
            {
                return false;
            }

            // Only the case of purely missing namespaces is handled here. Any incompatible
            // namespace, or an empty missing list, returns false and leaves the error to other
            // handlers.
            if (featureSetException.IncompatibleNamespaces.Any() || !featureSetException.MissingNamespaces.Any())
            {
                return false;
            }

            CoreEventSource.Log.RecordUsageCount("NXG_Load_Failure");
            IEnumerable<IParsableNamespaceSchema> missingNamespaces = featureSetException.MissingNamespaces;
            string message = LocalizedStrings.Error_MissingFeatures + LocalizedStrings.MissingFeature_KB_Text;
            // The seed is a newline and each name adds another newline before itself, after empty
            // names are dropped and duplicates removed. Names "A" and "B" give newline, newline,
            // "A", newline, "B". Two more newlines are appended when the result is placed in the
            // argument array.
            string missingFeatureSets = missingNamespaces
                .Select(schema => schema.FeatureSetName)
                .Where(name => !string.IsNullOrEmpty(name))
                .Distinct()
                .Aggregate(Environment.NewLine,
                    (current, featureSetName) => current + Environment.NewLine + featureSetName);
            DocumentExtensions.ShowLoadErrorHelper(null, exception, false, message,
                new object[] { fileName, missingFeatureSets + Environment.NewLine + Environment.NewLine });
            return true;
        }

        protected ThemedLabVIEWApplicationFeatureSet(Guid resourcesId, StartupInfo startupInfo)
            : base(resourcesId, startupInfo)
        {
        }

        protected ThemedLabVIEWApplicationFeatureSet(StartupInfo startupInfo) : base(startupInfo)
        {
        }

        /// <summary>
        /// Returns the part of the input after its last dot.
        /// </summary>
        protected string DotSplit(string input)
        {
            try
            {
                // Returns the text after the last dot, so "a.b.c" gives "c". Input without a dot
                // comes back whole, and a trailing dot gives an empty string.
                return input.Split('.').LastOrDefault();
            }
            catch (ArgumentOutOfRangeException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the name of the theme whose resources are used by the application.
        /// </summary>
        protected virtual string? ThemeName
        {
            // Subclasses override this to choose a theme. The base value null is what
            // InitializeApplication passes to Theme.GetThemeResources.
            get { return null; }
        }

        /// <inheritdoc />
        public override bool ShouldRegisterDocumentTypes
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override PlatformImage ApplicationIcon
        {
            get
            {
                Uri iconUri;
                if (Uri.TryCreate("pack://application:,,,/NationalInstruments.LabVIEW.Core;component/Resources/LVNXG.ico",
                    UriKind.RelativeOrAbsolute, out iconUri))
                {
                    return (PlatformImage)(ImageSource)new BitmapImage(iconUri);
                }
                return (PlatformImage)(ImageSource)null!;
            }
        }

        /// <inheritdoc />
        public override void InitializeApplication(PlatformApplication app)
        {
            base.InitializeApplication(app);
            // Base initialization runs first. The theme dictionary is then fetched and changed in
            // place by merging the skins into it.
            _appResources = Theme.GetThemeResources(ThemeName);
            foreach (var skinUri in new[]
            {
                "pack://application:,,,/NationalInstruments.Controls.SkinProviders.Numerics;component/SystemSkins/NumericTextBoxInt32.System.WPF.xaml",
                "pack://application:,,,/NationalInstruments.Controls.SkinProviders.Numerics;component/SystemSkins/NumericTextBoxUInt32.System.WPF.xaml",
                "pack://application:,,,/NationalInstruments.Controls.SkinProviders.Numerics;component/SystemSkins/NumericTextBoxUInt64.System.WPF.xaml",
                "pack://application:,,,/NationalInstruments.Controls.SkinProviders.Numerics;component/SystemSkins/NumericTextBoxDouble.System.WPF.xaml",
                "pack://application:,,,/NationalInstruments.Controls.SkinProviders.LabVIEW;component/SystemSkins/LVSelector.System.WPF.xaml",
                "pack://application:,,,/NationalInstruments.Controls.SkinProviders.Graphs;component/IDESkins/Graph.IDE.WPF.xaml",
                "pack://application:,,,/NationalInstruments.Controls.SkinProviders.Graphs;component/IDESkins/PolarGraph.IDE.WPF.xaml"
            })
            {
                // Each skin URI becomes its own merged dictionary, loaded from its Source, in
                // array order.
                _appResources.MergedDictionaries.Add(new ResourceDictionary
                {
                    Source = new Uri(skinUri, UriKind.RelativeOrAbsolute)
                });
            }
            // Added last, so under WPF lookup rules its keys take precedence over those of the
            // skin dictionaries merged before it.
            _appResources.MergedDictionaries.Add(new DefaultLauncherControls());
        }

        /// <inheritdoc />
        public override ResourceDictionary GetApplicationResources()
        {
            return _appResources;
        }

        /// <inheritdoc />
        public override ProjectSaveFormat GetProjectSaveFormats(IStorageTypeInfo storageTypeInfo)
        {
            // The storage type is not consulted, so every storage type gets the project format.
            return ProjectSaveFormat.Project;
        }

        /// <inheritdoc />
        public override void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            base.InitializeNewProject(project, projectCreateInfo);
            // The dev system is created after base setup of the new project. Because
            // CreateDevSystem is virtual, subclasses can replace how it is made.
            CreateDevSystem(project);
        }

        /// <summary>
        /// Creates the development system target in the given project.
        /// </summary>
        protected virtual ITargetScopeService CreateDevSystem(Project project)
        {
            return DevSystemUtilities.CreateDevSystem(project);
        }

        /// <inheritdoc />
        public override ITargetScopeService SelectScopeForItems(Project project,
            IEnumerable<ModelDefinitionTypePair> modelDefinitionTypes, out bool isSupported)
        {
            return SelectScopeForItemsWithPromptHelper(Host, project, modelDefinitionTypes, out isSupported);
        }

        /// <inheritdoc />
        public override IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy)
        {
            return SelectEnvoysForEditHelper(envoy);
        }
    }
}
