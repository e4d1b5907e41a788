/*
 * Defines the StringSubset primitive's four terminals and their layout on the diagram; no
 * substring is computed here. The private constructor builds one output and three inputs into a
 * read-only list, and the order of that list sets the indices the accessors read. Create is the
 * entry point the XML parser uses. Components returns that list directly, and EnsureView either
 * restores fixed icon hotspots or falls back to the list layouts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// A string mid locates within string and returns the substring beginning at offset that is length characters long.
	/// If offset plus (length - 1) exceeds the length of string, the substring begins at offset and terminates at the end of the string.
	/// </summary>
	public class StringSubset : Primitive
	{
		private const string ElementName = "StringSubset";

		/// <summary>
		/// Holds the substring output at index 0, then length, offset and the input string; the
		/// accessors hard-code these indices.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		private StringSubset()
		{
			var outTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "substring");
			var lengthTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, "length (rest)");
			var offsetTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, "offset (0)");
			var inTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "string");

			// The order of this list must match the indices used in the accessors and in
			// SetIconViewGeometry.
			_terminals = ReadOnlyList.Create(outTerminal, lengthTerminal, offsetTerminal, inTerminal);

			SetIconViewGeometry();
		}

		public NationalInstruments.SourceModel.NodeTerminal StringOutTerminal
		{
			get
			{
				return _terminals[0];
			}
		}

		public NationalInstruments.SourceModel.NodeTerminal LengthTerminal
		{
			get
			{
				return _terminals[1];
			}
		}

		public NationalInstruments.SourceModel.NodeTerminal OffsetInTerminal
		{
			get
			{
				return _terminals[2];
			}
		}

		public NationalInstruments.SourceModel.NodeTerminal StringInTerminal
		{
			get
			{
				return _terminals[3];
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
		public static StringSubset Create(IElementCreateInfo elementCreateInfo)
		{
			var sv = new StringSubset();
			sv.Initialize(elementCreateInfo);

			return sv;
		}

		public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
		{
			var vivisitor = visitor as IVirtualInstrumentVisitor;

			if (vivisitor != null)
			{
				vivisitor.VisitStringSubset(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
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
			Bounds = new SMRect(Left, Top, 40.0, 40.0);
			// OfType over a list of NodeTerminal keeps all four terminals in list order, so index
			// 0 is the output and index 3 is the input string.
			var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			// The output sits on the right edge of the 40-unit box at y 5. The three inputs sit on
			// the left edge at y 35, 25 and 5, so length is lowest and string is level with the
			// output.
			nodeTerminals[0].Hotspot = new SMPoint(40.0, 5.0);
			nodeTerminals[1].Hotspot = new SMPoint(0.0, 35.0);
			nodeTerminals[2].Hotspot = new SMPoint(0.0, 25.0);
			nodeTerminals[3].Hotspot = new SMPoint(0.0, 5.0);
		}
	}
}
