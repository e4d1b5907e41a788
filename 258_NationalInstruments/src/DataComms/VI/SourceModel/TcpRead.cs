using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using static NationalInstruments.SourceModel.EnsureViewHintsExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// TcpRead's source model element.
    /// </summary>
    public class TcpRead :
        NationalInstruments.SourceModel.Node,
        NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The primitive xml name
        /// </summary>
        public const string ElementName = "TcpRead";

        /// <summary>
        /// The property symbol used to associate persistence information for the terminals.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TcpRead>(
                NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Constructor order sets each terminal's Index, which the default-value switch and the
        /// hotspot table both use.
        /// </summary>
        private readonly NationalInstruments.SourceModel.OwnerComponentCollection _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpRead"/> class.
        /// </summary>
        protected TcpRead()
        {
            // The three outputs are added first, then the five inputs. Adding or moving a terminal
            // shifts later indices, so case 5 and the tArray positions must change too.
            _terminals = new NationalInstruments.SourceModel.OwnerComponentCollection(this);
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "error out"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.String, "data out"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum, "connection ID out"));
            // Index 3 is the first input. mode is the one terminal placed on the top edge of the
            // icon.
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp.TcpReadModeEnum, "mode"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "error in"));
            // Index 5. Its default of 25000 comes from GetDefaultValueForTerminal.
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "timeout ms"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "bytes to read"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum, "connection ID"));

            // A new node starts with the 40 by 40 icon layout.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the components of this element.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Primitive's xml element name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.DataComms");

        /// <summary>
        /// Get default value for terminal. The default value will be serialized but is not used for persistence.
        /// </summary>
        public override object GetDefaultValueForTerminal(
            NationalInstruments.SourceModel.WireableTerminal terminal)
        {
            // "timeout ms" is index 5 here because "mode" comes before it. In TcpWrite the same
            // terminal is index 4. The boxed int matches Int32, and "mode" and "bytes to read"
            // take the base default.
            switch (terminal.Index)
            {
                case 5:
                    return 25000;
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Create an instance of an
        /// <see cref="NationalInstruments.DataComms.VI.SourceModel.TcpRead"/>
        /// from deserialized data.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.DataComms")]
        public static TcpRead Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // All eight terminals exist before Init applies the deserialized data. The attribute
            // namespace must equal the one in XmlElementName for saved elements to load here.
            var result = new TcpRead();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensure the view matches the diagram.
        /// </summary>
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. A bounds-only hint calls
            // ArrangeListViewOutputs whichever template is active.
            if (hints.HasTemplateHint())
            {
                if (Template == NationalInstruments.SourceModel.ViewElementTemplate.IconView)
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
            // The size is reset to 40 by 40 while Left and Top are kept.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            // Array positions match constructor order only while every terminal is a NodeTerminal.
            var tArray = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            // Outputs sit at x 40 on rows y 35, 15 and 5, leaving y 25 empty so data out lines up
            // with bytes to read.
            tArray[0].Hotspot = new NationalInstruments.Core.SMPoint(40, 35); // error out
            tArray[1].Hotspot = new NationalInstruments.Core.SMPoint(40, 15); // data out
            tArray[2].Hotspot = new NationalInstruments.Core.SMPoint(40, 5); // connection ID out
            // mode sits on the top edge at (15, 0), clear of the four left-edge inputs.
            tArray[3].Hotspot = new NationalInstruments.Core.SMPoint(15, 0); // mode
            tArray[4].Hotspot = new NationalInstruments.Core.SMPoint(0, 35); // error in
            tArray[5].Hotspot = new NationalInstruments.Core.SMPoint(0, 25); // timeout ms
            tArray[6].Hotspot = new NationalInstruments.Core.SMPoint(0, 15); // bytes to read
            tArray[7].Hotspot = new NationalInstruments.Core.SMPoint(0, 5); // connection ID
        }

        /// <summary>
        /// Build a Dfir node from this source model element.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(
            NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return TcpReadPrimitive.Create(null);
        }

        /// <summary>
        /// Gets the specific kind of this primitive that will show in the hooking wire tool-tip
        /// </summary>
        public override string SpecificKind => base.SpecificKind.Replace(ElementName, "TcpReadText");
    }
}
