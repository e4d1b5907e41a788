/*
 * Defines a variant of the shared-variable dynamic read node that adds an Int32 timeout input and
 * a Boolean timed-out output to the inherited read terminals. The loader creates it through
 * Create, which calls Init to register all nine terminals. SetIconViewGeometry places those
 * terminals on the icon. GetDefaultValueForTerminal supplies -1 for an unwired timeout.
 * BuildDfirNode emits the timeout-specific compiler node. Only the two timeout terminals are owned
 * by this class; the rest come from the read base.
 */
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// The reference read dynamic node with Timeout.
    /// </summary>
    public class SharedVariableDynamicReadWithTimeout : SharedVariableDynamicReadBase
    {
        /// <summary>
        /// The element name.
        /// </summary>
        internal const string ElementName = "SharedVariableDynamicReadTimeout";

        /// <summary>
        /// Field initializers run before any constructor body. Both timeout terminals therefore
        /// exist before Create calls Init, which registers them.
        /// </summary>
        private readonly NodeTerminal _timeoutTerminal =
             new NodeTerminal(Direction.Input, PFTypes.Int32, SharedVariableDynamicNodeBase.TimeoutTerminalName);

        /// <summary>
        /// Output counterpart of the timeout input; its type is Boolean.
        /// </summary>
        private readonly NodeTerminal _timedOutTerminal =
             new NodeTerminal(Direction.Output, PFTypes.Boolean, SharedVariableDynamicNodeBase.TimedOutTerminalName);

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>
        /// Created an instance of SharedVariableDynamicReadWithTimeout.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The newly created instance of SharedVariableDynamicReadWithTimeout.</returns>
        [XmlParserFactoryMethod(
            ElementName, "http://www.ni.com/LabVIEW.DataComms")
        ]
        public static SharedVariableDynamicReadWithTimeout Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor leaves the node incomplete, so Init must follow before the instance
            // is returned to the loader.
            var elem = new SharedVariableDynamicReadWithTimeout();
            elem.Init(elementCreateInfo);
            return elem;
        }
        
        /// <inheritdoc/> 
        protected override void Init(IElementCreateInfo info)
        {
            // Compared with the plain read node, the registration order inserts the timeout input
            // and timed-out output between the data type terminal and the data output.
            base.Init(info);
            WritableComponents.Add(ReferenceInTerminal);
            WritableComponents.Add(ReferenceOutTerminal);
            WritableComponents.Add(ErrorInTerminal);
            WritableComponents.Add(ErrorOutTerminal);
            WritableComponents.Add(DataTypeTerminal);
            WritableComponents.Add(_timeoutTerminal);
            WritableComponents.Add(_timedOutTerminal);
            WritableComponents.Add(DataOutTerminal);
            WritableComponents.Add(TimestampTerminal);
        }

        /// <summary>
        /// Creates a new instance of <see cref="SharedVariableDynamicReadWithTimeout"/>.
        /// </summary>
        /// <remarks>
        /// Callers are expected to call Init on the returned instance to complete construction.
        /// </remarks>
        protected SharedVariableDynamicReadWithTimeout()
        {
        }

        /// <summary>
        /// Gets the TimeoutTerminal.
        /// </summary>
        public NodeTerminal TimeoutTerminal
        {
            get { return _timeoutTerminal; }
        }

        /// <summary>
        /// Gets the TimedOutTerminal.
        /// </summary>
        public NodeTerminal TimedOutTerminal
        {
            get { return _timedOutTerminal;}
        }

        /// <summary>
        /// Sets the Icon attributes.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            Bounds = new Core.SMRect(Left, Top, 40f, 40f);

            ReferenceInTerminal.Hotspot  = TerminalHotspots.CreateInputTerminalHotspot(0, 0);
            DataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 1);
            // The timeout input and the timed-out output take position 2 on each side. This is the
            // slot the plain read node leaves empty, so the other terminals keep the same places
            // as in that node.
            _timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 2);
            ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 3);

            ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 0);
            DataOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 1);
            _timedOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 2);
            ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 3);
            TimestampTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(0, 2, 40f);
        }


        /// <inheritdoc/>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The cast to object forces a reference comparison, so only this exact terminal
            // instance matches. An unwired timeout then defaults to -1, and every other terminal
            // falls through to the base default.
            if ((object)terminal == _timeoutTerminal )
            {
                return -1;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Mirrors the plain read node, but builds the timeout-specific node type so the extra
            // terminals reach the compiler.
            return new SharedVariableDynamicReadWithTimeoutNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }
    }
}
