using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Primary class for converting <see cref="ProjectFile"/>s from LabVIEW.
    /// </summary>
    public class ProjectConverter : ClassicFileConverter
    {
        /// <summary>
        /// Set by InitializeSharedData, which must run before ConvertInternalAsync.
        /// </summary>
        private ProjectConvertedFileContext _projectConvertedFileContext;
        private FunctionMemo<ItemNode, IProjectItemConverter> _itemConverters;
        private SystemDiagramFile _systemDiagramFile;
        private ProjectFile ProjectFile => ClassicFile as ProjectFile;
        /// <summary>
        /// Item types already reported as lacking a converter, so each type is logged only once.
        /// </summary>
        private readonly HashSet<string> _missingConverters = new HashSet<string>();
        private readonly List<ProjectTarget> _projectTargets = new List<ProjectTarget>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectConverter"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="conversionEntry">The conversion entry.</param>
        internal ProjectConverter(ICompositionHost host, ConversionEntry conversionEntry)
            : base(host, conversionEntry)
        {
        }

        /// <summary>
        /// Performs the initialize internal operation.
        /// </summary>
        /// <param name="conversionPackage">
        /// The conversion package.
        /// </param>
        /// <param name="sharedData">
        /// The shared data.
        /// </param>
        /// <param name="resourceMappings">
        /// The mapping between current gen resource names and next gen resource names.
        /// </param>
        internal void InitializeSharedData(ConversionPackage conversionPackage, ProjectConversionSharedData sharedData, IEnumerable<ResourceMapping> resourceMappings)
        {
            _projectConvertedFileContext = new ProjectConvertedFileContext(this, resourceMappings);
            ProjectConversionContext = new ProjectConversionContext(Host, ProjectFile, ConversionEntry, this, _projectConvertedFileContext);
            _systemDiagramFile = sharedData.SystemDiagramFile;
            _itemConverters = sharedData.ItemConverters;
            _projectTargets.AddRange(conversionPackage.ProjectTargets);
        }

        /// <summary>
        /// Gets the conversion context of the project items.
        /// </summary>
        internal ProjectConversionContext ProjectConversionContext { get; private set; }

        internal IVIConversionBehavior[] GetFileConversionBehaviors(LVPath filePath, ITargetScopeService targetScope)
        {
            // A scope without a matching target gives an empty array rather than null.
            var target = _projectTargets.FirstOrDefault(t => t.Scope == targetScope);
            
            // One file can have several entries within a target, one for each conversion behavior.
            var fileConversionBehaviors = target?.ConversionEntries.Where(entry => entry.ClassicFileDiskPath == filePath).Select(entry => entry.ConversionBehavior).ToArray();

            return fileConversionBehaviors ?? new IVIConversionBehavior[0];
        }

        internal ProjectTarget FindProjectTarget(ITargetScopeService targetScope)
        {
            return _projectTargets.FirstOrDefault(target => target.Scope == targetScope);
        }
        
        internal ProjectTarget FindProjectTarget(ItemNode targetNode)
        {
            return _projectTargets.FirstOrDefault(target => target.ProjectNode == targetNode);
        }
        
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We want to catch all exceptions when visiting an item node.")]
        protected override Task ConvertInternalAsync()
        {
            var item = new ConvertedProjectItem(null);

            // The project must be set before any item converter runs, since target converters open
            // transactions on it.
            ProjectConversionContext.Project = ConversionEntry.PrimaryPackage.Project;

            // Visit project items
            foreach (var child in ProjectFile.RootNode.Items)
            {
                // We could get a SqlException, AccessViolationException, null reference exception, etc
                // because we operate on such a low-level data structure outside of MOCCE.
                try
                {
                    // A failure in one top-level item is logged and the loop moves on to the next
                    // sibling.
                    ConvertItem((ItemNode)child, item, ProjectConversionContext, true);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    ProjectConversionContext.ErrorLog.LogMessage(ConversionMessageFactory.ErrorConvertingProjectItem(child == null ? string.Empty : child.ItemName));
                }
            }

            // Set the conversion contexts on each entry now that we have converted the project items.
            foreach (var entry in ConversionEntry.PrimaryPackage.AllEntries)
            {
                // This runs only after the whole item tree has been visited, so entries see a
                // complete map of converted items.
                entry.ProjectConversionContext = ProjectConversionContext;
            }

            if (_systemDiagramFile != null)
            {
                var entry = ConversionEntry.PrimaryPackage.AllEntries.FirstOrDefault(e => e.ClassicFile == _systemDiagramFile);
                var converter = (SystemDiagramConverter)entry?.Converter;
                converter?.SetProjectConversionContext(ProjectConversionContext);
            }

            var conversionEntryManager = ProjectConversionContext.Host.GetSharedExportedValue<ConversionEntryManager>();
            // Only skipped files that no other project item brought into conversion are reported.
            var skippedFilesNotConverted = _projectConvertedFileContext.SkippedFileItemPaths.Where(path => conversionEntryManager.FindEntry(path) == null);

            foreach (var skippedFilePath in skippedFilesNotConverted)
            {
                ProjectConversionContext.ErrorLog.LogMessage(ConversionMessageFactory.FileUnderUnsupportedProjectItemNotConverted(skippedFilePath.ToString()));
            }
            
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Converts an item recursively.
        /// </summary>
        internal ConvertedProjectItem ConvertItem(ItemNode node, ConvertedProjectItem parent,
            ProjectConversionContext context, bool parentConvertedSuccessfully)
        {
            var convertSuccess = true;
            ConvertedProjectItem convertedProjectItem = null;
            // A null converter means no converter was exported for this item type.
            var converter = _itemConverters[node];

            if (converter != null)
            {
                if (parentConvertedSuccessfully)
                {
                    convertedProjectItem = converter.ConvertItem(node, parent, context);
                }
                else
                {
                    // Under a failed parent the item is not converted, but the converter may still
                    // record skipped files.
                    convertSuccess = false;
                    (converter as ProjectItemConverter)?.OnItemSkipped(node, context);
                }
            }
            else
            {
                convertSuccess = false;

                if (!_missingConverters.Contains(node.ItemType))
                {
                    // The item type is passed as both name and type because the report is for a
                    // whole type, not one item.
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ProjectItemNotSupported(node.ItemType, node.ItemType));
                    _missingConverters.Add(node.ItemType);
                }
            }

            if (convertedProjectItem == null)
            {
                convertSuccess = false;
                // A placeholder keeps the tree intact so children still have a parent and a lookup
                // entry.
                convertedProjectItem = new ConvertedProjectItem(parent);

                var target = FindProjectTarget(node);

                // No Project Item was converted, the project target could not have been applied.
                target?.Abort();
            }

            // Dictionary.Add throws if the same node is visited twice.
            context.AddConvertedProjectItem(node, convertedProjectItem);

            // Visit children
            if (node.ItemType != "Dependencies")
            {
                // Do not visit Dependencies since they do not get converted, but their parent does.
                foreach (var child in node.Items)
                {
                    // We could get a SqlException, AccessViolationException, null reference exception, etc
                    // because we operate on such a low-level data structure outside of MOCCE.
                    try
                    {
                        // The success of this item decides whether its children are converted or
                        // only skipped.
                        ConvertItem((ItemNode)child, convertedProjectItem, context, convertSuccess);
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorConvertingProjectItem(child == null ? string.Empty : child.ItemName));
                    }
                }
            }

            return convertedProjectItem;
        }
    }
}
