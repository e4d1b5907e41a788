using System.ComponentModel.Composition;

using Resources = NationalInstruments.Serial.SystemDesign.Resources.LocalizedStrings;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	/// <summary>
	/// Class that defines the Serial.SystemDesign.SystemModel namespace schema.
	/// </summary>
	[Foundation.Preserve(AllMembers = true)]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[NationalInstruments.SourceModel.Persistence.ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
	public sealed class SerialSystemModelNamespaceSchema : NationalInstruments.SourceModel.Persistence.NamespaceSchema
	{
		/// <summary>
		/// Catalog item names and kind names repeat this literal, so all of them must change
		/// together.
		/// </summary>
		public const string ParsableNamespaceName = "http://www.ni.com/Serial.SystemDesign/SystemModel";
		/// <summary>
		/// This one value sets both the current and the oldest compatible version.
		/// </summary>
		public const string CurrentVersion = "17.0.0d0";

		/// <summary>
		/// Constructor
		/// </summary>
		public SerialSystemModelNamespaceSchema()
			: base(typeof(SerialSystemModelNamespaceSchema).Assembly)
		{
			// Version and OldestCompatibleVersion are parsed from the same constant, so files from
			// any other version fall outside the compatible range.
			Version = NationalInstruments.DynamicProperties.VersionExtensions.Parse(CurrentVersion);
			OldestCompatibleVersion = NationalInstruments.DynamicProperties.VersionExtensions.Parse(CurrentVersion);
		}

		/// <summary>
		/// Gets the feature Name of the parsanble namespace
		/// </summary>
		public override string FeatureSetName
		{
			get { return Resources.LocalizedStrings.SerialSystemModelFeatureName; }
		}

		/// <summary>
		/// Gets the namespace Name of the parsanble namespace
		/// </summary>
		public override string NamespaceName
		{
			get { return ParsableNamespaceName; }
		}
	}
}
