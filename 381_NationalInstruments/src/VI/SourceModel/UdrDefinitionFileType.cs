namespace NationalInstruments.VI.SourceModel
{
	using System.ComponentModel.Composition;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;

	/// <summary>
	/// A file type that creates a new <see cref="UdrDefinition"/> to contain when
	/// saved.
	/// </summary>
	[PartMetadata("ExportIdentifier", ExportIdentifierKey)]
	[ExportFileType("User Defined Refnum",
		"UdrDefinition",
		"Untitled.udr",
		"http://www.ni.com/LabVIEW.VI",
		null,
		false,
		".udr",
		"{1}",
		0.8,
		true,
		"",
		true,
		false,
		true,
		"openDocument {0}",
		true)]
	public sealed class UdrDefinitionFileType : EnvoyManagerFileType
	{
		/// <summary>
		/// Class public constant ExportIdentifierKey
		/// </summary>
		public const string ExportIdentifierKey = "{4A429415-25E9-41A6-924F-73E466900731}";

		/// <inheritdoc/>
		protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
		{
			// The base class creates and locks the file; the cast below assumes its envoy's
			// definition is always a UdrDefinition and throws otherwise.
			var lockedDefinitionFile = base.AddNewEnvoyCore(parent, createInfo);
			var udrDefinition = (UdrDefinition)lockedDefinitionFile.Envoy.ReferenceDefinition;
			//Add our untitled class automatically.
			using (var transaction = udrDefinition.TransactionManager.BeginTransaction("Add untitled class", TransactionPurpose.User))
			{
				udrDefinition.AddNewUntitledClass();
				// Without Commit, disposing the transaction would drop the added class.
				transaction.Commit();
			}
			return lockedDefinitionFile;
		}
	}
}
