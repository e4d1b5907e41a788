using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Pxi.Resources;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Pxi.SystemModel
{
	/// <summary> The namespace schema object for the PXI system model. </summary>
	[global::Foundation.Preserve(AllMembers = true)]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
	public sealed class PxiSystemModelNamespaceSchema : NamespaceSchema
	{
		/// <summary> The system model namespace. </summary>
		public const string ParsableNamespaceName = "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel";

		/// <summary>
		/// CurrentVersion is passed both to the ParsableNamespaceSchema attribute and to Version in
		/// the constructor, so one constant keeps the two in step.
		/// </summary>
		private const string CurrentVersion = "4.5.0f0";

		/// <summary> Initializes a new instance of the <see cref="PxiSystemModelNamespaceSchema"/> class. </summary>
		public PxiSystemModelNamespaceSchema()
			: base(typeof(PxiSystemModelNamespaceSchema).Assembly)
		{
			Version = CurrentVersion.Parse();
			// Saved designs are accepted back to 4.5.0d0. Raising this value makes designs saved
			// under older versions of this namespace incompatible.
			OldestCompatibleVersion = "4.5.0d0".Parse();
		}

		/// <summary>
		/// Gets the friendly name associated with this namespace based on localized strings.
		/// </summary>
		public override string FeatureSetName => LocalizedStrings.NamespaceFeatureSetName;

		/// <summary>
		/// Gets the namespace name for the system model.
		/// </summary>
		public override string NamespaceName => ParsableNamespaceName;
	}
}
