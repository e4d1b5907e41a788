/*
 * Defines the persistence schema for one namespace and ties it to the executing assembly. The
 * constructor parses the current and oldest compatible versions, and the two overrides report a
 * feature label and the namespace name. The shared creation policy makes MEF reuse a single
 * instance.
 */
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
    /// <summary>
    /// This @NamespaceSchema represents the LabVIEW.DspDiagram.Nodes.Memory namespace.
    /// </summary>
    [ParsableNamespaceSchema("http://www.ni.com/LabVIEW.DspDiagram.Nodes.Memory", "4.5.0f0")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    sealed internal class DspDiagramMemoryNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.DspDiagram.Nodes.Memory";

        /// <summary>
        /// The schema version.
        /// </summary>
        public const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Initializes a new instance of DspDiagramMemoryNamespaceSchema.
        /// </summary>
        public DspDiagramMemoryNamespaceSchema()
            : base(System.Reflection.Assembly.GetExecutingAssembly())
        {
            // The attribute repeats this version string as its own literal, so the two must be
            // changed together.
            Version = CurrentVersion.Parse();
            // This lower bound is a literal, so raising CurrentVersion leaves it unchanged unless
            // it is edited here too.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc/>
        public override string FeatureSetName
        {
            // The label is a fixed string passed through NotLocalized rather than a resource
            // lookup.
            get { return "Multirate Diagram Memory Nodes".NotLocalized(); }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            // This matches the attribute's name only while both literals agree.
            get { return ParsableNamespaceName; }
        }
    }
}
