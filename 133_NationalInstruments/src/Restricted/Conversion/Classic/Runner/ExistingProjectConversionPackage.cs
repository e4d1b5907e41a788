using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.ConversionReport;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;
using NationalInstruments.Restricted.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.Conversion.ConversionReport;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Converts into a project the user already has instead of creating one; it expects exactly one
    /// project target holding exactly one conversion entry.
    /// </summary>
    internal class ExistingProjectConversionPackage : ConversionPackage
    {
        private readonly Project _project;
        private ICompletedTransaction _projectTransaction;

        /// <summary>
        /// Single throws unless there is exactly one project target.
        /// </summary>
        private ProjectTarget ProjectTarget => ProjectTargets.Single();

        public override bool CanConvert => true;

        public override bool IsStandaloneFileConversion => true;

        public ExistingProjectConversionPackage(
            Project project,
            ICompositionHost host,
            ConversionManager conversionManager,
            TopLevelConversionItem topLevelConversionItem,
            IEnumerable<ProjectTarget> projectTargets,
            IEnumerable<string> requiredPackageReferences)
            : base(null, LongPath.GetFileNameWithoutExtension(project.ProjectFileName), host, conversionManager, topLevelConversionItem, projectTargets, requiredPackageReferences)
        {
            _project = project;
        }

        protected override Task<Project> CreateProjectInternalAsync()
        {
            return Task.FromResult(_project);
        }

        protected override Task CreateProjectTargetsAsync()
        {
            // Falls back to the active target when the project has no development system target.
            ProjectTarget.Scope = DevSystemUtilities.FindDevSystemTarget(Project) ?? Project.ActiveTarget;

            return AsyncHelpers.CompletedTask;
        }

        protected override Task SaveAllInternalAsync()
        {
            // For the ExistingProject conversion package, the destination project is already written to disk
            return Task.CompletedTask;
        }

        /// <summary>
        /// Package references are added before the transaction, so an abort removes them separately
        /// from the rollback.
        /// </summary>
        public override async Task AddReferencesToProjectAsync()
        {
            await CreateProjectTargetsAsync();
            await AddPackageReferencesAsync();

            LogPackagesAdded();

            var currentProjectConversionReport = Host.GetSharedExportedValue<CurrentProjectConversionReport>();

            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(_project.TransactionManager, "Add VI to project"))
            {
                // A report item is added only when the project lacks one, so repeated conversions
                // into the same project share it.
                if (_project.FindConversionReportEnvoy() == null)
                {
                    AddReportToProject();
                }
                
                AddVIToProject();

                currentProjectConversionReport.InitializeWithProject(Project);
                transaction.AddTag(new BasicTag(TransactionTagNames.SelectProjectItemOnlyTag));
                // The committed transaction is kept so HandleAbort can roll the project back
                // through it.
                _projectTransaction = transaction.Commit();
            }

            // Register report storage after creation of the project. For packaging purposes the report storage
            // must be specified before the project is created though it is only registered with the jsonp writer
            // after that creation.
            if (currentProjectConversionReport.ReportStorage != null)
            {
                Host.GetSharedExportedValue<JsonpOutputWriter>()
                    .RegisterProjectReportStorage(this, currentProjectConversionReport.ReportStorage);
            }
        }

        private void LogPackagesAdded()
        {
            foreach (var packageReference in PackageReferencesAddedToProject)
            {
                ErrorLog.LogMessage(ConversionMessageFactory.PackageReferenceAdded(packageReference));
            }
        }

        private void AddVIToProject()
        {
            // Single and First throw if there is not exactly one entry or no standalone converter.
            var conversionEntry = ProjectTarget.ConversionEntries.Single();
            var standaloneFileConverter = conversionEntry.QueryService<IStandaloneFileConverter>().First();
            standaloneFileConverter.CreateFileReference(ProjectTarget.Scope);
        }

        protected override void HandleAbort()
        {
            // The destination project is already written to disk and is the users responsibility to delete, so
            //  there is nothing to delete here. So just remove our partially converted VI reference and save if
            //  there actually have been changes to the destination project.
            if (_projectTransaction != null)
            {
                // Undoes the committed additions; if the abort happens before the commit there is
                // nothing to roll back.
                _project.TransactionManager.RollbackThroughTransaction(_projectTransaction);

                // We don't want to have any state saved from our rollbacks.
                _project.TransactionManager.ClearRedoStack();
            }

            // Runs whether or not the transaction was committed, because references are added
            // before it.
            RemoveAddedPackageReferences();
        }

        private void RemoveAddedPackageReferences()
        {
            foreach (string addedPackageReference in PackageReferencesAddedToProject)
            {
                _project.RemovePackageReferenceFromProject(addedPackageReference);
            }
        }

        internal override CompatibilityVICache CompatibilityVICache
        {
            // Taken from a shared export so every package in the conversion sees the same cache.
            get { return Host.GetSharedExportedValue<ExistingProjectCompatibilityVICacheContainer>().Cache; }
        }
    }

    /// <summary>
    /// This class is a stateful VI cache proxy.  It is needed to cache VIs across all conversion packages used in conversion.
    /// </summary>
    [Export(typeof(ExistingProjectCompatibilityVICacheContainer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ExistingProjectCompatibilityVICacheContainer
    {
        /// <summary>
        /// Holds one cache instance for the container's lifetime.
        /// </summary>
        public CompatibilityVICache Cache { get; } = new CompatibilityVICache();
    }
}
