using Direction = NationalInstruments.SourceModel.Direction;
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Compiler;

using DM = NationalInstruments.DynamicProperties;
using SM = NationalInstruments.SourceModel;
using TH = NationalInstruments.SourceModel.TerminalHotspots;
using NationalInstruments.Dfir;

using MessageBaseNodeRestricted = NationalInstruments.Restricted.DataComms.VI.Dfir.MessageBaseNode;
using DataTypesRestricted = NationalInstruments.Restricted.DataComms.DataTypes;
using NodeRestricted = NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Node that takes an endpoint reference and passes only the error through. Unlike the other
    /// endpoint nodes, it has no reference output.
    /// </summary>
    public class MessageDestroyEndpoint : MessageBase
    {
        private const string ElementName = "MessageDestroyEndpoint";
        private OwnerComponentCollection _components;

        /// <summary>
        /// Factory method for the MessageDestroyEndpoint.
        /// </summary>
        /// <param name="elementCreateInfo">The information provided in the constructor in order to create the element.</param>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static MessageDestroyEndpoint Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this is the only way to get an instance, and Init
            // always runs on a new element.
            var newElement = new MessageDestroyEndpoint();
            newElement.Init(elementCreateInfo);

            return newElement;
        }

        /// <summary>
        /// Initialize the SM element.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Components yields the terminals in the order of these Add calls.
            _components.Add(_refInTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_errorOutTerminal);
        }

        #region SM init
        /// <summary>
        /// This is called to associate a name with this type of node.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);
            }
        }

        private MessageDestroyEndpoint()
        {
            // This runs before _components exists. It works because field initializers have
            // already created the terminals, and the method touches only the terminals and Bounds.
            // The other nodes here do not call it in their constructors.
            SetIconViewGeometry();
            _components = new OwnerComponentCollection(this);
        }
        #endregion

        // Terminals
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.MessageEndpointGenericDataType, MessageBaseNode.ReferenceInTermName);
        /// <summary>
        /// The pointer for this node
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get { return _refInTerminal; }
        }

        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);

        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        #region SM integration
        public override IEnumerable<Element> Components
        {
            get
            {
                return this._components;
            }
        }

        /// <summary>
        /// This method is called when determining if the element needs to have it's view updated. This callback is called
        /// in both Icon and ConfigurableNode version so we much manually check to customize it for the BD Node and Config Node.
        /// </summary>
        /// <param name="hints">This specifies the ensureView hints to be used by the model element.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // If this hints that the whole element is changing, update the size and terminals accordingly.
            if (hints.HasFlag(EnsureViewHints.Template))
            {
                // The default template gets the fixed icon layout; any other template gets the
                // list layout.
                if (Template == ViewElementTemplate.Default)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            // If we're being asked to ensure headings, Y location's of the outputs, update that.
            else if (hints.HasFlag(EnsureViewHints.Headings) || hints.HasFlag(EnsureViewHints.TerminalList))
            {
                // Only the outputs are rearranged here; the input positions stay where they were.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// This overrides the elements viewIconViewGeometry to be customized for the block diagram Node
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 40F, 40F);

            this._refInTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            // Error in uses slot 3 as on the other endpoint nodes, so error wires line up across a
            // chain of them.
            this._errorInTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 3);

            // 40F equals the node width set above and puts error out on the right edge; change
            // both together.
            this._errorOutTerminal.Hotspot = TH.CreateOutputTerminalHotspot(TerminalSize.Small, 40F, 3);
        }

        /// <summary>
        /// This method builds the Dfir node that is used in compilation of this element
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Make a new Dfir Node
            return new MessageDestroyEndpointNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }
        #endregion

        #region Property Symbols
        /// <summary>
        /// A property to get the Node Terminal Definitions. This is an internal property used to represent
        /// the complete list of Node Terminal, This cannot be bound to and is only used during Clone and Paste operations.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MessageDestroyEndpoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
