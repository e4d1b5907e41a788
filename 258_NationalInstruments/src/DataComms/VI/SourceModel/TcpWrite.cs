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
    /// TcpWrite's source model element.
    /// </summary>
    public class TcpWrite :
        NationalInstruments.SourceModel.Node,
        NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The primitive xml name
        /// </summary>
        public const string ElementName = "TcpWrite";

        /// <summary>
        /// The property symbol used to associate persistence information for the terminals.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TcpWrite>(
                NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Constructor order sets each terminal's Index. GetDefaultValueForTerminal and
        /// SetIconViewGeometry both index by that order.
        /// </summary>
        private readonly NationalInstruments.SourceModel.OwnerComponentCollection _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpWrite"/> class.
        /// </summary>
        protected TcpWrite()
        {
            // The three outputs are added first, then the four inputs. Adding or moving a terminal
            // shifts later indices, so case 4 and the tArray positions must move with it.
            _terminals = new NationalInstruments.SourceModel.OwnerComponentCollection(this);
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "error out"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Int32, "bytes written"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum, "connection ID out"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "error in"));
            // Index 4. Its default of 25000 comes from GetDefaultValueForTerminal.
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "timeout ms"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.String, "data in"));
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
            // Only index 4, "timeout ms" (Int32), has its own default, and the boxed int matches
            // that type. Every other terminal takes the base default.
            switch (terminal.Index)
            {
                case 4:
                    return 25000;
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Create an instance of an
        /// <see cref="NationalInstruments.DataComms.VI.SourceModel.TcpWrite"/>
        /// from deserialized data.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.DataComms")]
        public static TcpWrite Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // All seven terminals exist before Init applies the deserialized data. The attribute
            // namespace must equal the one in XmlElementName for saved elements to load through
            // this method.
            var result = new TcpWrite();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensure the view matches the diagram.
        /// </summary>
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. A bounds-only change calls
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
            // Outputs sit on the right edge at x 40 and inputs on the left at x 0. Rows at y 5,
            // 15, 25 and 35 keep the error pair level at the bottom.
            tArray[0].Hotspot = new NationalInstruments.Core.SMPoint(40, 35); // error out
            // Row y 25 on the output side stays empty, so bytes written lines up with data in at y
            // 15.
            tArray[1].Hotspot = new NationalInstruments.Core.SMPoint(40, 15); // bytes written
            tArray[2].Hotspot = new NationalInstruments.Core.SMPoint(40, 5); // connection ID out
            tArray[3].Hotspot = new NationalInstruments.Core.SMPoint(0, 35); // error in
            tArray[4].Hotspot = new NationalInstruments.Core.SMPoint(0, 25); // timeout ms
            tArray[5].Hotspot = new NationalInstruments.Core.SMPoint(0, 15); // data in
            tArray[6].Hotspot = new NationalInstruments.Core.SMPoint(0, 5); // connection ID
        }

        /// <summary>
        /// Build a Dfir node from this source model element.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(
            NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return TcpWritePrimitive.Create(null);
        }

        /// <summary>
        /// Gets the specific kind of this primitive that will show in the hooking wire tool-tip
        /// </summary>
        public override string SpecificKind => base.SpecificKind.Replace(ElementName, "TcpWriteText");
    }
}
