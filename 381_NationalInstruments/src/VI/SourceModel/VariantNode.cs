using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.VI;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>Node indicating a primitive</summary>
	//@doc@ SessionToRefnum
	public class SessionToRefnum : Node, IDfirBuilderNodeProvider
	{
		/// <summary>The name of the Primitive XML element.</summary>
		public const string ElementName = "SessionToRefnum";
		
		private readonly FiveItemEnumerable<Element> _terminals;

		/// <summary>Constructor.</summary>
		protected SessionToRefnum()
		{
			_terminals = new FiveItemEnumerable<Element>
			{
				Item0 = new NodeTerminal(Direction.Out, PFTypes.Error, "error out"),
				Item1 = new NodeTerminal(Direction.Out, PFTypes.GenericRefnum, "Refnum"),
				Item2 = new NodeTerminal(Direction.In, PFTypes.Error, "error in (no error)"),
				Item3 = new NodeTerminal(Direction.In, PFTypes.UInt64, "Session"),
				Item4 = new NodeTerminal(Direction.In, PFTypes.Void, "Class Type")
			};
			// The icon geometry is set during construction so the node has bounds and hotspots
			// before Init loads any saved state or a view is requested.
			SetIconViewGeometry();
		}
		
		/// <summary>The XML element name.</summary>
		/// <remarks>The XML element name for SessionToRefnumPrimitive is SessionToRefnum.</remarks>
		//@doc@ SessionToRefnumXmlElementName
		public override XName XmlElementName => XName.Get(ElementName, LabVIEWNamespaces.LabVIEWVINamespace);

		/// <summary>Factory method.</summary>
		/// <param name="elementCreateInfo">Information about the element.</param>
		//@doc@ CreateSessionToRefnum
		[XmlParserFactoryMethodAttribute(ElementName, LabVIEWNamespaces.LabVIEWVINamespace)]
		public static SessionToRefnum Create(IElementCreateInfo elementCreateInfo)
		{
			var newElement = new SessionToRefnum();
			// Init runs after the constructor, so the terminals already exist when the saved
			// element data is applied to them.
			newElement.Init(elementCreateInfo);
			return newElement;
		}
		
		/// <summary>[DynamicProperties]</summary>
		/// <param name="hints">Element view event hints.</param>
		//@doc@ SessionToRefnumEnsureView
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change rebuilds the whole layout. A bounds-only change rearranges just
			// the outputs, and only outside the template branch, so a hint that carries both is
			// handled as a template change.
			if (hints.HasTemplateHint())
			{
				// The icon view uses the fixed 40 x 40 hotspot layout. Any other template is laid
				// out by the list-view helper, which ignores those hotspots.
				if (this.Template == ViewElementTemplate.Icon)
				{
					SetIconViewGeometry();
				}
				else
				{
					this.ArrangeListView();
				}

			}
			else if (hints.HasBoundsHint())
			{
				this.ArrangeListViewOutputs();
			}
		}
		
		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 40, 40);
			// The array order matches Item0 to Item4, so each hotspot below belongs to the
			// terminal in the same slot; changing the slot order without changing these lines
			// moves terminals to the wrong edge.
			var nodeterminals = _terminals.OfType<NodeTerminal>().ToArray();	
			// Outputs sit on the right edge (x = 40) and inputs on the left edge (x = 0), with the
			// error terminals at the bottom row (y = 35).
			nodeterminals[0].Hotspot = new SMPoint(40, 35);
			nodeterminals[1].Hotspot = new SMPoint(40, 5);
			nodeterminals[2].Hotspot = new SMPoint(0, 35);
			nodeterminals[3].Hotspot = new SMPoint(0, 15);
			nodeterminals[4].Hotspot = new SMPoint(0, 5);
		}

		/// <summary>[IDfirBuilderNodeProvider]</summary>
		/// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo" />.</param>
		/// <param name="helper">The DFIR builder helper.</param>
		//@doc@ SessionToRefnumIDfirBuilderNodeProviderBuildDfirNode
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler node is created the same way every time; terminalInfo and helper are
			// not used, and Create gets null as its argument.
			return SessionToRefnumPrimitive.Create(null);
		}
		
		/// <summary>[DynamicProperties]</summary>
		//@doc@ SessionToRefnumNodeTerminalsPropertySymbol
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SessionToRefnum>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>[DynamicProperties]</summary>
		//@doc@ SessionToRefnumTerminalsElement
		public override IEnumerable<Element> Components => _terminals;
	}
	/// <summary>Node indicating a primitive</summary>
	//@doc@ ToVariant
	public class ToVariant : Node, IDfirBuilderNodeProvider
	{
		/// <summary>The name of the Primitive XML element.</summary>
		public const string ElementName = "ToVariant";
		
		private readonly TwoItemEnumerable<Element> _terminals;

		/// <summary>Constructor.</summary>
		protected ToVariant()
		{
			// Item0 is the variant output and Item1 the "anything" input; SetIconViewGeometry
			// relies on this order.
			_terminals = new TwoItemEnumerable<Element>
			{
				Item0 = new NodeTerminal(Direction.Out, PFTypes.Variant, "variant"),
				Item1 = new NodeTerminal(Direction.In, PFTypes.Void, "anything")
			};
			SetIconViewGeometry();
		}
		
		/// <summary>The XML element name.</summary>
		/// <remarks>The XML element name for ToVariantPrimitive is ToVariant.</remarks>
		//@doc@ ToVariantXmlElementName
		public override XName XmlElementName => XName.Get(ElementName, LabVIEWNamespaces.LabVIEWVINamespace);

		/// <summary>Factory method.</summary>
		/// <param name="elementCreateInfo">Information about the element.</param>
		//@doc@ CreateToVariant
		[XmlParserFactoryMethodAttribute(ElementName, LabVIEWNamespaces.LabVIEWVINamespace)]
		public static ToVariant Create(IElementCreateInfo elementCreateInfo)
		{
			var newElement = new ToVariant();
			newElement.Init(elementCreateInfo);
			return newElement;
		}
		
		/// <summary>[DynamicProperties]</summary>
		/// <param name="hints">Element view event hints.</param>
		//@doc@ ToVariantEnsureView
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (this.Template == ViewElementTemplate.Icon)
				{
					SetIconViewGeometry();
				}
				else
				{
					this.ArrangeListView();
				}

			}
			else if (hints.HasBoundsHint())
			{
				this.ArrangeListViewOutputs();
			}
		}
		
		private void SetIconViewGeometry()
		{
			// This icon is only 10 units tall, so both terminals sit at mid-height, y = 5, one on
			// each edge of the 30-unit width.
			Bounds = new SMRect(Left, Top, 30, 10);
			var nodeterminals = _terminals.OfType<NodeTerminal>().ToArray();	
			nodeterminals[0].Hotspot = new SMPoint(30, 5);
			nodeterminals[1].Hotspot = new SMPoint(0, 5);
		}

		/// <summary>[IDfirBuilderNodeProvider]</summary>
		/// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo" />.</param>
		/// <param name="helper">The DFIR builder helper.</param>
		//@doc@ ToVariantIDfirBuilderNodeProviderBuildDfirNode
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler node is created the same way every time; terminalInfo and helper are
			// not used.
			return ToVariantPrimitive.Create(null);
		}
		
		/// <summary>[DynamicProperties]</summary>
		//@doc@ ToVariantNodeTerminalsPropertySymbol
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ToVariant>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>[DynamicProperties]</summary>
		//@doc@ ToVariantTerminalsElement
		public override IEnumerable<Element> Components => _terminals;
	}
	/// <summary>Node indicating a primitive</summary>
	//@doc@ VariantToData
	public class VariantToData : Node, IDfirBuilderNodeProvider
	{
		/// <summary>The name of the Primitive XML element.</summary>
		public const string ElementName = "VariantToData";
		
		private readonly FiveItemEnumerable<Element> _terminals;

		/// <summary>
		/// This text becomes the suffix of the override kind for the error-in terminal; it does not
		/// match that terminal's "error in (no error)" label.
		/// </summary>
		private const string OverrideString = "error in";

		/// <summary>Constructor.</summary>
		protected VariantToData()
		{
			_terminals = new FiveItemEnumerable<Element>
			{
				Item0 = new NodeTerminal(Direction.In, PFTypes.Error, "error in (no error)"),
				Item1 = new NodeTerminal(Direction.Out, PFTypes.Error, "error out"),
				Item2 = new NodeTerminal(Direction.In, PFTypes.Variant, "variant"),
				Item3 = new NodeTerminal(Direction.In, PFTypes.Variant, "type"),
				Item4 = new NodeTerminal(Direction.Out, PFTypes.Variant, "data")
			};
			SetIconViewGeometry();
		}
		
		/// <summary>The XML element name.</summary>
		/// <remarks>The XML element name for VariantToDataPrimitive is VariantToData.</remarks>
		//@doc@ VariantToDataXmlElementName
		public override XName XmlElementName => XName.Get(ElementName, LabVIEWNamespaces.LabVIEWVINamespace);

		/// <summary>Factory method.</summary>
		/// <param name="elementCreateInfo">Information about the element.</param>
		//@doc@ CreateVariantToData
		[XmlParserFactoryMethodAttribute(ElementName, LabVIEWNamespaces.LabVIEWVINamespace)]
		public static VariantToData Create(IElementCreateInfo elementCreateInfo)
		{
			var newElement = new VariantToData();
			newElement.Init(elementCreateInfo);
			return newElement;
		}
		
		/// <summary>[DynamicProperties]</summary>
		/// <param name="hints">Element view event hints.</param>
		//@doc@ VariantToDataEnsureView
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (this.Template == ViewElementTemplate.Icon)
				{
					SetIconViewGeometry();
				}
				else
				{
					this.ArrangeListView();
				}

			}
			else if (hints.HasBoundsHint())
			{
				this.ArrangeListViewOutputs();
			}
		}
		
		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 40, 40);
			// The order matches Item0 to Item4: error in and error out share the bottom row at y =
			// 35, and "type" (index 3) is the only terminal on the top edge, at (15, 0).
			var nodeterminals = _terminals.OfType<NodeTerminal>().ToArray();	
			nodeterminals[0].Hotspot = new SMPoint(0, 35);
			nodeterminals[1].Hotspot = new SMPoint(40, 35);
			nodeterminals[2].Hotspot = new SMPoint(0, 5);
			nodeterminals[3].Hotspot = new SMPoint(15, 0);
			nodeterminals[4].Hotspot = new SMPoint(40, 5);
		}

		/// <summary>[IDfirBuilderNodeProvider]</summary>
		/// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo" />.</param>
		/// <param name="helper">The DFIR builder helper.</param>
		//@doc@ VariantToDataIDfirBuilderNodeProviderBuildDfirNode
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return VariantToDataPrimitive.Create(null);
		}
		
		/// <summary>[DynamicProperties]</summary>
		//@doc@ VariantToDataNodeTerminalsPropertySymbol
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<VariantToData>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>[DynamicProperties]</summary>
		//@doc@ VariantToDataTerminalsElement
		public override IEnumerable<Element> Components => _terminals;
		
		/// <summary>
		/// Item0 is the "error in" input, so the override below keys off the first slot of the
		/// terminal set; moving that terminal to another slot changes which terminal is overridden.
		/// </summary>
		private Terminal ErrorInTerminal => _terminals.Item0 as Terminal;

		/// <summary>[DynamicProperties]</summary>
		/// <param name="terminal">The source model node or element corresponding to the terminal.</param>
		//@doc@ OverrideVariantToDataTerminalSpecificKind
		public override string TerminalSpecificKind(Terminal terminal)
		{
			// Gives the error-in terminal the kind SpecificKind + ".error in" and leaves every
			// other terminal to the base implementation.
			return OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, SpecificKind + "." + OverrideString, base.TerminalSpecificKind);
		}
	}
	/// <summary>Node indicating a primitive</summary>
	//@doc@ VariantToFlattenedByteArray
	public class VariantToFlattenedByteArray : Node, IDfirBuilderNodeProvider
	{
		/// <summary>The name of the Primitive XML element.</summary>
		public const string ElementName = "VariantToFlattenedByteArray";
		
		private readonly ThreeItemEnumerable<Element> _terminals;

		/// <summary>Constructor.</summary>
		protected VariantToFlattenedByteArray()
		{
			_terminals = new ThreeItemEnumerable<Element>
			{
				Item0 = new NodeTerminal(Direction.In, PFTypes.Variant, "variant"),
				Item1 = new NodeTerminal(Direction.Out, PFTypes.Int16Array1D, "type string"),
				Item2 = new NodeTerminal(Direction.Out, PFTypes.UInt8Array1D, "data string")
			};
			SetIconViewGeometry();
		}
		
		/// <summary>The XML element name.</summary>
		/// <remarks>The XML element name for VariantToFlattenedByteArrayPrimitive is VariantToFlattenedByteArray.</remarks>
		//@doc@ VariantToFlattenedByteArrayXmlElementName
		public override XName XmlElementName => XName.Get(ElementName, LabVIEWNamespaces.LabVIEWVINamespace);

		/// <summary>Factory method.</summary>
		/// <param name="elementCreateInfo">Information about the element.</param>
		//@doc@ CreateVariantToFlattenedByteArray
		[XmlParserFactoryMethodAttribute(ElementName, LabVIEWNamespaces.LabVIEWVINamespace)]
		public static VariantToFlattenedByteArray Create(IElementCreateInfo elementCreateInfo)
		{
			var newElement = new VariantToFlattenedByteArray();
			newElement.Init(elementCreateInfo);
			return newElement;
		}
		
		/// <summary>[DynamicProperties]</summary>
		/// <param name="hints">Element view event hints.</param>
		//@doc@ VariantToFlattenedByteArrayEnsureView
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (this.Template == ViewElementTemplate.Icon)
				{
					SetIconViewGeometry();
				}
				else
				{
					this.ArrangeListView();
				}

			}
			else if (hints.HasBoundsHint())
			{
				this.ArrangeListViewOutputs();
			}
		}
		
		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 40, 40);
			// One input is centered on the left edge at y = 20, halfway down the 40-unit box, and
			// the two outputs are on the right edge at y = 5 and y = 35.
			var nodeterminals = _terminals.OfType<NodeTerminal>().ToArray();	
			nodeterminals[0].Hotspot = new SMPoint(0, 20);
			nodeterminals[1].Hotspot = new SMPoint(40, 5);
			nodeterminals[2].Hotspot = new SMPoint(40, 35);
		}

		/// <summary>[IDfirBuilderNodeProvider]</summary>
		/// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo" />.</param>
		/// <param name="helper">The DFIR builder helper.</param>
		//@doc@ VariantToFlattenedByteArrayIDfirBuilderNodeProviderBuildDfirNode
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return VariantToFlattenedByteArrayPrimitive.Create(null);
		}
		
		/// <summary>[DynamicProperties]</summary>
		//@doc@ VariantToFlattenedByteArrayNodeTerminalsPropertySymbol
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<VariantToFlattenedByteArray>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>[DynamicProperties]</summary>
		//@doc@ VariantToFlattenedByteArrayTerminalsElement
		public override IEnumerable<Element> Components => _terminals;
	}
	/// <summary>Node indicating a primitive</summary>
	//@doc@ SetVariantAttribute
	public class SetVariantAttribute : Node, IDfirBuilderNodeProvider
	{
		/// <summary>The name of the Primitive XML element.</summary>
		public const string ElementName = "SetVariantAttribute";
		
		private readonly OwnerComponentCollection _terminals;

		private const string OverrideString = "error in";

		/// <summary>Constructor.</summary>
		protected SetVariantAttribute()
		{
			// Unlike the other nodes, this one keeps its terminals in an owner collection, filled
			// in a fixed order that SetIconViewGeometry and ErrorInTerminal both index into.
			_terminals = new OwnerComponentCollection(this);
			_terminals.Add(new NodeTerminal(Direction.Out, PFTypes.Error, "error out"));
			_terminals.Add(new NodeTerminal(Direction.Out, PFTypes.Boolean, "replaced"));
			_terminals.Add(new NodeTerminal(Direction.Out, PFTypes.Variant, "variant out"));
			// OverrideString doubles as this terminal's label, so the label and the override kind
			// suffix stay the same text.
			_terminals.Add(new NodeTerminal(Direction.In, PFTypes.Error, OverrideString));
			_terminals.Add(new NodeTerminal(Direction.In, PFTypes.Variant, "value"));
			_terminals.Add(new NodeTerminal(Direction.In, PFTypes.String, "name"));
			_terminals.Add(new NodeTerminal(Direction.In, PFTypes.Variant, "variant"));
			SetIconViewGeometry();
		}
		
		/// <summary>The XML element name.</summary>
		/// <remarks>The XML element name for SetVariantAttributePrimitive is SetVariantAttribute.</remarks>
		//@doc@ SetVariantAttributeXmlElementName
		public override XName XmlElementName => XName.Get(ElementName, LabVIEWNamespaces.LabVIEWVINamespace);

		/// <summary>Factory method.</summary>
		/// <param name="elementCreateInfo">Information about the element.</param>
		//@doc@ CreateSetVariantAttribute
		[XmlParserFactoryMethodAttribute(ElementName, LabVIEWNamespaces.LabVIEWVINamespace)]
		public static SetVariantAttribute Create(IElementCreateInfo elementCreateInfo)
		{
			var newElement = new SetVariantAttribute();
			newElement.Init(elementCreateInfo);
			return newElement;
		}
		
		/// <summary>[DynamicProperties]</summary>
		/// <param name="hints">Element view event hints.</param>
		//@doc@ SetVariantAttributeEnsureView
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (this.Template == ViewElementTemplate.Icon)
				{
					SetIconViewGeometry();
				}
				else
				{
					this.ArrangeListView();
				}

			}
			else if (hints.HasBoundsHint())
			{
				this.ArrangeListViewOutputs();
			}
		}
		
		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 40, 40);
			// The hotspot indices below follow the Add order in the constructor: outputs 0 to 2
			// sit on the right edge (x = 40) and inputs 3 to 6 on the left edge (x = 0), spaced 10
			// apart from y = 35 up to y = 5.
			var nodeterminals = _terminals.OfType<NodeTerminal>().ToArray();	
			nodeterminals[0].Hotspot = new SMPoint(40, 35);
			nodeterminals[1].Hotspot = new SMPoint(40, 15);
			nodeterminals[2].Hotspot = new SMPoint(40, 5);
			nodeterminals[3].Hotspot = new SMPoint(0, 35);
			nodeterminals[4].Hotspot = new SMPoint(0, 25);
			nodeterminals[5].Hotspot = new SMPoint(0, 15);
			nodeterminals[6].Hotspot = new SMPoint(0, 5);
		}

		/// <summary>[IDfirBuilderNodeProvider]</summary>
		/// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo" />.</param>
		/// <param name="helper">The DFIR builder helper.</param>
		//@doc@ SetVariantAttributeIDfirBuilderNodeProviderBuildDfirNode
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return SetVariantAttributePrimitive.Create(null);
		}
		
		/// <summary>[DynamicProperties]</summary>
		//@doc@ SetVariantAttributeNodeTerminalsPropertySymbol
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SetVariantAttribute>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>[DynamicProperties]</summary>
		//@doc@ SetVariantAttributeTerminalsElement
		public override IEnumerable<Element> Components => _terminals;
		
		/// <summary>
		/// Terminals are looked up by position here, so index 3 must stay the "error in" terminal
		/// added fourth in the constructor; reordering the Add calls would attach the override to a
		/// different terminal.
		/// </summary>
		private Terminal ErrorInTerminal => Terminals.ElementAt(3);

		/// <summary>[DynamicProperties]</summary>
		/// <param name="terminal">The source model node or element corresponding to the terminal.</param>
		//@doc@ OverrideSetVariantAttributeTerminalSpecificKind
		public override string TerminalSpecificKind(Terminal terminal)
		{
			// Only the error-in terminal gets the kind SpecificKind + ".error in"; every other
			// terminal falls through to the base implementation.
			return OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, SpecificKind + "." + OverrideString, base.TerminalSpecificKind);
		}
	}
}
