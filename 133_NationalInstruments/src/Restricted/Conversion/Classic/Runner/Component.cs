using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Internal helper class to track components in the classic source project.
    /// It holds the conversion entries of the component and the components and
    /// project targets that reference it.
    /// </summary>
    internal class Component
    {
        internal string Name { get; set; }

        /// <summary>
        /// Keyed by entry, so the same entry passed twice to the constructor throws on Add.
        /// </summary>
        private readonly Dictionary<ConversionEntry, FileInfo> _files = new Dictionary<ConversionEntry, FileInfo>();

        internal HashSet<Component> ReferencingComponents { get; } = new HashSet<Component>();

        internal HashSet<ProjectTarget> ReferencingProjectTargets { get; } = new HashSet<ProjectTarget>();

        internal Component(IEnumerable<Tuple<ConversionEntry, QualifiedName, bool>> componentFiles, QualifiedName commonNamespace, ConversionMessage componentizationMessage)
        {
            foreach (var file in componentFiles)
            {
                _files.Add(file.Item1, new FileInfo(file.Item2, file.Item3));
            }

            CommonNamespace = commonNamespace;
            ComponentizationMessage = componentizationMessage;
        }

        /// <summary>
        /// No order is guaranteed for the entries.
        /// </summary>
        internal IEnumerable<ConversionEntry> ConversionEntries => _files.Keys;

        internal QualifiedName CommonNamespace { get; }

        internal QualifiedName GetNamespace(ConversionEntry entry)
        {
            // Throws for an entry that is not part of this component.
            return _files[entry].Namespace;
        }

        internal bool GetExported(ConversionEntry entry)
        {
            return _files[entry].Exported;
        }

        internal ConversionMessage ComponentizationMessage { get; }

        private struct FileInfo
        {
            public QualifiedName Namespace { get; }

            /// <summary>
            /// Whether or not the converted definition should be set to publicAccessible.
            /// For example, if a converted component is saved into a library (lvlib), the converted
            /// definitions should be publicAccessible.
            /// </summary>
            public bool Exported { get; }

            public FileInfo(QualifiedName ns, bool exported)
            {
                Namespace = ns;
                Exported = exported;
            }
        }
    }
}
