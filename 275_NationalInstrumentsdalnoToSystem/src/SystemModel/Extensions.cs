/*
 * Defines the module kind that every timing and sync catalog item uses for its root, and the
 * SystemModel namespace schema that versions those elements. The schema reports 5.2.0f0 and
 * declares 4.5.0d0 as its oldest compatible version. It also supplies a single forward mutation
 * that moves older PXIe-6674T process names into this namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Pxi.SystemModel;
using Foundation;

namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemModel
{
	[ExportKind(typeof(dalnoToModuleKind))]
	public class dalnoToModuleKind : PxiModuleKind
	{
        /// <summary>
        /// new hides the inherited PxiModuleKind.Name. Code that reaches Name through
        /// dalnoToModuleKind gets this namespace-qualified kind, while access through the base type
        /// still gets the base one.
        /// </summary>
        public new static readonly KindName Name = KindName.Get("dalnoToModule.dalnoToModule", dalnoToLabVIEWExtensionsSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    [PreserveAttribute(AllMembers = true),
    PartCreationPolicy(CreationPolicy.Shared),
    ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
	public sealed class dalnoToLabVIEWExtensionsSystemModelNamespaceSchema : NamespaceSchema
	{
		public const string ParsableNamespaceName = "http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemModel";
		public const string NamespaceSchemaLayerName = "http://www.ni.com/dalnoTo.LabVIEW.Extensions";
		public const string CurrentVersion = "5.2.0f0";
		public dalnoToLabVIEWExtensionsSystemModelNamespaceSchema()
			: base(System.Reflection.Assembly.GetExecutingAssembly())
		{
			Version = VersionExtensions.Parse(CurrentVersion);
			OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
		}

		/// <summary>
		/// This feature set name is a fixed string marked as not localized, whereas the diagram
		/// schema reads its name from LocalizedStrings.
		/// </summary>
		public override string FeatureSetName => LocalizationHelpers.NotLocalized("NI-Sync SystemDesigner Plugin");
	    public override string NamespaceName => ParsableNamespaceName;
	    public override System.Collections.Generic.IEnumerable<NationalInstruments.DynamicProperties.IXmlMutation> Mutations => _mutations;

	    private readonly NationalInstruments.DynamicProperties.IXmlMutation[] _mutations = new NationalInstruments.DynamicProperties.IXmlMutation[] {new dalnoToMutations_4_0_0d0("4.0.0d0", new System.DateTime(2017, 11, 9, 15, 0, 2, System.DateTimeKind.Utc)) };
	}
}
