/*
 * Collects the files of one component, each keyed by its ConversionEntryBuilder together with a
 * namespace and an exported flag, and records which components and project targets reference it.
 * Building happens in two passes. CreateComponent maps each builder key to its built
 * ConversionEntry and produces the Component. InitializeComponent then links references and needs
 * every builder's Component to be in the dictionary already, so it must run after CreateComponent
 * has been called for all builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    internal class ComponentBuilder
    {
        /// <summary>
        /// AddFile uses Dictionary.Add, so adding the same entry twice throws ArgumentException;
        /// GetNamespace, SetNamespace and GetExported throw KeyNotFoundException for entries that
        /// were never added.
        /// </summary>
        private readonly Dictionary<ConversionEntryBuilder, FileInfo> _files = new Dictionary<ConversionEntryBuilder, FileInfo>();
        
        internal HashSet<LVPath> ContentLibraryPaths { get; } = new HashSet<LVPath>();

        internal string Name { get; set; }

        /// <summary>
        /// Any content library path makes this a library component; with an empty set it is not
        /// one.
        /// </summary>
        internal bool IsLibraryComponent { get { return ContentLibraryPaths.Count >= 1; } }

        internal HashSet<ComponentBuilder> ReferencingComponents { get; } = new HashSet<ComponentBuilder>();

        internal IEnumerable<ComponentBuilder> ReferencingLibraryComponents
        {
            get
            {
                // The filter is evaluated lazily, so it reflects components added to
                // ReferencingComponents after the property was read.
                return ReferencingComponents.Where(component => component.IsLibraryComponent);
            }
        }

        internal HashSet<ProjectTargetBuilder> ReferencingProjectTargets { get; } = new HashSet<ProjectTargetBuilder>();

        internal LabVIEWFileCategory LabVIEWFileCategory { get; set; }

        internal IEnumerable<ConversionEntryBuilder> ConversionEntries
        {
            get
            {
                return _files.Keys;
            }
        }

        internal ConversionMessage ComponentizationMessage { get; set; }

        internal void AddFile(ConversionEntryBuilder entry, QualifiedName fileNamespace, bool exported)
        {
            _files.Add(entry, new FileInfo(fileNamespace, exported));
        }

        internal QualifiedName GetNamespace(ConversionEntryBuilder entry)
        {
            return _files[entry].Namespace;
        }

        internal void SetNamespace(ConversionEntryBuilder entry, QualifiedName entryNamespace)
        {
            var fileInfo = _files[entry];
            // FileInfo is an immutable struct, so changing the namespace means storing a new value
            // that carries over the old exported flag.
            _files[entry] = new FileInfo(entryNamespace, fileInfo.Exported);
        }

        internal bool GetExported(ConversionEntryBuilder entry)
        {
            return _files[entry].Exported;
        }
        internal QualifiedName CommonNamespace
        {
            get
            {
                // The namespaces are folded pairwise with GetCommonBeginningSegment, and a single
                // file yields its own namespace. Aggregate without a seed throws
                // InvalidOperationException when there are no files, which also makes
                // CreateComponent throw.
                return _files.Values.Select(file => file.Namespace).Aggregate((current, next) => current.GetCommonBeginningSegment(next));
            }
        }

        internal Component CreateComponent(Dictionary<ConversionEntryBuilder, ConversionEntry> conversionEntries)
        {
            // Every key in _files must be present in conversionEntries, or the lookup throws
            // KeyNotFoundException.
            var files = new List<Tuple<ConversionEntry, QualifiedName, bool>>();
            foreach (var file in _files)
            {
                files.Add(new Tuple<ConversionEntry, QualifiedName, bool>(
                    conversionEntries[file.Key],
                    file.Value.Namespace,
                    file.Value.Exported));
            }

            return new Component(files, CommonNamespace, ComponentizationMessage);
        }

        /// <summary>
        /// The components map must contain this builder and every referencing builder, and
        /// projectTargets must contain every referencing target; the related Components must
        /// already exist.
        /// </summary>
        internal void InitializeComponent(Dictionary<ComponentBuilder, Component> components, Dictionary<ProjectTargetBuilder, ProjectTarget> projectTargets)
        {
            var component = components[this];

            component.ReferencingComponents.AddRange(ReferencingComponents.Select(componentBuilder => components[componentBuilder]));
            component.ReferencingProjectTargets.AddRange(ReferencingProjectTargets.Select(projectTargetBuilder => projectTargets[projectTargetBuilder]));
        }

        private struct FileInfo
        {
            public QualifiedName Namespace { get; }
            public bool Exported { get; }

            public FileInfo(QualifiedName ns, bool exported)
            {
                Namespace = ns;
                Exported = exported;
            }
        }
    }
}
