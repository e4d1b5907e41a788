using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// A <see cref="ConversionPackage"/> which contains everything to convert a project.
    /// </summary>
    internal class ClassicProjectConversionPackage : NewProjectConversionPackage
    {
        private ConversionEntry _projectConversionEntry;

        /// <inheritdoc/>
        public override bool CanConvert
        {
            get { return true; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassicProjectConversionPackage"/> class.
        /// </summary>
        internal ClassicProjectConversionPackage(
            LVPath projectPath,
            ICompositionHost host,
            string convertedProjectName,
            ConversionManager conversionManager,
            TopLevelConversionItem topLevelConversionItem,
            ProjectConversionSharedData projectConversionSharedData,
            IEnumerable<ResourceMapping> resourceMappings,
            IEnumerable<ProjectTarget> projectTargets,
            IEnumerable<string> requiredPackageReferences)
            : base(projectPath, convertedProjectName, host, conversionManager, topLevelConversionItem, projectTargets, requiredPackageReferences)
        {
            // Without shared data, no project entry is created and nothing is moved to the error
            // phase here.
            if (projectConversionSharedData != null)
            {
                ProjectConverter originalProjectConverter = null;
                var projectFile = projectConversionSharedData.ProjectFile;
                if (projectFile != null)
                {
                    // This is required to ensure cross-project analysis works. The conversion entry will be returned
                    // by the rest of the conversion. A different (initial) conversion entry is stored in the projectConversionSharedData.
                    var conversionEntryManager = Host.GetSharedExportedValue<ConversionEntryManager>();
                    // A fresh entry is registered for this package so other projects' analysis
                    // resolves to it rather than the initial one.
                    conversionEntryManager.GetOrAddEntryForPackage(projectFile, this, projectFile.FileType, null, out _projectConversionEntry);
                    // Only a loaded project file gets a converter; a failed load falls through to
                    // the error phase.
                    if (projectFile.LoadResult == LoadResult.Success)
                    {
                        originalProjectConverter = (ProjectConverter)_projectConversionEntry.Converter;
                        originalProjectConverter.InitializeSharedData(this, projectConversionSharedData, resourceMappings);
                    }
                }

                // Reached when the project file is missing or failed to load.
                if (originalProjectConverter == null)
                {
                    MoveToErrorPhase();
                }
            }
        }

        /// <inheritdoc/>
        protected override async Task CreateProjectTargetsAsync()
        {
            // Run the conversion on the projectConversionEntry. This will cause its dependent entries, which includes all helper LLBs, to run.
            // Converter of entry is ProjectConverter, converter will handle convert its targets and children
            await ConversionManager.ConvertEntryAsync(_projectConversionEntry);

            // Calling finish before the other conversion entries have been serialized. This is safe since the
            // finishing of conversion entries doesn't do any model level work that the rest of the conversion
            // isn't already doing.
            await ConversionManager.FinishEntryAsync(_projectConversionEntry);
        }
    }
}
