using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Class for sharing stateful data between the various file converters
    /// </summary>
    public class ProjectConvertedFileContext
    {
        /// <summary>
        /// Container for resource mappings (including target binding) created by the project converter.
        /// </summary>
        private readonly List<ResourceMapping> _resourceMappings = new List<ResourceMapping>();

        /// <summary>
        /// Container for resource file paths to look up.
        /// </summary>
        private readonly Dictionary<ProjectTarget, LVPath> _targetResourcePaths = new Dictionary<ProjectTarget, LVPath>();

        /// <summary>
        /// A set, so a file skipped under several items is reported once.
        /// </summary>
        private readonly HashSet<LVPath> _skippedFileItemPaths = new HashSet<LVPath>();

        /// <summary>
        /// The project converter.
        /// </summary>
        private readonly ProjectConverter _projectConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectConvertedFileContext"/> class.
        /// </summary>
        /// <param name="projectConverter">The project file converter.</param>
        /// <param name="resourceMappings">
        /// The mapping between current gen resource names and next gen resource names.
        /// </param>
        internal ProjectConvertedFileContext(ProjectConverter projectConverter, IEnumerable<ResourceMapping> resourceMappings)
        {
            _projectConverter = projectConverter;
            _resourceMappings.AddRange(resourceMappings);
            ProjectDocuments = new Dictionary<string, ConversionEntry>();
        }

        /// <summary>
        /// Gets the converted project documents paths to be kept by PackageLinkedSource Converter.
        /// </summary>
        /// <value>
        /// A dictionary with key being the converted project document name 
        /// and the value being the corresponding conversion entry.
        /// </value>
        public Dictionary<string, ConversionEntry> ProjectDocuments { get; private set; }

        /// <summary>
        /// Path for the skipped files.
        /// </summary>
        public System.Collections.Generic.IEnumerable<LVPath> SkippedFileItemPaths
        {
             get { return _skippedFileItemPaths; }
        }

        /// <summary>
        /// Adds a shared resource path that the converter will use to generate resource rename mappings
        /// </summary>
        /// <param name="target">The target that contains project-level resources.</param>
        /// <param name="path">The path to the project-level RSRC VI/file.</param>
        public void AddSharedResourceCollectionPath(ProjectTarget target, LVPath path)
        {
            // One path per target; a later call replaces the earlier one.
            _targetResourcePaths[target] = path;
        }

        /// <summary>
        /// Finds the name a resource, that was migrated, in the current framework 
        /// for a given target with the name in the classic framework.
        /// </summary>
        /// <param name="resourceTarget">The resource target.</param>
        /// <param name="resourceType">Type of the resource.</param>
        /// <param name="currentGenResourceName">Name of the resource in the classic framework.</param>
        /// <returns>
        /// The name of the converted resource, if found; otherwise, <see langword="null"/>.
        /// </returns>
        /// <remarks>
        /// This method is visible to the public in order to facilitate a couple restricted converters.
        /// </remarks>
        public string TryGetConvertedResourceName(ProjectTarget resourceTarget, string resourceType, string currentGenResourceName)
        {
            return _resourceMappings.FirstOrDefault(m => m.ResourceTarget == resourceTarget && m.ResourceType == resourceType && m.CurrentGenResourceName == currentGenResourceName)?.NextGenResourceName;
        }

        /// <summary>
        /// Finds the path to where a resource is defined for a given target.
        /// </summary>
        /// <param name="resourceTarget">The resource target.</param>
        /// <param name="resourceType">Type of the resource.</param>
        /// <param name="currentGenResourceName">Name of the resource in the classic framework.</param>
        /// <returns>
        /// The path to the resource collection that defines the resource, if found; otherwise, <see langword="null"/>.
        /// </returns>
        /// <remarks>
        /// This method is visible to the public in order to facilitate a couple restricted converters.
        /// </remarks>
        public LVPath TryGetSharedResourceCollectionPathForResource(ProjectTarget resourceTarget, string resourceType, string currentGenResourceName)
        {
            var mapping = _resourceMappings.FirstOrDefault(m => m.ResourceTarget == resourceTarget && m.ResourceType == resourceType && m.CurrentGenResourceName == currentGenResourceName);

            // Throws KeyNotFoundException if the mapping is marked shared but no path was added
            // for its target.
            return mapping != null && mapping.DefinedInSharedResourceCollection ? _targetResourcePaths[resourceTarget] : null;
        }

        /// <summary>
        /// Refreshes the name mapping from <paramref name="currentGenResourceName"/> to 
        /// <paramref name="newNextGenResourceName"/> for <paramref name="resourceTarget"/>;
        /// </summary>
        /// <param name="errorLog">The error log.</param>
        /// <param name="resourceTarget">The resource target to change the name for.</param>
        /// <param name="resourceType">Type of the resource to be changed.</param>
        /// <param name="currentGenResourceName">Name of the current gen resource.</param>
        /// <param name="newNextGenResourceName">New name for next gen resource.</param>
        /// <param name="definedInSharedResourceCollection">If set to <c>true</c> the resource is defined in the shared resource collection,
        /// otherwise it's not.</param>
        /// <returns>A value indicating whether the resource name is unique across all targets in the portion of the project loaded for conversion.
        /// </returns>
        public bool UpdateNameMapping(IMessageLog errorLog, ProjectTarget resourceTarget, string resourceType, string currentGenResourceName, string newNextGenResourceName, bool definedInSharedResourceCollection)
        {
            // Checked before the update, against this target only: a mapping already carrying the
            // new name, including this one, makes the result false.
            var uniqueToAllTargets = !_resourceMappings.Any(m => m.ResourceTarget == resourceTarget && m.NextGenResourceName == newNextGenResourceName);

            var mapping = _resourceMappings.FirstOrDefault(mapping1 => (mapping1.ResourceTarget == resourceTarget) && (mapping1.CurrentGenResourceName == currentGenResourceName) && (mapping1.ResourceType == resourceType));
            // Throws NullReferenceException unless a mapping was added for this target, type and
            // current name.
            mapping.NextGenResourceName = newNextGenResourceName;
            mapping.DefinedInSharedResourceCollection = definedInSharedResourceCollection;
            
            return uniqueToAllTargets;
        }

        /// <summary>
        /// Adds a mapping of an LV1 resource type (Shared Variable, I/O Variable, UDV, etc) name to an LV2 resource type name for a
        /// given project target.
        /// </summary>
        /// <param name="resourceTarget">The resource target.</param>
        /// <param name="resourceType">Type of the resource.</param>
        /// <param name="currentGenResourceName">Name of the resource in the classic framework.</param>
        /// <param name="nextGenResourceName">Name of the resource in the current framework.</param>
        private void AddConvertedResource(ProjectTarget resourceTarget, string resourceType, string currentGenResourceName, string nextGenResourceName)
        {
            // The first mapping for a target, type and name wins; later names for the same key are
            // ignored.
            if (_resourceMappings.FirstOrDefault(mapping => mapping.ResourceTarget == resourceTarget && mapping.CurrentGenResourceName == currentGenResourceName && (mapping.ResourceType == resourceType)) == null)
            {
                _resourceMappings.Add(new ResourceMapping(resourceType, currentGenResourceName, nextGenResourceName, resourceTarget));
            }
        }

        /// <summary>
        /// Adds the resource names for the sub processes of a given <paramref name="target"/> and
        /// given <paramref name="kind"/> of processes.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="kind">The kind of process, like TaskKind. This is the specific kind of process to use for adding resource names.</param>
        /// <param name="resourceName">Name of resource that will be housed.</param>
        public void AddResourceNamesForTarget(IProcess target, KindName kind, string resourceName)
        {
            // Resolves the target through the process's envoy scope; null if no project target
            // owns that scope.
            var resourceTarget = _projectConverter.FindProjectTarget(((IProcess)target).GetAssociatedEnvoy().GetTargetScopeService());
            foreach (var subprocess in target.Subprocesses.OfKind(kind))
            {
                // At this time, the next gen (current framework) name for a resource is usually the same as the classic name.
                AddConvertedResource(resourceTarget, resourceName, subprocess.AliasName, subprocess.AliasName);
            }
        }
        
        /// <summary>
        /// Adds a skipped file path
        /// </summary>
        /// <param name="skippedFilePath">Path to a file that wasn't converted as its library project item was skipped</param>
        public void AddSkippedFilePath(LVPath skippedFilePath)
        {
            _skippedFileItemPaths.Add(skippedFilePath);
        }
    }

    /// <summary>
    /// Advanced class for storing resource renaming based on the targets involved.
    /// </summary>
    internal class ResourceMapping
    {
        public ProjectTarget ResourceTarget { get; }

        public bool DefinedInSharedResourceCollection { get; set; }

        public string CurrentGenResourceName { get; }

        public string ResourceType { get; }

        public string NextGenResourceName { get; set; }

        public ResourceMapping(string resourceType, string currentGenResourceName, string nextGenResourceName, ProjectTarget resourceTarget)
        {
            ResourceType = resourceType;
            CurrentGenResourceName = currentGenResourceName;
            NextGenResourceName = nextGenResourceName;
            ResourceTarget = resourceTarget;
        }
    }
}
