/*
 * Defines the node that reads several elements from a network stream. A reference and an error
 * pass through it. Timeout, element count and an optional data type come in, and data plus a
 * timed-out flag go out. Its terminals live in an OwnerComponentCollection that the constructor
 * creates and Init fills, so the data type terminal can later be removed and reinserted. After
 * compilation, ReflectDfirToSourceModel compares the built NetworkStreamsReadMultipleElementsNode
 * with this node and adds or drops the data type terminal to match. HasDataTypeTerminal detects
 * that terminal by counting components.
 */
using NationalInstruments.Restricted.DataComms.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using XnodeTerminal = NationalInstruments.SourceModel.NodeTerminal;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    public class NetworkStreamsReadMultipleElements : NetworkStreamsBase, IDfirSourceModelReflector
    {
        #region construction and initialization

        /// <summary>
        /// Shared by XmlElementName and the factory attribute, so changing it renames the element
        /// for both writing and parsing.
        /// </summary>
        public const string ElementName = "NWStreamReadMultipleElements";

        public override XName XmlElementName => XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static NetworkStreamsReadMultipleElements Create(IElementCreateInfo elementCreateInfo)
        {
            var inst = new NetworkStreamsReadMultipleElements();
            inst.Init(elementCreateInfo);
            return inst;
        }

        /// <summary>
        /// Runs base.Init first and then adds the nine terminals in this order. The order fixes
        /// indexes: data type lands at index 4, after refIn, refOut, errIn and errOut, which is the
        /// index ReflectDfirToSourceModel reinserts it at.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            _components.Add(_refIn);
            _components.Add(_refOut);
            _components.Add(_errIn);
            _components.Add(_errOut);
            _components.Add(_dataType);
            _components.Add(_timeout);
            _components.Add(_timedOut);
            _components.Add(_data);
            _components.Add(_elementNumber);
        }

        /// <summary>
        /// The collection must exist before Init runs, because Create calls Init right after
        /// construction and Init adds to it. The collection is owned by this node.
        /// </summary>
        protected NetworkStreamsReadMultipleElements()
        {
            _components = new OwnerComponentCollection(this);
        }

        protected override void SetIconViewGeometry()
        {
            // Keeps the node's corner and sizes it to a LargeIconSize square.
            Bounds = new SMRect(Left, Top, LargeIconSize, LargeIconSize);
            // Outputs take slots 3 to 0 (error out, timed out, data, reference out), positioned by
            // the helper from the icon size.
            _errOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, LargeIconSize, 3);
            _timedOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, LargeIconSize, 2);
            _data.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, LargeIconSize, 1);
            _refOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, LargeIconSize, 0);
            // Element count sits on the top edge, 5 units left of centre. With a LargeIconSize of
            // 40 that is x = 15.
            _elementNumber.Hotspot = new SMPoint(LargeIconSize / 2 - 5, 0);
            // Inputs take slots 3 to 0: error in, timeout, data type, reference in.
            _errIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _timeout.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _dataType.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _refIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);

        }

        /// <summary>
        /// Nine components means the data type terminal is present, and eight means it was removed.
        /// The test holds only while the data type terminal is the sole component ever added or
        /// removed.
        /// </summary>
        bool HasDataTypeTerminal()
        {
            return Components.Count() == 9;
        }

        #endregion


        #region Fixed Terminals

        /// <summary>
        /// Both reference terminals use the non-generic read reference type. Data comes out as a 1D
        /// double array, and the data type input is declared as Double.
        /// </summary>
        readonly XnodeTerminal _errOut = new XnodeTerminal(Direction.Output, PFTypes.Error, NetworkStreamsBaseNode.ErrorOutTerminalName);
        readonly XnodeTerminal _timedOut = new XnodeTerminal(Direction.Output, PFTypes.Boolean, NetworkStreamsBaseNode.TimedOutTerminalName);
        readonly XnodeTerminal _data = new XnodeTerminal(Direction.Output, PFTypes.DoubleArray1D, NetworkStreamsBaseNode.DataOutTerminalName);
        readonly XnodeTerminal _refOut = new XnodeTerminal(Direction.Output, NetworkStreamsBaseNode.ReadNetworkStreamsReferenceType, NetworkStreamsBaseNode.ReferenceOutTerminalName);
        readonly XnodeTerminal _elementNumber = new XnodeTerminal(Direction.Input, PFTypes.Int32, NetworkStreamsBaseNode.NumberOfElementsTerminalName);
        readonly XnodeTerminal _errIn = new XnodeTerminal(Direction.Input, PFTypes.Error, NetworkStreamsBaseNode.ErrorInTerminalName);
        readonly XnodeTerminal _timeout = new XnodeTerminal(Direction.Input, PFTypes.Int32, NetworkStreamsBaseNode.TimeoutTerminalName);
        readonly XnodeTerminal _dataType = new XnodeTerminal(Direction.Input, PFTypes.Double, NetworkStreamsBaseNode.DataTypeTerminalName);
        readonly XnodeTerminal _refIn = new XnodeTerminal(Direction.Input, NetworkStreamsBaseNode.ReadNetworkStreamsReferenceType, NetworkStreamsBaseNode.ReferenceInTerminalName);
        /// <summary>
        /// A mutable collection rather than a fixed list, so the terminal set can shrink to eight
        /// and grow back to nine.
        /// </summary>
        readonly OwnerComponentCollection _components;
        #endregion

        #region Public Properties

        /// <summary>
        /// Exposes this type's fixed terminals as a dynamic property, persisted with
        /// NodeTerminalsConnectedFixedReferenceSerializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<NetworkStreamsReadMultipleElements>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        public NodeTerminal RefInTerminal => _refIn;

        public NodeTerminal RefOutTerminal => _refOut;

        public NodeTerminal ErrInTerminal => _errIn;

        public NodeTerminal ErrOutTerminal => _errOut;

        public NodeTerminal DataTypeTerminal => _dataType;

        public NodeTerminal TimeoutTerminal => _timeout;

        public NodeTerminal TimedOutTerminal => _timedOut;

        public NodeTerminal DataOutTerminal => _data;

        public NodeTerminal ElementsNumberTerminal => _elementNumber;

        /// <summary>
        /// Returns the live collection, so removals and insertions made by ReflectDfirToSourceModel
        /// show up here at once.
        /// </summary>
        public override IEnumerable<Element> Components => _components;

        #endregion

        #region SourceModel Override

        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Timeout and number of elements both default to -1 when unwired. Terminals are
            // matched by reference.
            if (terminal == _timeout || terminal == _elementNumber)
                return -1;
            // All other terminals fall back to the NetworkStreamsBase default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        // Build the corresponding DFIR node.
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, 
            IPluginNodeDfirBuilderHelper helper)
        {
            // Passes null first, then the terminal layout, the allocation-mode and flush-and-wait
            // data types found through Dependencies, and dependencies for the current build spec.
            return new NetworkStreamsReadMultipleElementsNode(null,
                terminalInfo, Dependencies.FindNetworkStreamsElementAllocationModeDataType(),
                Dependencies.FindNetworkStreamsFlushAndWaitDataType(), CreateDependencies(helper.BuildSpec));
        }

        public void ReflectDfirToSourceModel(Node dfirNode)
        {
            // A null dfirNode, or one of another type, makes both checks fail and leaves the
            // terminals unchanged.
            var node = dfirNode as NetworkStreamsReadMultipleElementsNode;
            // Suppose the terminal is present (count 9) but the built node reports none. It is
            // removed and the count drops to 8. If both sides already agree, neither branch runs.
            if (node != null && HasDataTypeTerminal() && !node.HasDataTypeTerminal)
            {
                RemoveComponent(_dataType);
            }
            if (node != null && !HasDataTypeTerminal() && node.HasDataTypeTerminal)
            {
                // Index 4 restores the place the terminal held after Init, directly after the
                // reference and error terminals.
                InsertComponent(4, _dataType);
            }
        }
        #endregion
    }
}
