using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Base class for ConversionPackageBuilders. ConversionPackageBuilders define an item with conversion packages to
    /// be created, providing for a variety of methods to customize them.
    /// </summary>
    public abstract class ConversionPackageBuilder
    {
        /// <summary>
        /// Target builders are kept in definition order; CreatePackage turns them into targets in
        /// this order.
        /// </summary>
        private readonly List<ProjectTargetBuilder> _projectTargetBuilders = new List<ProjectTargetBuilder>();
        /// <summary>
        /// Each tuple holds source name, source version number and the query created for that pair,
        /// so one query is reused per pair.
        /// </summary>
        private readonly List<Tuple<QualifiedName, int, MappingQuery>> _nameMappingLoads = new List<Tuple<QualifiedName, int, MappingQuery>>();
        private readonly List<Tuple<LVPath, int, MappingQuery>> _pseudopathMappingLoads = new List<Tuple<LVPath, int, MappingQuery>>();
        /// <summary>
        /// Holds only the first abort message; later AbortPackage calls still set Aborted but never
        /// replace it.
        /// </summary>
        private ConversionMessage _abortMessage;

        /// <summary>
        /// Creates a project target builder that encapsulates the conversion entries that would go into a target.
        /// </summary>
        public ProjectTargetBuilder DefineProjectTarget()
        {
            return this.DefineProjectTarget(new QualifiedNameMap());
        }

        /// <summary>
        /// Every target builder created here is registered with this package, so CreatePackage
        /// always turns it into a ProjectTarget.
        /// </summary>
        internal ProjectTargetBuilder DefineProjectTarget(QualifiedNameMap qualifiedNameMap)
        {
            var targetBuilder = new ProjectTargetBuilder(this, qualifiedNameMap);
            _projectTargetBuilders.Add(targetBuilder);
            return targetBuilder;
        }

        /// <summary>
        /// Returns the existing query for the same name and version number when there is one, so
        /// repeated calls share a single MappingQuery. An empty name throws.
        /// </summary>
        internal MappingQuery DefineMappingQuery(QualifiedName sourceName, int sourceVersionNumber)
        {
            if (sourceName.IsEmpty)
            {
                throw new ArgumentException("Source name should not be empty.", "sourceName");
            }
            // Linear search over the list; matching needs both the name and the version number to
            // be equal.
            var mappingLoad = _nameMappingLoads.FirstOrDefault(t => t.Item1 == sourceName && t.Item2 == sourceVersionNumber)?.Item3;
            if (mappingLoad == null)
            {
                mappingLoad = new MappingQuery(this.Host, sourceName, sourceVersionNumber);
                _nameMappingLoads.Add(new Tuple<QualifiedName, int, MappingQuery>(sourceName, sourceVersionNumber, mappingLoad));
            }
            return mappingLoad;
        }

        /// <summary>
        /// Same reuse rule as DefineMappingQuery, keyed by pseudopath and version number. A path
        /// that is not a pseudopath throws.
        /// </summary>
        internal MappingQuery DefineMappingLoad(LVPath sourcePseudopath, int sourceVersionNumber)
        {
            if (!LVPathHelper.IsPseudopath(sourcePseudopath))
            {
                throw new ArgumentException("Source path should be a pseudopath.", "sourcePseudopath");
            }
            var mappingLoad = _pseudopathMappingLoads.FirstOrDefault(t => t.Item1 == sourcePseudopath && t.Item2 == sourceVersionNumber)?.Item3;
            if (mappingLoad == null)
            {
                mappingLoad = new MappingQuery(this.Host, sourcePseudopath, sourceVersionNumber);
                _pseudopathMappingLoads.Add(new Tuple<LVPath, int, MappingQuery>(sourcePseudopath, sourceVersionNumber, mappingLoad));
            }
            return mappingLoad;
        }

        /// <summary>
        /// Name-based queries come first, then pseudopath-based ones; each query appears once
        /// because the Define methods never add duplicates.
        /// </summary>
        internal IEnumerable<MappingQuery> MappingLoads
        {
            get
            {
                return _nameMappingLoads.Select(n => n.Item3).Concat(_pseudopathMappingLoads.Select(n => n.Item3));
            }
        }

        /// <summary>
        /// Provides the root directory of the new project. Project-relative paths are saved relative to this directory.
        /// </summary>
        public LVPath ProjectDirectory { get; set; }

        /// <summary>
        /// ProjectTargetBuilder for all project targets to be created.
        /// </summary>
        public IEnumerable<ProjectTargetBuilder> ProjectTargetBuilders
        {
            get { return _projectTargetBuilders; }
        }

        /// <summary>
        /// Identifies whether the package has been aborted.
        /// </summary>
        public bool Aborted { get; private set; }

        /// <summary>
        /// Gets the conversion session builder that created this package builder.
        /// </summary>
        public ConversionSessionBuilder ConversionSessionBuilder { get; }

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        public ICompositionHost Host
        {
            get { return this.ConversionSessionBuilder.Host; }
        }

        /// <summary>
        /// Gets the filename that the project will save to. Includes the extension.
        /// </summary>
        internal abstract string ProjectFileName { get; }

        /// <summary>
        /// Gets or sets the top-level conversion item associated with this package.
        /// </summary>
        internal TopLevelConversionItem TopLevelConversionItem { get; set; }

        /// <summary>
        /// An object used to build the resource name mapping that transforms classic resource names into next-gen path segments.
        /// </summary>
        public ResourceNameMappingBuilder ResourceNameMappingBuilder { get; } = new ResourceNameMappingBuilder();

        /// <summary>
        /// Gets or sets the system diagram in memory file.
        /// </summary>
        public SystemDiagramFile SystemDiagramFile { get; protected set; }

        /// <summary>
        /// Creates a ConversionPackageBuilder object.
        /// </summary>
        /// <param name="conversionSessionBuilder">The ConversionSessionBuilder.</param>
        protected ConversionPackageBuilder(ConversionSessionBuilder conversionSessionBuilder)
        {
            this.ConversionSessionBuilder = conversionSessionBuilder;
        }

        /// <summary>
        /// Instantiates a new project conversion package based on the ConversionPackageBuilder's properties.
        /// </summary>
        protected abstract ConversionPackage InstantiatePackage(
            ConversionManager conversionManager,
            Dictionary<ProjectTargetBuilder, ProjectTarget> projectTargetMapping,
            IEnumerable<string> packageReferences);

        /// <summary>
        /// Declare that this package should be aborted. This is safe to call from a conversion behavior during scheduling.
        /// Multiple invocations will only take the first error message.
        /// </summary>
        internal void AbortPackage(ConversionMessage abortMessage)
        {
            // Aborted is set on every call, even when the first message is kept.
            Aborted = true;
            if (_abortMessage == null)
            {
                _abortMessage = abortMessage;
            }
        }

        /// <summary>
        /// Builds the package from this builder. Every referenced entry builder must already have
        /// an entry in conversionEntries, or the lookup throws. Each new target is also added to
        /// the session-wide projectTargets, so a target builder shared with an earlier package
        /// would throw on the duplicate key.
        /// </summary>
        internal ConversionPackage CreatePackage(
            ConversionManager conversionManager,
            Dictionary<ConversionEntryBuilder, ConversionEntry> conversionEntries,
            Dictionary<ProjectTargetBuilder, ProjectTarget> projectTargets)
        {
            // A set, so an entry reached through several targets or subtrees is added to the
            // package only once.
            var packageConversionEntries = new HashSet<ConversionEntry>();

            var projectTargetMapping = new Dictionary<ProjectTargetBuilder, ProjectTarget>();

            // Transform target builder into targets
            foreach (var projectTargetBuilder in _projectTargetBuilders)
            {
                var projectTarget = new ProjectTarget()
                {
                    Name = projectTargetBuilder.Name,
                    ProjectNode = projectTargetBuilder.ProjectNode,
                    ResourceFile = projectTargetBuilder.ResourceFile,
                    TargetConverter = projectTargetBuilder.TargetConverter,
                };

                foreach (var conversionEntryBuilder in projectTargetBuilder.ReferencedConversionEntryBuilders)
                {
                    // Adds the entry and all its descendants to the target.
                    AddEntryTreeToTarget(
                        conversionEntryBuilder,
                        projectTarget,
                        packageConversionEntries,
                        conversionEntries);
                }

                projectTargetMapping.Add(projectTargetBuilder, projectTarget);
                projectTargets.Add(projectTargetBuilder, projectTarget);
            }


            // Package references are taken from the entries collected above, so the targets must
            // be filled first.
            var conversionPackage = InstantiatePackage(conversionManager, projectTargetMapping, GetPackageReferences(packageConversionEntries));

            foreach (var mappingLoad in MappingLoads)
            {
                conversionPackage.AddMappingQuery(mappingLoad);
            }

            this.TopLevelConversionItem?.ConversionPackages.Add(conversionPackage);

            // NextGenFileName comes from the instantiated package, so the path can only be set
            // after InstantiatePackage.
            conversionPackage.NextGenProjectPath = LVPathHelper.Combine(ProjectDirectory, new RelativePath(conversionPackage.NextGenFileName));

            foreach (var t in projectTargetMapping)
            {
                t.Value.Package = conversionPackage;
            }

            foreach (var conversionEntry in packageConversionEntries)
            {
                conversionPackage.AddEntry(conversionEntry);
            }

            // The package is still fully built and populated before it moves to the error phase,
            // so its targets and entries stay reachable. The abort message is logged before that
            // move.
            if (Aborted)
            {
                if (_abortMessage != null)
                {
                    conversionPackage.ErrorLog.LogMessage(_abortMessage);
                }
                conversionPackage.MoveToErrorPhase();
            }


            return conversionPackage;
        }

        /// <summary>
        /// Recurses depth-first through Children. A target may receive the same entry more than
        /// once if subtrees overlap; only the package-wide set removes duplicates.
        /// </summary>
        private void AddEntryTreeToTarget(
            ConversionEntryBuilder conversionEntryBuilder,
            ProjectTarget projectTarget,
            HashSet<ConversionEntry> packageConversionEntries,
            Dictionary<ConversionEntryBuilder, ConversionEntry> conversionEntries)
        {
            var conversionEntry = conversionEntries[conversionEntryBuilder];
            packageConversionEntries.Add(conversionEntry);
            projectTarget.AddConversionEntry(conversionEntry);
            foreach (var child in conversionEntryBuilder.Children)
            {
                AddEntryTreeToTarget(child, projectTarget, packageConversionEntries, conversionEntries);
            }
        }

        /// <summary>
        /// Collects distinct next-gen package paths of the entries' dependencies, plus one
        /// reference that every package always gets.
        /// </summary>
        private IEnumerable<string> GetPackageReferences(IEnumerable<ConversionEntry> conversionEntries)
        {
            var packageReferences = new HashSet<string>();

            packageReferences.AddRange(
                from entry in conversionEntries
                from dependency in entry.NextGenFileDependencies
                where dependency.HasNextGenPackagePath()
                select dependency.NextGenPackagePath);

            // Added unconditionally; the HashSet drops it if a dependency already named it.
            packageReferences.Add("ref://ni/g/stdlib-src/1.0.0.0");
            
            return packageReferences;
        }

    }
}
