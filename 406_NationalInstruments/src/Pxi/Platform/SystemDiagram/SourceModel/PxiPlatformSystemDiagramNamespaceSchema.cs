using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using Foundation;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.SourceModel
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class PxiPlatformSystemDiagramNamespaceSchema : NamespaceSchema
    {
        #region Constants

        /// <summary>
        /// String constant for the namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemDiagram";

        /// <summary>
        /// Version strings keep the format used by Parse; OldestCompatibleVersion must never be
        /// later than CurrentVersion.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        #endregion Constants

        /// <summary>
        /// Create an instance of the PxiPlatformSystemDiagramNamespaceSchema class.
        /// </summary>
        public PxiPlatformSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            // Content saved with versions from 4.5.0d0 onward is accepted as compatible.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <summary>
        /// Gets the name of the feature set to which this namespace schema belongs.
        /// </summary>
        public override string FeatureSetName
        {
            // Names the feature set this schema belongs to.
            get { return "PXI Platform SystemDesigner Plugin"; }
        }

        /// <summary>
        /// Gets the name of the current <see cref="NamespaceSchema" />.
        /// </summary>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }
    }
}
