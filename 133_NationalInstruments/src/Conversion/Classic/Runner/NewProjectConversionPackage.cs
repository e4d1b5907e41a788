/*
 * Creates a brand-new project for a conversion package, sets its storage path when the path is
 * short enough, and fills it in a fixed order. First come targets, then package references, then
 * file references for the converted entries, and last the report, which goes in its own
 * transaction. Saving generates the mappings before the project itself is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Persistence;
using ClassicConversionHelpers = NationalInstruments.Conversion.Classic.Converters.ClassicConversionHelpers;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Abstract base class for a <see cref="ConversionPackage"/> that creates a new project.
    /// </summary>
    abstract class NewProjectConversionPackage : ConversionPackage
    {
        /// <summary>
        /// Each package instance gets its own cache, created with the object.
        /// </summary>
        internal override CompatibilityVICache CompatibilityVICache { get; } = new CompatibilityVICache();

        protected NewProjectConversionPackage(LVPath projectPath, string projectName, ICompositionHost host, ConversionManager conversionManager, TopLevelConversionItem topLevelConversionItem, IEnumerable<ProjectTarget> projectTargets, IEnumerable<string> requiredPackageReferences) : base(projectPath, projectName, host, conversionManager, topLevelConversionItem, projectTargets, requiredPackageReferences)
        {
        }

        protected override async Task<Project> CreateProjectInternalAsync()
        {
            var project = await ClassicConversionHelpers.CreateProjectAsync(Host, NextGenFileName);

            UserSettingsSerializer.DisableCachingFileStreams(project);

            // The storage path is set only when it is shorter than LVPathHelper.MaxPathLength;
            // otherwise the project keeps the storage path that CreateProjectAsync produced.
            if (LVPathHelper.Length(NextGenProjectPath) < LVPathHelper.MaxPathLength)
            {
                UpdateProjectStoragePath(project, NextGenProjectPath);
            }
            return project;
        }

        private void UpdateProjectStoragePath(Project project, LVPath storagePath)
        {
            // Relative paths are rejected with an ArgumentException before any transaction is
            // opened.
            if (!LVPathHelper.IsPathRooted(storagePath))
            {
                throw new ArgumentException("storage Path must be rooted");
            }
            // The storage path is written inside a transaction tagged with the Conversion purpose.
            project.TransactionManager.Transact("Set storage path", TransactionPurpose.Conversion, () =>
            {
                project.StoragePath = LVPathHelper.LVPathToString(storagePath);
            });
        }

        public override async Task AddReferencesToProjectAsync()
        {
            //These two steps must be performed first because they create any envoys needed
            await CreateProjectTargetsAsync();
            //Add packages before file references because file references may need members contributed
            //by packages.
            await AddPackageReferencesAsync();

            await CreateFileReferencesUnderTargetsAsync();

            // The report is added in a separate conversion transaction, and Commit is reached only
            // if AddReportToProject returns without throwing.
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(Project.ActiveTargetEnvoy.TransactionManager, "Add Report to project " + ToString(), TransactionPurpose.Conversion))
            {
                AddReportToProject();

                transaction.Commit();
            }
        }

        private async Task CreateFileReferencesUnderTargetsAsync()
        {
            foreach (var target in ProjectTargets.Where(t => !t.Aborted))
            {
                // Only entries without a parent are taken as roots. Any descendant of an aborted
                // root is therefore left out too, because that root is filtered away here.
                var topLevelConversionEntries = target.ConversionEntries.Where(entry => !entry.Aborted && entry.Parent == null);

                // Each root is expanded depth-first to include itself and its descendants. Aborted
                // entries and entries that cannot be added to the project are then dropped.
                var convertibleConversionEntries = topLevelConversionEntries.SelectMany(e => e.GetSelfAndDescendantsDepthFirst()).Where(entry => !entry.Aborted && entry.CanBeAddedToProject);

                foreach (var entry in convertibleConversionEntries)
                {
                    var itemManager = entry.QueryService<IConvertedProjectItemManager>().FirstOrDefault();

                    // Entries that do not offer an IConvertedProjectItemManager service get no
                    // file reference.
                    if (itemManager != null)
                    {
                        // The file reference is created under the target's scope before its linked
                        // envoys are loaded. Entries are processed one at a time, in depth-first
                        // order.
                        await itemManager.CreateFileReferenceAsync(target.Scope);
                        await itemManager.LoadLinkedEnvoysAsync();
                    }
                }
            }
        }

        protected override async Task SaveAllInternalAsync()
        {
            // Mappings are generated before the project is saved, so the save runs after they
            // exist.
            await GenerateMappingsAsync();
            await Project.SaveAsync();
        }

    }
}
