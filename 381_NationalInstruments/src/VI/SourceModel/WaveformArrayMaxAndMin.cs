/*
 * Defines a diagram node that takes one analog waveform input and offers four outputs: the max
 * value, the max index(es), the min value and the min index(es). The constructor fills five
 * terminal slots in a fixed order. Create then calls Init, which announces each terminal as an
 * inserted component. EnsureView switches between a fixed 40x40 icon layout and list layouts. At
 * build time the node becomes a WaveformArrayMaxAndMinPluginNode, and its terminals are serialized
 * through the fixed-terminal property symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.Design;

namespace NationalInstruments.VI.SourceModel
{
	[ExportOverloadInformation("NI:ArrayMaxAndMin")]
	public sealed class WaveformArrayMaxAndMin : Node, IDfirBuilderNodeProvider
	{
        #region Properties and Fields

	    /// <summary>
	    /// Slot order is a layout contract: SetIconViewGeometry treats index 0 as the input and
	    /// indexes 1 to 4 as the outputs, from top to bottom.
	    /// </summary>
	    private FiveItemEnumerable<Element> _terminals;

	    const string ArrayTerminalId = "array";
		const string MaxValueTerminalId = "max value";
		const string MaxIndexTerminalId = "max index(es)";
		const string MinValueTerminalId = "min value";
		const string MinIndexTerminalId = "min index(es)";

        /// <summary>
		/// Gets the name of the XML element for the object.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VINamespaces.VIPluginSchema);
			}
		}

		/// <summary>
		/// The name of the XML element.
		/// </summary>
		public const string ElementName = "WaveformArrayMaxAndMin";

        #endregion

        #region Creation Method
        /// <summary>
        /// Construction must come before Init, because Init walks Components and expects every
        /// terminal slot to be filled already.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaces.VIPluginSchema)]
		public static WaveformArrayMaxAndMin Create(IElementCreateInfo elementCreateInfo)
		{
			WaveformArrayMaxAndMin element = new WaveformArrayMaxAndMin();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

        #region Constructor
        /// <summary>
		/// Constructor.
		/// </summary>
		private WaveformArrayMaxAndMin()
		{
		    _terminals = new FiveItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, ArrayTerminalId);

			// The value outputs are Double and the index outputs are Int32, so the max and min
			// pairs alternate Double, Int32, Double, Int32.
			_terminals.Item1 = new NodeTerminal(Direction.Output,  PFTypes.Double, MaxValueTerminalId);
			_terminals.Item2 = new NodeTerminal(Direction.Output,  PFTypes.Int32, MaxIndexTerminalId);
			_terminals.Item3 = new NodeTerminal(Direction.Output,  PFTypes.Double, MinValueTerminalId);
			_terminals.Item4 = new NodeTerminal(Direction.Output,  PFTypes.Int32, MinIndexTerminalId);
		    // A new node starts with the icon geometry, even before any EnsureView call.
		    SetIconViewGeometry();
		}
		#endregion

        #region EnsureView

        private void SetIconViewGeometry()
        {
            // Keeps the current Left/Top and sets a 40x40 box. The input sits at (0, 5) on the
            // left edge. The outputs sit on the right edge at x 40, at y 5, 15, 25 and 35, which
            // is one output per 10-unit band.
            Bounds = new SMRect(Left, Top, 40, 40);
            // All five slots hold NodeTerminal objects, so the array has five entries in slot
            // order.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            //Inputs
            nodeTerminals[0].Hotspot = new SMPoint(0, 5);
            //Outputs
            nodeTerminals[1].Hotspot = new SMPoint(40, 5);
            nodeTerminals[2].Hotspot = new SMPoint(40, 15);
            nodeTerminals[3].Hotspot = new SMPoint(40, 25);
            nodeTerminals[4].Hotspot = new SMPoint(40, 35);
        }

        /// <summary>
		/// Gets the enumeration of the top-level nodes in the source model, ignoring any trees.
		/// </summary>
		public override IEnumerable<Element> Components
		{
		    get { return _terminals; }
		}

        protected override void Init(IElementCreateInfo info)
        {
            // The base Init runs first, and then each constructor-assigned terminal goes through
            // OnComponentInserted. The constructor only stores the terminals in the slots and does
            // not insert them itself.
            base.Init(info);
            foreach (var component in Components)
            {
                OnComponentInserted(component);
            }
        }

        /// <summary>
        /// Notifies the object to complete any final tasks that are necessary for the user
        /// interface to display properly.
        /// </summary>
        /// <param name="hints">Hints to the ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority over a bounds hint. When only the bounds change, just
            // the outputs are re-arranged onto the right side.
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
            else
            if (hints.HasBoundsHint())
            {
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <summary>
        /// Build DFIR node.
        /// </summary>
        /// <param name="terminalInfo">Terminal information.</param>
        /// <param name="helper">DFIR builder helper.</param>
        /// <returns>DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformArrayMaxAndMinPluginNode.Create(null);
        }
        #endregion

        #region Deserialization/Serialization
        /// <summary>
        /// Exposes the five terminals as a fixed set. The connected fixed-reference serializer
        /// writes them together with their connections.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			ExposeFixedNodeTerminalsProperty<WaveformArrayMaxAndMin>(
				PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
		#endregion
	}
}
