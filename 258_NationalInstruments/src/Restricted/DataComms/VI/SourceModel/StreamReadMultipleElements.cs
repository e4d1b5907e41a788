/*
 * Defines a diagram node that reads several elements from a read stream reference. It has nine
 * fixed terminals: reference, data, timeout, element count and error in, then reference, data,
 * timed-out flag and error out. Create builds the node from its XML element and calls Init, which
 * registers every terminal in the owned component collection. SetIconViewGeometry places the
 * terminals on a 40 by 40 icon, and EnsureView redoes the layout when the node is initialized or
 * its wiring changes. BuildDfirNode turns the node into a StreamReadMultipleElementsNode for
 * compilation.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.DataComms.VI.SourceModel;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// StreamReadMultipleElements
    /// </summary>
	internal class StreamReadMultipleElements : StreamBase
    {
        #region Private fields

        /// <summary>
        /// Holds the terminals this node owns. It is created empty in the constructor and filled
        /// only in Init, so Components yields nothing until Init has run.
        /// </summary>
        private OwnerComponentCollection _components;

        #endregion

        #region Constructor/Create/Init

        /// <summary>
        /// Private, so instances come only from Create. C# field initializers run before this body,
        /// so every terminal field already exists when SetIconViewGeometry assigns hotspots, even
        /// though _components is not created yet.
        /// </summary>
        private StreamReadMultipleElements()
        {
            SetIconViewGeometry();

            _components = new OwnerComponentCollection(this);
        }
        
        /// <summary>
        /// Registered as the XML parser factory for the same element name and namespace that
        /// XmlElementName reports, so a node written out is read back through this method.
        /// </summary>
        [XmlParserFactoryMethod("StreamReadMultipleElements", "http://www.ni.com/LabVIEW.DataComms")]
        public static StreamReadMultipleElements Create(IElementCreateInfo elementCreateInfo)
        {
            var newElement = new StreamReadMultipleElements();
            // Init must follow construction; without it the terminals are never added to the
            // component collection.
            newElement.Init(elementCreateInfo);
            return newElement;
        }
        
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialization runs first, then the terminals are added, all inputs before all
            // outputs.
            base.Init(info);
            _components.Add(_refInTerminal);
            _components.Add(_dataInTerminal);
            _components.Add(_timeoutTerminal);
            // Only this node has the element count terminal. It also gets its own default in
            // GetDefaultValueForTerminal and the top-edge hotspot on the icon.
            _components.Add(_numberOfElementsTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_dataOutTerminal);
            _components.Add(_timedOutTerminal);
            _components.Add(_errorOutTerminal);
        }
        #endregion

        #region Private Constants for XML writing
        private const string ElementName = "StreamReadMultipleElements";

        #endregion

        #region Public Properties

        /// <summary>
        /// Node Xml Element Name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms");
        
        /// <summary>
        /// NodeTerminal
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, StreamBaseNode.ReadStreamReferenceDataType, StreamBaseNode.ReferenceInTermName);
        /// <summary>
        /// Data in is an array of the stream's default type, so this node's data input takes arrays
        /// rather than scalars.
        /// </summary>
        private readonly NodeTerminal _dataInTerminal = new NodeTerminal(Direction.Input, StreamBaseNode.DefaultDataType.MakeArray(), "data in");
        private readonly NodeTerminal _timeoutTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout");
        private readonly NodeTerminal _numberOfElementsTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "number of elements");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, StreamBaseNode.ReadStreamReferenceDataType, StreamBaseNode.ReferenceOutTermName);
        /// <summary>
        /// Data out is declared as a one-dimensional Int32 array.
        /// </summary>
        private readonly NodeTerminal _dataOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Int32Array1D, "data out");
        private readonly NodeTerminal _timedOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, "timed out");
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);
        
        /// <summary>
        /// This node terminal is a read references and is used to support RefNum Operations
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get { return _refInTerminal; }
        }
        #endregion

        #region Protected Properties

        public override IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }
        #endregion

        #region Overrides

        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Timeout and element count both report -1, boxed as an int to match their Int32
            // terminals. Every other terminal, such as error in, gets the base class default.
            if (terminal == _timeoutTerminal || terminal == _numberOfElementsTerminal)
                return -1;
            else
                return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// This is needed to have the instance conform to a certain appearance. For eg. For behavioral nodes the appearance can me AsIcon (default) or AsList.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Initialize is checked first, so a hint carrying both Initialize and
            // ConnectionChanged runs only the full layout. That layout is the icon geometry for
            // the icon template and the list layout otherwise.
            if (hints.HasFlag(EnsureViewHints.Initialize))
            {
                if (this.Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasFlag(EnsureViewHints.ConnectionChanged))
            {
                // On a wiring change only the outputs are rearranged; inputs and icon geometry are
                // left as they are.
                ArrangeListViewOutputs();
            }
        }
        protected override void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and fixes the size at 40 by 40. The width of 40 is
            // also the x offset passed for each output hotspot below.
            Bounds = new SMRect(Left, Top, 40, 40);
            // Element count sits on the top edge at slot 0, while the other four inputs take
            // left-side slots 0 to 3.
            _numberOfElementsTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Large, 0);
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
            _dataInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 1);
            _timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);
            // Outputs take right-side slots 0 to 3 in the order reference, data, timed out, error.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40f, 0);
            _dataOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40f, 1);
            _timedOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40f, 2);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40f, 3);
        }

        /// <summary>
        /// BuildDfirNode builds dfir node.
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
                // The compiled node receives null as its first argument, the caller's terminal
                // mapping, and dependencies built from the helper's build spec.
                return new StreamReadMultipleElementsNode(null, terminalInfo, this.CreateDependencies(helper.BuildSpec));
        }
        #endregion

        /// <summary>
        /// Property symbol exposing the fixed node terminals.
        /// </summary>
        public readonly static PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<StreamReadMultipleElements>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
