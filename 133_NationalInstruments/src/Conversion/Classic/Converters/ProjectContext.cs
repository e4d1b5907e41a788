using Microsoft.WindowsAPICodePack.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Helper extensions that would otherwise be on ProjectConverter
    /// but can't be on ProjectConverter because ProjectConverter is a base-level converter and doesn't know
    /// about things like native targets, VIs, etc.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Required to do complex conversions")]
    public static class ProjectConversionContextExtensions
    {
        /// <summary>
        /// Finds the native target of the project.
        /// </summary>
        /// <param name="project">The current project</param>
        /// <returns>The native target, if found.</returns>
        public static ITargetScopeService FindNativeTarget(this Project project)
        {
            // Every child scope is assumed to be an Envoy; any other type throws
            // InvalidCastException.
            return (ITargetScopeService)project.ChildScopes.FirstOrDefault(scope => ((Envoy)scope).BindingKeywords.Contains(NativeTargetDefinition.ModelDefinitionTypeKeyword));
        }

        /// <summary>
        /// Attempts to create a document reference for a given file with the given conversion behavior.
        /// </summary>
        /// <param name="context">The conversion context used for converting project items.</param>
        /// <param name="target">The target to convert the file for.</param>
        /// <param name="relativePath">Path relative to the project file of the document to create a reference for.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <returns>An envoy corresponding to the VI's 'instance' in the owning target</returns>
        /// <remarks>This method is visible to public in order to achieve a couple restricted converters</remarks>
        public static Envoy CreateDocumentReference(
                this ProjectConversionContext context,
                ITargetScopeService target,
                LVPath relativePath,
                ClassicFileType fileType)
        {
            LVPath resolvedFilePath;
            if (!context.ProjectFile.TryResolvePath(relativePath, out resolvedFilePath))
            {
                // Null is returned for an unresolvable path, a missing entry, a missing file, or
                // an aborted entry.
                return null;
            }

            var entry = context.Host.GetSharedExportedValue<ConversionEntryManager>().FindEntry(resolvedFilePath);

            if (entry == null || !entry.ClassicFileExists || entry.Aborted)
            {
                return null;
            }

            var fileName = LVPathHelper.GetFileName(entry.ClassicFileDiskPath);

            // Documents are keyed by file name only, so for two files with the same name in
            // different folders, the first one kept wins.
            if (!context.ProjectContext.ProjectDocuments.ContainsKey(fileName))
            {
                context.ProjectContext.ProjectDocuments.Add(fileName, entry);
            }

            // Null if the entry has no project item manager or no envoy for the target.
            return entry.QueryService<IConvertedProjectItemManager>().FirstOrDefault()?.FindEnvoy(target);
        }

        /// <summary>
        /// Converts a project item using <see cref="ConversionEntry"/>.
        /// </summary>
        /// <param name="item">Item to be converted.</param>
        /// <param name="parent">Parent project item.</param>
        /// <param name="context">Contextual data for conversion.</param>
        /// <returns>
        /// Created <see cref="ConvertedProjectItem"/> for the <paramref name="item"/>.
        /// </returns>
        public static ConvertedProjectItem ConvertProjectItemWithConversionEntries(this ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        {
            System.Diagnostics.Debug.Assert(item != null);
            System.Diagnostics.Debug.Assert(parent != null);
            System.Diagnostics.Debug.Assert(item.ItemType != "Target", "Project Items should not be 'Target's");

            var visitedItem = new ConvertedProjectItem(parent);

            // Uses the nearest target scope found walking up from the parent, so items below
            // several targets bind to the innermost one.
            var target = parent.SelfAndAncestors.SelectMany(c => c.QueryService<ITargetScopeService>()).FirstOrDefault();

            if (target != null)
            {
                LVPath filePath;

                if (!context.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out filePath))
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ProjectItemPathNotResolved(item.ItemName));
                    // A new orphan item is returned rather than visitedItem, so nothing partly
                    // attached leaks out.
                    return new ConvertedProjectItem(parent);
                }

                foreach (var conversionBehavior in context.ProjectConverter.GetFileConversionBehaviors(filePath, target))
                {
                    // We have to search differently now because conversion behavior is not 1-to-1, so we
                    // can't just search by file path as one package can overlap.
                    var entry = context.Host.GetSharedExportedValue<ConversionEntryManager>().FindEntry(filePath, conversionBehavior);

                    // Assumes FindEntry returns an entry for every behavior listed in the target;
                    // a null here throws.
                    if (!entry.Aborted)
                    {
                        var converter = entry.QueryService<IConvertedProjectItemManager>().FirstOrDefault();
                        if (converter != null)
                        {
                            visitedItem.AttachService(converter.FindEnvoy(target));
                        }
                    }
                }

                var movedTargetServices = parent.SelfAndAncestors.Where(x => x.QueryService<MovedTargetService>().FirstOrDefault() != null).ToList();

                // Moved target is based on GUID. It does hierarchical conversion, so we could have several moved targets specified all the way up the project tree. 
                // Use the innermost MovedTargetService
                if (movedTargetServices.Any())
                {
                    // Needs to call the first MovedTargetService, since it is already ordered based on project tree order
                    movedTargetServices[0].QueryService<MovedTargetService>().FirstOrDefault().ReportMovedTargetForFile(item, context);
                }
            }

            return visitedItem;
        }
    }

    /// <summary>
    /// This class encapsulates the conversion context of converting a single project item.
    /// </summary>
    public class ProjectConversionContext
    {
        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>Multiple parts in MEF are built from a host so that they can interoperate with each other.</value>
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets the error log.
        /// </summary>
        /// <value>The log that should be used when logging errors, warnings, and informative messages.</value>
        public IMessageLog ErrorLog { get; set; }

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        /// <value>The project that is being converted.</value>
        public Project Project { get; set; }

        /// <summary>
        /// Gets the project file.
        /// </summary>
        /// <value>The project file that is being converted.</value>
        public ProjectFile ProjectFile { get; }

        /// <summary>
        /// Gets the project converter.
        /// </summary>
        /// <value>The project converter.</value>
        public ProjectConverter ProjectConverter { get; }

        /// <summary>
        /// Gets the project file conversion entry.
        /// </summary>
        /// <value>The project file conversion entry.</value>
        public ConversionEntry ProjectFileConversionEntry { get; }

        /// <summary>
        /// Gets the project converted file context.
        /// </summary>
        /// <value>The project converted file context.</value>
        public ProjectConvertedFileContext ProjectContext { get; }

        /// <summary>
        /// Keyed by node reference; each node may be added once.
        /// </summary>
        private readonly Dictionary<ItemNode, ConvertedProjectItem> _convertedProjectItems = new Dictionary<ItemNode, ConvertedProjectItem>(); 

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectConversionContext"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="projectFile">The project file being converted.</param>
        /// <param name="projectFileConversionEntry">The project file conversion entry.</param>
        /// <param name="projectConverter">The project converter.</param>
        /// /// <param name="convertedFileContext">Context that can be shared across file converters.</param>
        public ProjectConversionContext(ICompositionHost host, ProjectFile projectFile, ConversionEntry projectFileConversionEntry, ProjectConverter projectConverter, ProjectConvertedFileContext convertedFileContext)
        {
            // Messages go to the log of the project file's own conversion entry.
            ErrorLog = projectFileConversionEntry.ErrorLog;
            Host = host;
            ProjectFile = projectFile;
            ProjectFileConversionEntry = projectFileConversionEntry;
            ProjectConverter = projectConverter;
            ProjectContext = convertedFileContext;
        }

        /// <summary>
        /// Performs the add converted project item internal operation.
        /// </summary>
        /// <param name="itemNode">
        /// The item node.
        /// </param>
        /// <param name="convertedProjectItem">
        /// The converted project item.
        /// </param>
        internal void AddConvertedProjectItem(ItemNode itemNode, ConvertedProjectItem convertedProjectItem)
        {
            _convertedProjectItems.Add(itemNode, convertedProjectItem);
        }

        /// <summary>
        /// Tries to find a converted project item given an item node in the XML
        /// </summary>
        /// <param name="itemNode">The item node.</param>
        /// <param name="convertedProjectItem">The converted project item.</param>
        /// <returns>Whether for not a corresponding converted project item was found.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification="This is the most elegant way provided with the constrains on calling back into this layer")]
        public bool TryGetConvertedProjectItem(ItemNode itemNode, out ConvertedProjectItem convertedProjectItem)
        {
            return _convertedProjectItems.TryGetValue(itemNode, out convertedProjectItem);
        }
        
        /// <summary>
        /// Finds a project target by a given target node.
        /// </summary>
        /// <param name="targetNode">The target node.</param>
        /// <returns>
        /// The found <see cref="ProjectTarget"/>.
        /// </returns>
        public ProjectTarget FindProjectTargetForTargetNode(ItemNode targetNode)
        {
            return ProjectConverter.FindProjectTarget(targetNode);
        }
    }
}
