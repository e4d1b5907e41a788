/*
 * Defines the StringToByteArray primitive's terminals, its icon layout and a separate terminal id
 * for its error input; the conversion itself is not done here. The private constructor builds two
 * outputs and three inputs into a read-only list in a fixed order, which the accessors, Components
 * and SetIconViewGeometry all index into. TerminalSpecificKind builds a distinct id for the
 * error-in terminal and supplies the base implementation alongside it. EnsureView switches between
 * the icon geometry and the list layouts, and AcceptVisitor dispatches IVirtualInstrumentVisitor
 * visitors to VisitStringToByteArray.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// This VI node converts a string from character encoding
	/// to unsigned byte encoding. For example, a 9 in the input
	/// results in a decimal 57 in the output. When you wire a
	/// string through byte array to string, input string exactly
	/// matches the output string, because the encode
	/// and decode functions are one-to-one functions.
	/// </summary>
	public class StringToByteArray : Primitive
	{
		private const string ElementName = "StringToByteArray";

		/// <summary>
		/// Suffix appended to SpecificKind to form the error-in terminal's id, so a SpecificKind of
		/// "A" gives "A.error in".
		/// </summary>
		private const string OverrideString = ".error in";
		
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		private StringToByteArray()
		{
			var errOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
			var byteOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.UInt8Array1D, "unsigned byte array");
			var inTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "string");
			var encodingTerminal = new NodeTerminal(Direction.Input, StandardLibraryExports.StringEncodingType, "encoding");
			var errInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)");

			// The order is error out, byte array, string, encoding, error in. ErrorInTerminal and
			// TerminalSpecificKind depend on the error input sitting at index 4.
			_terminals = ReadOnlyList.Create(errOutTerminal, byteOutTerminal, inTerminal, encodingTerminal, errInTerminal);

			SetIconViewGeometry();
		}

		public NationalInstruments.SourceModel.NodeTerminal ErrorOutTerminal
		{
			get
			{
				return _terminals[0];
			}
		}

		public NationalInstruments.SourceModel.NodeTerminal ByteArrayOutTerminal
		{
			get
			{
				return _terminals[1];
			}
		}

		public NationalInstruments.SourceModel.NodeTerminal StringInTerminal
		{
			get
			{
				return _terminals[2];
			}
		}

		public NationalInstruments.SourceModel.NodeTerminal EncodingTerminal
		{
			get
			{
				return _terminals[3];
			}
		}

		public NationalInstruments.SourceModel.NodeTerminal ErrorInTerminal
		{
			get
			{
				return _terminals[4];
			}
		}

		public override IEnumerable<NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}

		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static StringToByteArray Create(IElementCreateInfo elementCreateInfo)
		{
			var ca = new StringToByteArray();
			ca.Initialize(elementCreateInfo);

			return ca;
		}

		public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
		{
			var vivisitor = visitor as IVirtualInstrumentVisitor;

			if (vivisitor != null)
			{
				vivisitor.VisitStringToByteArray(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
		{
			// Hands over the terminal being asked about, ErrorInTerminal as the one to match, the
			// id built from SpecificKind plus the suffix, and the base implementation, and returns
			// whatever OverrideSpecificTerminalId gives back.
			return OverrideTerminalId.OverrideSpecificTerminalId(
				terminal,
				ErrorInTerminal,
				SpecificKind + OverrideString,
				base.TerminalSpecificKind);
		}

		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Icon)
				{
					SetIconViewGeometry();
				}
				else
				{
					ArrangeListView();
				}
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}
		}

		private void SetIconViewGeometry()
		{
			// the square is 20 units tall, 40 wide
			Bounds = new SMRect(Left, Top, 40, 20);
			var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			// Errors run along y 15 and data along y 5 on both sides: error out and the byte array
			// sit on the right edge, string and error in sit on the left, and encoding sits at the
			// top midpoint, x 20 of the 40-unit width.
			nodeTerminals[0].Hotspot = new SMPoint(40, 15);
			nodeTerminals[1].Hotspot = new SMPoint(40, 5);
			nodeTerminals[2].Hotspot = new SMPoint(0, 5);
			nodeTerminals[3].Hotspot = new SMPoint(20, 0);
			nodeTerminals[4].Hotspot = new SMPoint(0, 15);
		}
	}
}
