using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Namespace schema for the DSP System Diagram Namespace.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class DspSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Consume this item to create a namespace schema.
        /// </summary>
        public DspSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // The version comes from CurrentVersion, so the attribute and this value stay in step.
            Version = CurrentVersion.Parse();
            // The oldest version accepted as compatible is lower than the current 4.5.0f0. It
            // matches the DSP System Model schema.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <summary>
        /// The DSP software namespace in XML form.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Dsp/SystemDiagram";

        /// <summary>
        /// The xml form of the namespace
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// The current version of the namespace
        /// </summary>
        public const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Return a human-readable name for the namespace schema.
        /// </summary>
        public override string FeatureSetName => "Multirate Diagram SystemDesigner System Diagram Plugin";

        /// <summary>
        /// Return the namespace of this schema.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
