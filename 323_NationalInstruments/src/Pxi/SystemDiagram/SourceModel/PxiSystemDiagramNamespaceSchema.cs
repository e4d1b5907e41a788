/*
 * Declares the shared schema that identifies PxiSystemDiagram files by their namespace URI, names
 * the feature set that owns them, and sets the current and oldest compatible file versions in the
 * constructor. NamespaceName returns the same URI constant that the ParsableNamespaceSchema
 * attribute is given, so the attribute and the property always agree on the namespace.
 */
using System.ComponentModel.Composition;
using Foundation;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Pxi.SystemDiagram.SourceModel
{
    /// <summary>
    /// DefaultNamespaceSchema for the PxiSystemDiagram namespace.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class PxiSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace of the file format for the PxiSystemDiagramNamespace.
        /// </summary>
        /// <remarks>
        /// * SourceModel.xhtml#ParsableNamespaceRestrictions
        /// </remarks>
        public const string ParsableNamespaceName = "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemDiagram";

        /// <summary>
        /// Used both by the ParsableNamespaceSchema attribute and by the Version set in the
        /// constructor, so a change here updates both places at once.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Constructor
        /// </summary>
        public PxiSystemDiagramNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get
            {
                return "PXI SystemDesigner Plugin";
            }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get
            {
                return ParsableNamespaceName;
            }
        }
    }
}
