/*
 * Models the waveform overload of index array, registered under NI:IndexArray. It takes a double
 * analog waveform and an Int32 index as inputs and produces a Double element output. The
 * constructor builds the three terminals and the icon geometry, Create runs Init to register them,
 * and compiling yields a new index array plugin node. Documentation keys come from the element
 * name, except for the waveform input, which uses a shared waveform key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;

using DT = NationalInstruments.DataTypes.PFTypes;
using SM = NationalInstruments.SourceModel;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a WaveformIndexArray node in VI SM
    /// </summary>
    [ExportOverloadInformation("NI:IndexArray")]
    public class WaveformIndexArray : SM.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The identifier of the waveform input is array, and CreateDocumentationForTerminal
        /// matches on it to pick the shared waveform documentation.
        /// </summary>
        private const string WaveformTerminalId = "array"; // not localized
        /// <summary>
        /// The Desc constants form documentation keys, while the Id constants below are the
        /// terminal identifiers; here each pair has equal values.
        /// </summary>
        private const string IndexTerminalDesc = "index"; // not localized
        private const string ElementTerminalDesc = "element"; // not localized

        private const string IndexTerminalId = "index"; // not localized
        private const string ElementTerminalId = "element"; // not localized

        /// <summary>
        /// Holds the element output in Item0 and the two inputs in Item1 and Item2.
        /// </summary>
        private ThreeItemEnumerable<Element> _terminals;
        /// <summary>
        /// Private, unlike the element names of the other nodes. It is used for the XML name, the
        /// factory attribute and the documentation keys.
        /// </summary>
        private const string ElementName = "WaveformIndexArray";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates an instance of a WaveformIndexArray Node.
        /// </summary>
        /// <param name="elementCreateInfo">An element create info.</param>
        /// <returns>A WaveformIndexArray</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformIndexArray Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformIndexArray waveformIndexArray = new WaveformIndexArray();
            waveformIndexArray.Init(elementCreateInfo);
            return waveformIndexArray;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        protected WaveformIndexArray()
        {
            // Built before SetIconViewGeometry runs below, because that method indexes into these
            // terminals.
            _terminals = new ThreeItemEnumerable<Element>()
                {
                    Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, ElementTerminalId),
                    Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, WaveformTerminalId),
                    Item2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, IndexTerminalId)
                };

            SetIconViewGeometry();
        }

        private void SetIconViewGeometry()
        {
            // The array order follows the enumeration of _terminals, so the indices below refer to
            // that order.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Keeps the position and sets a 40-wide, 30-high icon; x 0 is the left edge and x 40
            // is the right edge.
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 30);

            // Two entries go at x 0 on the left, at heights 5 and 25, and one goes at x 40 on the
            // right, at height 25.
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(0, 5);
            terminals[2].Hotspot = new NationalInstruments.Core.SMPoint(0, 25);
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(40, 25);
        }

        /// <inheritdoc />
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates a new plugin node on each call, and nothing from this source node is passed
            // along.
            return WaveformIndexArrayPluginNode.Create(null);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // The terminals already exist from the constructor, so each one is announced as
            // inserted once base initialization is done.
            foreach (var component in this.Components)
            {
                this.OnComponentInserted(component);
            }
        }

        #region Rendering

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Same choice as the other nodes: a template hint comes first; otherwise a bounds
            // change only moves the outputs to the right.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.IconView)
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
                this.ArrangeOutputsOnRight();
            }
        }

        #endregion

        #region Documentation

        /// <inheritdoc/>
        protected override SM.IDocumentation CreateDocumentation()
        {
            // The node documentation key is WaveformIndexArray.
            return StaticDocumentation.Retrieve(this, ElementName);
        }

        /// <inheritdoc/>
        public override SM.IDocumentation CreateDocumentationForTerminal(SM.Terminal terminal)
        {
            string terminalId = terminal.TerminalIdentifier;
            // The waveform input uses the shared Waveform_waveform key.
            if (terminalId == WaveformTerminalId)
            {
                return StaticDocumentation.Retrieve(this, "Waveform_waveform");
            }
            else
            {
                // Chosen by direction, not by identifier: any other input maps to
                // WaveformIndexArray_index and any output maps to WaveformIndexArray_element.
                return StaticDocumentation.Retrieve(this, ElementName + "_" + (terminal.Direction == Direction.Input ? IndexTerminalDesc : ElementTerminalDesc ));
            }
        }
        #endregion

        #region IDataflowCompileTime
        /// <inheritdoc/>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol
            = ExposeFixedNodeTerminalsProperty<WaveformIndexArray>(SM.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
