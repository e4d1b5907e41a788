using System.ComponentModel.Composition;
using System.Reflection;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Mxi.SystemDiagram.SourceModel
{
    /// <summary>
    /// Shared creation gives one schema instance per composition container.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class MxiSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace used by files containing the MXI system diagram schema entities.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemDiagram";
        /// <summary>
        /// Files written with this schema carry this version; the constructor accepts files back to
        /// the oldest compatible version.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="MxiSystemDiagramNamespaceSchema"/> class.
        /// </summary>
        public MxiSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            // Files older than this version are not treated as compatible with this schema.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc/>
        public override string FeatureSetName
        {
            get { return "MXI SystemDesigner Plugin"; }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }
    }
}
