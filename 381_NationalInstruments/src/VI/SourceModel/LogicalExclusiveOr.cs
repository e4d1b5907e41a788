/*
 * Defines the diagram node for a Boolean exclusive OR with a growable set of inputs, registered
 * with the XML parser under its element name. A visitor that implements IVirtualInstrumentVisitor
 * gets the node-specific callback, and the base visit runs before or after it as the visitor asks.
 * Kind strings used for terminal help are built from the domain name and get a ".Not" suffix when
 * the output terminal is inverted. New input terminals take the data type of the first output
 * terminal, and the first inputs are drawn shifted by 2 units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.VI.SourceModel
{
	public sealed class LogicalExclusiveOr : GrowableArithmeticNode
	{
		public const string ElementName = "LogicalExclusiveOr";

		/// <summary>
		/// Passes PFTypes.Boolean to the growable base along with its size arguments.
		/// </summary>
		public LogicalExclusiveOr() : base(30f, 20f, 10f, PFTypes.Boolean)
		{
		}

		public override XName XmlElementName => XName.Get("LogicalExclusiveOr", "http://www.ni.com/LabVIEW.VI");

		/// <summary>
		/// Parser entry point for this element: it builds an empty node and lets Init fill it from
		/// the create info.
		/// </summary>
		[XmlParserFactoryMethod("LogicalExclusiveOr", "http://www.ni.com/LabVIEW.VI")]
		public static LogicalExclusiveOr Create(IElementCreateInfo elementCreateInfo)
		{
			LogicalExclusiveOr node = new LogicalExclusiveOr();
			((Element)node).Init(elementCreateInfo);
			return node;
		}

		/// <summary>
		/// Any other kind of visitor only gets the base visit; a VI visitor gets the base visit as
		/// well only when BaseCalling is BeforeElementSpecific or AfterElementSpecific.
		/// </summary>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
			if (virtualInstrumentVisitor != null)
			{
				ElementVisitorBaseCalling baseCalling = visitor.BaseCalling;
				if (baseCalling == ElementVisitorBaseCalling.BeforeElementSpecific)
				{
					base.AcceptVisitor(visitor);
				}
				virtualInstrumentVisitor.VisitLogicalExclusiveOr(this);
				if (visitor.BaseCalling == ElementVisitorBaseCalling.AfterElementSpecific)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>
		/// Example: for domain name "D" and an inverted output, this gives
		/// "D:LogicalExclusiveOr.Not"; without inversion it gives "D:LogicalExclusiveOr".
		/// </summary>
		public override string SpecificKind
		{
			get
			{
				string text = DomainName + ":LogicalExclusiveOr";
				if (!InvertibleOutputTerminal.Inverted)
				{
					return text;
				}
				return text + ".Not";
			}
		}

		/// <summary>
		/// Each new vertical chunk adds exactly one input terminal with the same type as the first
		/// output terminal, shifted right by 2 while the node has fewer than two chunks.
		/// </summary>
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			float xOffset = 0f;
			if (VerticalChunkCount < 2)
			{
				xOffset = 2f;
			}
			List<WireableTerminal> list = new List<WireableTerminal>();
			list.Add(new ConfigurableTerminal(Direction.Input, base.OutputTerminals.First<Terminal>().DataType, "i", new SMPoint(xOffset, 0f)));
			return list;
		}

		public override void EnsureView(EnsureViewHints hints)
		{
			base.EnsureView(hints);
			// Hotspots are laid out only for a template hint when no template is set yet; inputs
			// at index 0 and 1 get offset 2 and all later inputs get offset 0.
			if (hints.HasTemplateHint() && base.Template == default(ViewElementTemplate))
			{
				uint index = 0u;
				TerminalSize terminalSize = TerminalHotspots.TerminalSizeFromHeight(base.TerminalHeight);
				foreach (ConfigurableTerminal item in InvertibleInputTerminals)
				{
					float offset = 0f;
					if (index < 2)
					{
						offset = 2f;
					}
					item.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(terminalSize, index, offset, 0f);
					index++;
				}
			}
		}

		/// <summary>
		/// Any terminal that isn't an input, meaning the output, is treated as the XOR result.
		/// </summary>
		private string TerminalHelpIdentifier(Terminal terminal)
		{
			if (terminal.Direction != Direction.Input)
			{
				return ".logical XOR";
			}
			return ".input";
		}

		/// <summary>
		/// Example: an input terminal of a non-inverted node in domain "D" gives
		/// "D:LogicalExclusiveOr.input".
		/// </summary>
		public override string TerminalSpecificKind(Terminal terminal)
		{
			return SpecificKind + TerminalHelpIdentifier(terminal);
		}
	}
}
