using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using Foundation;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Defines the protected VI document type.
	/// </summary>
	[PreserveAttribute(AllMembers = true)]
	[PartMetadata("ExportIdentifier", ExportIdentifierKey)]
	// Don't add InterfaceExport since that's added by the Shell on actual document types
	public sealed class ProtectedVIDocumentType : SourceFileDocumentType
	{
		/// <summary>
		/// Defines the export identifier key for this document.
		/// </summary>
		public const string ExportIdentifierKey = @"{C63E782C-C341-4637-A5C4-6153549774A9}";

		/// <summary>
		/// Defines the Protected Model Definition Type.
		/// </summary>
		public const string ProtectedVIModelDefinitionType = @"NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument";

		/// <inheritdoc />
		public override Document CreateDocument(Envoy envoy)
		{
			// The envoy is not used; each call returns a new ProtectedVIDocument created through
			// Host.
			return Host.CreateInstance<ProtectedVIDocument>();
		}
	}
}
