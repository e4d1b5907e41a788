/*
 * Declares the persistence namespace schema for the MXI devices system diagram, tying the parsable
 * namespace URI to this assembly and to version information. The constructor parses the current
 * and oldest compatible version strings, and the overrides return a feature set name and the
 * namespace URI.
 */
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Mxi.Devices.SystemDiagram.SourceModel;
using NationalInstruments.Mxi.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Mxi.Devices.SystemDiagram.SourceModel
{
    [Foundation.PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ParsableNamespaceSchemaAttribute(ParsableNamespaceName, CurrentVersion)]
    public sealed class MxiDevicesSystemDiagramNamespaceSchema : NamespaceSchema
    {
        #region Public Members

        /// <summary>
        /// The ParsableNamespaceSchema attribute and the NamespaceName override both read this
        /// constant, so they always report the same namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemDiagram";
           
        /// <summary>
        /// Both the attribute and the Version assignment read this value, so raising it updates
        /// both at once. The oldest compatible version in the constructor is a separate literal and
        /// must be changed by hand.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Passing the executing assembly ties the schema to the assembly that contains this class.
        /// </summary>
        public MxiDevicesSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }
        #endregion

        #region Protected/Private/Internal Members

        /// <summary>
        /// This is a required override with no descriptive use.
        /// </summary>
        public override string FeatureSetName
        {
            get
            {
                return "MXI Devices SystemDesigner Plugin";
            }
        }

        /// <summary>
        /// The namespace that with which this namespace schema is associated.
        /// </summary>
        public override string NamespaceName
        {
            get
            {
                return ParsableNamespaceName;
            }
        }

        #endregion
    }
}
