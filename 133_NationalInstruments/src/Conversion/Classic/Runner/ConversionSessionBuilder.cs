using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Defines a full conversion session to be executed. Created with DefineXXX* methods, modified with methods on those methods'
    /// return objects.
    /// </summary>
    public class ConversionSessionBuilder
    {
        /// <summary>
        /// Keyed by identifier, so a file can have several entry builders, one for each behavior.
        /// </summary>
        private readonly Dictionary<ConversionEntryIdentifier, ConversionEntryBuilder> _conversionEntryBuilders = new Dictionary<ConversionEntryIdentifier, ConversionEntryBuilder>();
        private readonly List<ConversionPackageBuilder> _conversionPackageBuilders = new List<ConversionPackageBuilder>();
        /// <summary>
        /// Each in-memory component file may have only one component builder.
        /// </summary>
        private readonly Dictionary<InMemoryComponentFile, ComponentBuilder> _componentBuilders = new Dictionary<InMemoryComponentFile, ComponentBuilder>();

        private readonly ConversionEntryManager _conversionEntryManager;

        /// <summary>
        /// Creates a conversion session builder.
        /// </summary>
        /// <param name="host">The composition host to be associated with the conversion session.</param>
        public ConversionSessionBuilder(ICompositionHost host)
        {
            this.Host = host;
            _conversionEntryManager = host.GetSharedExportedValue<ConversionEntryManager>();
        }

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        public ICompositionHost Host { get; }

        /// <summary>
        /// Gets all defined ConversionEntryBuilders.
        /// </summary>
        public IEnumerable<ConversionEntryBuilder> ConversionEntryBuilders
        {
            get { return _conversionEntryBuilders.Values; }
        }

        /// <summary>
        /// Gets all defined ConversionPackageBuilders.
        /// </summary>
        public IEnumerable<ConversionPackageBuilder> ConversionPackageBuilders
        {
            get { return _conversionPackageBuilders; }
        }

        /// <summary>
        /// Defines a new ConversionEntryBuilder or returns an already-defined one.
        /// </summary>
        /// <param name="identifier">Identifier, consisting of a file and optionally a specific behavior, that will distinguish between
        /// potentially multiple ConversionEntryBuilders that exist for a single file. This identifier is used internally by the runner,
        /// and to access entries (like via FindConversionEntryBuilder).</param>
        public ConversionEntryBuilder DefineConversionEntry(ConversionEntryIdentifier identifier)
        {
            ConversionEntryBuilder conversionEntryBuilder;
            // Gets an existing builder or creates one, so repeated definitions return the same
            // builder.
            if (!_conversionEntryBuilders.TryGetValue(identifier, out conversionEntryBuilder))
            {
                conversionEntryBuilder = new ConversionEntryBuilder(this, identifier.File, identifier.Behavior);
                _conversionEntryBuilders[identifier] = conversionEntryBuilder;
            }
            return conversionEntryBuilder;
        }

        internal ConversionEntryBuilder DefineComponentConversionEntry(
            InMemoryComponentFile componentFile,
            ComponentBuilder componentBuilder)
        {
            // A second definition for the same file throws instead of returning the existing entry
            // builder.
            if (!_componentBuilders.ContainsKey(componentFile))
            {
                _componentBuilders.Add(componentFile, componentBuilder);
                var entryIdentifier = new ConversionEntryIdentifier(componentFile, null);
                return DefineConversionEntry(entryIdentifier);
            }

            throw new ArgumentException("A component builder for the given InMemoryComponentFile was already defined.", "componentFile");
        }

        internal ComponentBuilder GetComponentBuilder(InMemoryComponentFile componentFile)
        {
            // Throws when no component builder was defined for the file.
            return _componentBuilders[componentFile];
        }

        /// <summary>
        /// Gets a ConversionEntryBuilder that matches the passed identifier. If the identifier's Behavior is none,
        /// then it will match any ConversionEntryBuilder for the identifier's file. Otherwise, it will only match conversion
        /// entries with behaviors of matching type or none.
        /// </summary>
        public ConversionEntryBuilder FindConversionEntryBuilder(ConversionEntryIdentifier identifier)
        {
            return FindAllMatchingConversionEntryBuilders(identifier).FirstOrDefault();
        }

        /// <summary>
        /// Gets all ConversionEntryBuilders that match the passed identifier.
        /// See summary for FindConversionEntryBuilder for definition of "match".
        /// </summary>
        public IEnumerable<ConversionEntryBuilder> FindAllMatchingConversionEntryBuilders(
            ConversionEntryIdentifier identifier)
        {
            // A null behavior on either side matches anything; otherwise the behaviors must be of
            // exactly the same runtime type, and subclasses do not match.
            return
                _conversionEntryBuilders.Where(
                    pair =>
                        pair.Key.File == identifier.File
                        && (identifier.Behavior == null || pair.Value.ConversionBehavior == null || pair.Value.ConversionBehavior.GetType() == identifier.Behavior.GetType()))
                    .Select(pair => pair.Value);
        }

        /// <summary>
        /// Determines all the conversion package builders that will include the referenced conversion entry builder.
        /// </summary>
        /// <returns>Enumerable for conversion package builders referencing the conversion entry builder.</returns>
        public IEnumerable<ConversionPackageBuilder> GetReferencingPackages(ConversionEntryBuilder conversionEntryBuilder)
        {
            return _conversionPackageBuilders.Where(packageBuilder => packageBuilder.ProjectTargetBuilders.Any(targetBuilder => targetBuilder.ReferencesConversionEntry(conversionEntryBuilder)));
        }

        /// <summary>
        /// Determines all the project target builders that will include the referenced conversion entry builder.
        /// </summary>
        /// <returns>Enumerable for project target builders referencing the conversion entry builder.</returns>
        public IEnumerable<ProjectTargetBuilder> GetReferencingTargets(ConversionEntryBuilder conversionEntryBuilder)
        {
            return _conversionPackageBuilders.SelectMany(packageBuilder => packageBuilder.ProjectTargetBuilders).Where(targetBuilder => targetBuilder.ReferencesConversionEntry(conversionEntryBuilder));
        }

        /// <summary>
        /// Defines a ConversionPackage based off a classic project file.
        /// </summary>
        public ConversionPackageBuilder DefineClassicProjectConversionPackage(ProjectFile projectFile)
        {
            var projectPackageBuilder = new ClassicProjectPackageBuilder(this, projectFile);
            _conversionPackageBuilders.Add(projectPackageBuilder);
            return projectPackageBuilder;
        }

        /// <summary>
        /// Defines a ConversionPackage based off a set of loose files, which may include classes or modules.
        /// Depending on the nature of the project, the caller may wish to supply a name to the package.
        /// </summary>
        public ConversionPackageBuilder DefineLooseFilesConversionPackage(string packageName)
        {
            var projectPackageBuilder = new LooseFilesPackageBuilder(this, packageName);
            _conversionPackageBuilders.Add(projectPackageBuilder);
            return projectPackageBuilder;
        }

        /// <summary>
        /// Defines a ConversionPackage based on an existing project that requires component conversion only.
        /// </summary>
        public ConversionPackageBuilder DefineExistingProjectConversionPackage(Project existingProject)
        {
            var projectPackageBuilder = new ExistingProjectPackageBuilder(this, existingProject);
            _conversionPackageBuilders.Add(projectPackageBuilder);
            return projectPackageBuilder;
        }

        internal ComponentBuilder DefineComponent()
        {
            return new ComponentBuilder();
        }

        /// <summary>
        /// Builds the ConversionSession associated with this builder.
        /// </summary>
        /// <param name="projectConversionManager">Conversion manager to be used for all packages.</param>
        public ConversionSession BuildSession(ConversionManager projectConversionManager)
        {
            // Order matters: entries first, then their cross-references, then components that need
            // the entries, then packages, then components that need targets, and finally phase
            // changes.
            var conversionEntries = new Dictionary<ConversionEntryBuilder, ConversionEntry>();
            // Create all conversion entries
            foreach (var entryBuilder in ConversionEntryBuilders)
            {
                ConversionEntry conversionEntry;
                // Entries come from the shared entry manager, so an existing entry for the file
                // and behavior can be returned instead of a new one.
                _conversionEntryManager.GetOrAddEntryForPackage(entryBuilder.File, null, entryBuilder.File.FileType, entryBuilder.ConversionBehavior, out conversionEntry);
                conversionEntries.Add(entryBuilder, conversionEntry);
            }

            // Initialize inter-entry references after all entries are created
            foreach (var entryBuilder in ConversionEntryBuilders)
            {
                entryBuilder.InitializeConversionEntry(conversionEntries);
            }

            var componentMapping = new Dictionary<ComponentBuilder, Component>();

            // Create components after conversion entries are initialized, since components take conversion entry as ctor params.
            foreach (var componentBuilderKvp in _componentBuilders)
            {
                var componentFile = componentBuilderKvp.Key;
                var componentBuilder = componentBuilderKvp.Value;

                componentFile.Component = componentBuilder.CreateComponent(conversionEntries);
                componentMapping.Add(componentBuilder, componentFile.Component);
            }

            var packages = new List<ConversionPackage>();

            var projectTargetMapping = new Dictionary<ProjectTargetBuilder, ProjectTarget>();

            foreach (var builder in _conversionPackageBuilders)
            {
                // One mapping is shared by all packages so that components can resolve targets
                // from any package.
                packages.Add(builder.CreatePackage(projectConversionManager, conversionEntries, projectTargetMapping));
            }

            foreach (var componentBuilder in _componentBuilders.Values)
            {
                componentBuilder.InitializeComponent(componentMapping, projectTargetMapping);
            }

            foreach (var conversionEntryKvp in conversionEntries)
            {
                var builder = conversionEntryKvp.Key;
                var entry = conversionEntryKvp.Value;

                // Every entry reaches DependenciesDetermined before it is aborted, so an aborted
                // entry still passes through that phase.
                entry.AdvancePhase(ConversionPhase.DependenciesDetermined);
                if (builder.Aborted)
                {
                    entry.Abort(builder.Error, builder.ConversionMessages);
                }
            }

            return new ConversionSession(packages, conversionEntries.Values);
        }
    }
}
