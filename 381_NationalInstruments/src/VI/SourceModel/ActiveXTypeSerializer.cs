/*
 * Converts an ActiveX refnum type to a text id and back. GenerateTypeId joins three GUIDs with
 * commas: type library, coclass and interface, in that order. ParseType splits the id in the same
 * order. It then asks the ActiveX library manager, through the composed Host, to build the
 * matching type. If no type comes back, it builds a placeholder from the same GUIDs.
 */
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.Globalization;
using System.Runtime.InteropServices;
using NationalInstruments.DataTypes;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls.Design;
using NationalInstruments.NativeTarget;
using NationalInstruments.NickelGen;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persisted;
using NationalInstruments.SourceModel.Persistence;

#endregion Using Directives

namespace NationalInstruments.VI.SourceModel
{
	#region ActiveXTypeSerializer
	[ExportCustomTypeSerializerAttribute("COM")]
	public class ActiveXTypeSerializer : ICustomTypeSerializer
	{
		/// <inheritdoc />
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",  MessageId = "0", Justification="Host is imported through composition.")]
		[System.ComponentModel.Composition.Import]
		public ICompositionHost Host { get; set; }

		/// <inheritdoc />
		public string GenerateTypeId(ValriTor type, DataTypeReferenceTable typeTable)
		{
			if (ActiveXNITypeHelper.IsActiveXRefnum(type))
			{
				// The "N" format gives 32 hex digits with no hyphens or braces, so the only commas
				// in the id are the two separators.
				var typeLibraryGuid = ActiveXNITypeHelper.GetTypeLibraryGuid(type).ToString("N", CultureInfo.InvariantCulture);
				var coClassGuid = ActiveXNITypeHelper.GetCoClassGuid(type).ToString("N", CultureInfo.InvariantCulture);
				var ifaceGuid = ActiveXNITypeHelper.GetInterfaceGuid(type).ToString("N", CultureInfo.InvariantCulture);
				return typeLibraryGuid + "," +
					coClassGuid + "," +
					ifaceGuid;
			}

			// Types that are not ActiveX refnums get an empty id.
			return string.Empty;
		}

		/// <inheritdoc />
		public ValriTor ParseType(string typeId, IDataTypeParser typeParser)
		{
			// The id must hold at least three comma-separated parts. An empty id splits into one
			// part, so guids[1] throws IndexOutOfRangeException. A part that is not a valid GUID
			// makes the Guid constructor throw FormatException.
			var guids = typeId.Split(',');

			var tlbGuid = new Guid(guids[0]);
			var cloGuid = new Guid(guids[1]);
			var ifaceGuid = new Guid(guids[2]);

			// Host is set by composition and must be present before this call.
			var activeXType = ActiveXLibraryManagerHelper.CreateValriTorForActiveXClass(this.Host, tlbGuid, cloGuid, ifaceGuid);
			if (activeXType.IsUnset())
			{
				// If we can't find the right type library, create a place holding type
				activeXType = ActiveXNITypeHelper.CreatePlaceholderActiveXType(tlbGuid, ifaceGuid, cloGuid);
			}
			return activeXType;
		}
	}
	#endregion ActiveXTypeSerializer
}
