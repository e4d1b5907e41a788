using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Converters;
using LongPath = NationalInstruments.Core.IO.LongPath;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// This class represents the current state of a <see cref="ConversionEntry"/> during conversion.
    /// </summary>
    [DebuggerDisplay("{File.Path}, {ConversionBehavior}")]
    public class ConversionEntryBuilder
    {
        /// <summary>
        /// Only the Parent setter writes this field, so the parent's child list stays in step with
        /// it.
        /// </summary>
        private ConversionEntryBuilder _parent;

        /// <summary>
        /// Kept in step with Parent: a builder appears in at most one parent's list, the list of
        /// the parent it currently points at.
        /// </summary>
        private readonly List<ConversionEntryBuilder> _children = new List<ConversionEntryBuilder>();
        /// <summary>
        /// A set of (builder, type) pairs, so the same builder can appear once per distinct
        /// dependency type, and adding an identical pair twice has no effect.
        /// </summary>
        private readonly HashSet<ConversionEntryBuilderDependency> _dependencies = new HashSet<ConversionEntryBuilderDependency>();
        /// <summary>
        /// Reverse edges of both dependencies and dependency targets; a set, so a builder that
        /// depends on this one in several ways is listed once.
        /// </summary>
        private readonly HashSet<ConversionEntryBuilder> _dependents = new HashSet<ConversionEntryBuilder>();
        private readonly List<DependencyTargetBuilder> _dependencyTargetBuilders = new List<DependencyTargetBuilder>();
        private readonly List<ConversionMessage> _errorMessages = new List<ConversionMessage>();

        /// <summary>
        /// Gets the <see cref="NationalInstruments.Conversion.Classic.Runner.ConversionSessionBuilder"/> that this builder is part of.
        /// </summary>
        public ConversionSessionBuilder ConversionSessionBuilder { get; }

        /// <summary>
        /// Gets the <see cref="ConversionEntryConfiguration"/> that was found for this entry.
        /// </summary>
        /// <value>
        /// The <see cref="ConversionEntryConfiguration"/> that was found for this entry, or <c>null</c> if no <see cref="ConversionEntryConfiguration"/> was found.
        /// </value>
        public ConversionEntryConfiguration ConversionEntryConfiguration { get; }

        /// <summary>
        /// Gets a value indicating whether this entry was aborted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this entry was aborted; otherwise, <c>false</c>.
        /// </value>
        public bool Aborted => Error != ConversionError.NoError;

        /// <summary>
        /// Gets the <see cref="ConversionError"/> for this entry.
        /// </summary>
        /// <value>
        /// The <see cref="ConversionError"/> for this entry.
        /// </value>
        internal ConversionError Error { get; private set; }

        /// <summary>
        /// Gets any <see cref="ConversionMessage"/>s that were logged.
        /// </summary>
        internal IEnumerable<ConversionMessage> ConversionMessages => _errorMessages;

        /// <summary>
        /// Gets the <see cref="ClassicFile"/> that is being converted.
        /// </summary>
        public ClassicFile File { get; }

        /// <summary>
        /// Gets the VI conversion behave that should be used for this entry
        /// </summary>
        public IVIConversionBehavior ConversionBehavior { get; }

        /// <summary>
        /// Gets the <see cref="ComponentElementDescriptor"/> for this entry, or <c>null</c> if the entry was aborted or was not
        /// represented in any <see cref="ComponentElementDescriptor"/> built in the builder creation step.
        /// </summary>
        public ComponentElementDescriptor ComponentDescriptor => Aborted ? null : ConversionEntryConfiguration?.GetComponentDescriptor(this);

        /// <summary>
        /// Gets the <see cref="ConversionEntryBuilder"/>s that this <see cref="ConversionEntryBuilder"/> depends on to be converted.
        /// </summary>
        public IEnumerable<ConversionEntryBuilder> Dependencies => _dependencies.Select(dependency => dependency.ConversionEntryBuilder);

        /// <summary>
        /// Gets the <see cref="ConversionEntryBuilder"/>s that depend on this <see cref="ConversionEntryBuilder"/> being converted in order to convert themselves.
        /// </summary>
        public IEnumerable<ConversionEntryBuilder> Dependents => _dependents;

        /// <summary>
        /// Gets or sets the <see cref="ConversionEntryBuilder" /> which is the parent of this one.
        /// </summary>
        /// <value>The parent <see cref="ConversionEntryBuilder" />, if there is one.</value>
        public ConversionEntryBuilder Parent
        {
            get { return _parent; }
            set
            {
                // Detach from the old parent before attaching to the new one, so the builder never
                // sits in two child lists. Setting the same parent again removes and re-adds it,
                // which moves it to the end of that parent's children.
                _parent?._children.Remove(this);
                _parent = value;
                _parent?._children.Add(this);
            }
        }

        /// <summary>
        /// Gets the <see cref="ConversionEntryBuilder" />s which are the children of this one.
        /// </summary>
        /// <value>The <see cref="ConversionEntryBuilder" />s which are the children of this one.</value>
        public IEnumerable<ConversionEntryBuilder> Children => _children;

        /// <summary>
        /// Gets or sets the name of the next generation file which this <see cref="ConversionEntryBuilder"/> will produce.
        /// </summary>
        /// <value>The name of the next generation file.</value>
        public string ConvertedFileName { get; set; }

        /// <summary>
        /// Gets or sets the path of the next generation file which this <see cref="ConversionEntryBuilder"/> will produce.
        /// </summary>
        /// <value>The path of the next generation file.</value>
        public LVPath ConvertedFilePath { get; set; }

        internal ConversionEntryBuilder(ConversionSessionBuilder conversionSessionBuilder, ClassicFile classicFile, IVIConversionBehavior conversionBehavior)
        {
            ConversionSessionBuilder = conversionSessionBuilder;
            File = classicFile;
            ConversionBehavior = conversionBehavior;
            // The configuration is only asked for when the file's contents are usable; otherwise
            // it stays null and ComponentDescriptor is null as well.
            ConversionEntryConfiguration = File.ContentsAreUsable() ? File.GetConversionEntryConfiguration(this) : null;
            // Without a configuration the classic file name is kept as it is, with no extension
            // change and no cleaning of invalid characters.
            ConvertedFileName = ConversionEntryConfiguration != null
                ? RemoveInvalidFileNameCharacters(ComputeDesiredNextGenName(ConversionEntryConfiguration.NextGenExtension))
                : LVPathHelper.GetFileName(File.Path);
        }

        /// <summary>
        /// An input mapping for the file wins over the derived name; only without one is the
        /// classic name given the next-generation extension.
        /// </summary>
        private string ComputeDesiredNextGenName(string nextGenExtension)
        {
            string nextGenName = null;

            FileQualifiedNameTarget inputMappingTarget;
            if (ConversionEntryHelpers.TryFindFileMappingForInputMapping(File, out inputMappingTarget))
            {
                nextGenName = inputMappingTarget.QualifiedName.Last;
            }

            if (nextGenName == null)
            {
                // For example, a file named "Main.vi" with extension ".gvi" gives "Main.gvi"; a
                // null extension keeps "Main.vi".
                nextGenName = nextGenExtension != null
                    ? LongPath.ChangeExtension(LVPathHelper.GetFileName(File.Path), nextGenExtension)
                    : LVPathHelper.GetFileName(File.Path);
            }

            return nextGenName;
        }

        /// <summary>
        /// Records a renamed-file message whenever cleaning changed the name, so the rename shows
        /// up in the entry's error log.
        /// </summary>
        private string RemoveInvalidFileNameCharacters(string fileName)
        {
            string newFileName = LVPathHelper.RemoveInvalidFileNameCharacters(fileName);
            
            if (fileName != newFileName)
            {
                _errorMessages.Add(ConversionMessageFactory.FileWithInvalidFileNameCharactersRenamed(fileName));
                fileName = newFileName;
            }
            return fileName;
        }

        public void AbortFromFileLoadResult(LoadResult loadResult)
        {
            Abort(loadResult.ToConversionError(), loadResult.ToConversionMessage(File));
        }

        /// <summary>
        /// Only the first error is kept, because later aborts do not overwrite it, but every
        /// non-null message is still collected. Passing NoError leaves the entry not aborted and
        /// only adds the message.
        /// </summary>
        public void Abort(ConversionError error, ConversionMessage message)
        {
            if (Error == ConversionError.NoError)
            {
                Error = error;
            }
            if (message != null)
            {
                _errorMessages.Add(message);
            }
        }


        /// <summary>
        /// Records the edge in both directions, so Dependents on the target also lists this
        /// builder.
        /// </summary>
        public void AddDependency(ConversionEntryBuilder dependencyConversionEntryBuilder, DependencyType dependencyType)
        {
            _dependencies.Add(new ConversionEntryBuilderDependency(dependencyConversionEntryBuilder, dependencyType));
            dependencyConversionEntryBuilder._dependents.Add(this);
        }

        internal void AddDependencyTargetBuilder(DependencyTargetBuilder dependencyTargetBuilder)
        {
            // Only targets that expose a target entry builder register this builder as their
            // dependent; other dependency targets stay one-way.
            _dependencyTargetBuilders.Add(dependencyTargetBuilder);

            (dependencyTargetBuilder as ITargetConversionEntryBuilderDependency)?.TargetConversionEntryBuilder._dependents.Add(this);
        }

        public bool TryFindFileMappingForInputMapping(out FileQualifiedNameTarget inputMappingTarget)
        {
            Pseudopath filePath = File.Host.ConvertPathToPseudopath(File.Path.ToString());
            return File.Host.GetSharedExportedValue<MappingManager>().TryFindFileMappingForInputMapping(
                filePath, File.QualifiedName, (int)File.Version.Major, out inputMappingTarget);
        }

        /// <summary>
        /// Precondition: the dictionary must already hold an entry for this builder, its parent and
        /// every dependency and target builder, or the lookups throw KeyNotFoundException. The
        /// entries are therefore created before any of them is initialized.
        /// </summary>
        internal ConversionEntry InitializeConversionEntry(Dictionary<ConversionEntryBuilder, ConversionEntry> conversionEntries)
        {
            var conversionEntry = conversionEntries[this];
            object[] services = new object[]{};
            if (File.ContentsAreUsable() && ConversionEntryConfiguration != null)
            {
                // A null service sequence from the configuration falls back to the empty array, so
                // AddServices always receives an array.
                services = ConversionEntryConfiguration.GetConversionEntryServices(conversionEntry)?.ToArray() ?? services;
            }

            conversionEntry.AddServices(services);
            conversionEntry.ConversionEntryBuilder = this;
            conversionEntry.NextGenFileName = ConvertedFileName;
            conversionEntry.NextGenFilePath = ConvertedFilePath;
            if (Parent != null)
            {
                conversionEntry.Parent = conversionEntries[Parent];
            }
            conversionEntry.AddDependencies(_dependencies.Select(d => new Dependency(conversionEntries[d.ConversionEntryBuilder], d.DependencyType)));

            foreach (var dependencyTargetBuilder in _dependencyTargetBuilders)
            {
                conversionEntry.AddDependencyTarget(dependencyTargetBuilder.BuildDependencyTarget(conversionEntries));
            }

            // Messages gathered during building, such as invalid-name renames and abort reasons,
            // are copied into the entry's log only here.
            foreach (var error in _errorMessages)
            {
                conversionEntry.ErrorLog.LogMessage(error);
            }

            return conversionEntry;
        }

        /// <summary>
        /// Value equality over both fields is what lets the HashSet drop duplicate edges.
        /// </summary>
        private struct ConversionEntryBuilderDependency : IEquatable<ConversionEntryBuilderDependency>
        {
            public DependencyType DependencyType { get; }
            public ConversionEntryBuilder ConversionEntryBuilder { get; }

            public ConversionEntryBuilderDependency(ConversionEntryBuilder entry, DependencyType type)
            {
                DependencyType = type;
                ConversionEntryBuilder = entry;
            }

            public bool Equals(ConversionEntryBuilderDependency other)
            {
                return DependencyType == other.DependencyType && ConversionEntryBuilder == other.ConversionEntryBuilder;
            }

            public static bool operator ==(ConversionEntryBuilderDependency left, ConversionEntryBuilderDependency right)
            {
                return left.Equals(right);
            }

            public static bool operator !=(ConversionEntryBuilderDependency left, ConversionEntryBuilderDependency right)
            {
                return !left.Equals(right);
            }

            public override bool Equals(Object obj)
            {
                return obj is ConversionEntryBuilderDependency && Equals((ConversionEntryBuilderDependency)obj);
            }

            public override int GetHashCode()
            {
                // XOR of the two hashes; equal pairs hash equally, which is all the HashSet needs.
                return ConversionEntryBuilder.GetHashCode() ^ DependencyType.GetHashCode();
            }
        }
    }
}
