using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
	/// <summary>
	/// The M of MVC for the String To IP Address node
	/// </summary>
	public class StringToIpAddress : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The width of the node
		/// </summary>
		public const float NodeWidth = 40;
		/// <summary>
		/// The height of the node
		/// </summary>
		public const float NodeHeight = 20;

		/// <summary>
		/// The element name of the StringToIpAddress node
		/// </summary>
		public const string ElementName = "StringToIpAddress";

		
		/// <summary>
		/// Starts false, the same default that MultipleOutputPropertySymbol declares.
		/// </summary>
		private bool _multipleOutput;
		private OwnerComponentCollection _components;

		/// <summary>
		/// Private constructor to prevent instantiation - use the create method instead.
		/// </summary>
		private StringToIpAddress ()
		{
			// Runs before _components exists and before Init. It may touch only the terminal
			// fields, which their initializers have already set.
			SetIconViewGeometry ();
			_components = new OwnerComponentCollection (this);
		}

		/// <summary>
		/// The create method to be used to create this element
		/// </summary>
		/// <param name="elementCreateInfo">The IElementCreateInfo for the element being created</param>
		/// <returns>The created StringToIpAddress node</returns>
		[XmlParserFactoryMethod (ElementName, "http://www.ni.com/LabVIEW.DataComms")]
		public static StringToIpAddress Create (IElementCreateInfo elementCreateInfo)
		{
			var newNode = new StringToIpAddress ();
			newNode.Init (elementCreateInfo);
			return newNode;
		}

		/// <summary>
		/// Declare the XML name and namespace associated with this node
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get (ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
		}

		/// <summary>
		/// Initializes the element.
		/// </summary>
		protected override void Init (IElementCreateInfo info)
		{
			base.Init (info);
			_components.Add (_netAddressTerminal);
			_components.Add (_nameTerminal);
		}

		/// <summary>
		/// Multiple output
		/// </summary>
		public bool MultipleOutput
		{
			get { return _multipleOutput; }
			set
			{
				// Only a real change is recorded, so assigning the current value adds no
				// transaction item.
				if (_multipleOutput != value)
				{
					var oldMultipleOutput = _multipleOutput;
					_multipleOutput = value;
					// The callback writes the field, not the property, so replaying the change
					// does not enlist another item.
					TransactionRecruiter.EnlistPropertyItem (this, "MultipleOutput", oldMultipleOutput, _multipleOutput, (c, _) => _multipleOutput = c, TransactionHints.Semantic);
				}
			}
		}


		/// <summary>
		/// net address
		/// </summary>
		public NodeTerminal NetAddressTerminal
		{
			get { return _netAddressTerminal; }
		}

		/// <summary>
		/// name
		/// </summary>
		public NodeTerminal NameTerminal
		{
			get { return _nameTerminal; }
		}


		/// <summary>
		/// The StringToIpAddress Node contains the nodeTerminals as its child elements
		/// and these need to be initialized.
		/// </summary>
		public override IEnumerable<Element> Components
		{
			get { return _components; }
		}

		/// <inheritdoc/>
		public override void EnsureView (EnsureViewHints hints)
		{
			// Visibility takes precedence. When both flags are set, the early return skips the
			// geometry branch.
			if (hints.HasFlag (EnsureViewHints.Visibility))
			{
				if (Template == ViewElementTemplate.Icon)
				{
					SetIconViewGeometry ();
				}
				else
				{
					ArrangeListView ();
				}
				return;
			}
			// Reached only without the Visibility flag. ArrangeListViewOutputs is then called
			// regardless of Template.
			if (hints.HasFlag (EnsureViewHints.Geometry))
			{
				ArrangeListViewOutputs ();
			}
		}

		private void SetIconViewGeometry ()
		{
			Bounds = new SMRect (Left, Top, NodeWidth, NodeHeight);
			// NodeHeight / 4 is 5, so both terminals sit 5 units down: net address on the right
			// edge at x 40 and name on the left edge at x 0.
			_netAddressTerminal.Hotspot = new SMPoint (NodeWidth, NodeHeight / 4);
			_nameTerminal.Hotspot = new SMPoint (0, NodeHeight / 4);
		}

		/// <summary>
		/// This function is responsible for inserting the string to ip address primitive
		/// </summary>
		/// <param name="terminalInfo">Holds the DataType for each named terminal.</param>
		/// <param name="helper">Helper that exposes commonly used dfir building functionality.</param>
		/// <returns>The string to ip address Dfir node that is inserted into the block diagram.</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode (PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// MultipleOutput is read when the node is built. A later change takes effect only on
			// the next build.
			return new StringToIpAddressNode (null, terminalInfo, _multipleOutput);
		}

		/// <summary>
		/// Defines a mapping between a PropertySymbol and the node expressing the property.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<StringToIpAddress> (PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// The property symbol implementation for the multiple outputs property
		/// </summary>
		public static readonly PropertySymbol MultipleOutputPropertySymbol = ExposeStaticProperty (
			"MultipleOutput",
			(StringToIpAddress obj) => obj.MultipleOutput,
			(StringToIpAddress obj, object value) => obj.MultipleOutput = (bool)value,
			PropertySerializers.BooleanSerializer,
			false);

		/// <summary>
		/// The address comes out as a UInt32.
		/// </summary>
		private readonly NodeTerminal _netAddressTerminal = new NodeTerminal (Direction.Output, PFTypes.UInt32, "net address");

		private readonly NodeTerminal _nameTerminal = new NodeTerminal (Direction.Input, PFTypes.String, "name");
	}
}
