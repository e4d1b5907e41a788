/*
 * Supplies the shared structure for binary waveform operator nodes. Each derived node passes its
 * XML element name to the constructor and its three terminal identifiers to InitializeTerminal.
 * That method builds two waveform inputs, a waveform result and an error in/out pair. The same
 * five terminals drive the icon layout, registration in Init, view arrangement and documentation
 * lookup. Derived constructors must call InitializeTerminal before SetIconViewGeometry, because
 * the geometry code indexes into the terminal list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using DT = NationalInstruments.DataTypes.PFTypes;
using SM = NationalInstruments.SourceModel;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for several overloads of waveform nodes in VI SM
    /// </summary>
    public abstract class WaveformBinaryOverloadNode : SM.Node
    {
        /// <summary>
        /// This is a Resource used to marry the Binary  Overloads.
        /// </summary>
        private const string SharedResourceRetrievalName = "Waveform"; // Not localized

        #region Terminal Fields

        /// <summary>
        /// Null until InitializeTerminal runs; Components, SetIconViewGeometry and Init all read
        /// it.
        /// </summary>
        FiveItemEnumerable<Element> _terminals;

        #endregion

        /// <summary>
        /// Element name passed in by the derived class. It is used for the XML name and for the
        /// node and result documentation keys.
        /// </summary>
        private string _elementName;
        /// <summary>
        /// Saved so CreateDocumentationForTerminal can tell the result terminal apart from the
        /// others.
        /// </summary>
        private string _resultTerminalId;

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(_elementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Framework ctor; do not use.
        /// </summary>
        /// <param name="elementName">element name</param>
        protected WaveformBinaryOverloadNode(string elementName)
        {
            _elementName = elementName;
        }

        #region protected methods
        /// <summary>
        /// Creates the terminals of the node.
        /// </summary>
        protected void InitializeTerminal(string xTerminalId, string yTerminalId, string resultTerminalId)
        {
            _terminals = new FiveItemEnumerable<Element>();
            _terminals.Item1 = new NodeTerminal(Direction.Input, DT.DoubleAnalogWaveform, xTerminalId);
            _terminals.Item2 = new NodeTerminal(Direction.Input, DT.DoubleAnalogWaveform, yTerminalId);
            // The result output is stored in Item0, ahead of the two inputs.
            _terminals.Item0 = new NodeTerminal(Direction.Output, DT.DoubleAnalogWaveform, resultTerminalId);
            // The error terminals use fixed identifiers that are the same for every derived node.
            _terminals.Item3 = new NodeTerminal(Direction.Input, DT.Error, "error in"); // Not localized
            _terminals.Item4 = new NodeTerminal(Direction.Output, DT.Error, "error out"); // Not localized

            _resultTerminalId = resultTerminalId;
        }

        protected void SetIconViewGeometry()
        {
            // Keeps the position and sets a 30-wide, 40-high icon. Hotspots with x 0 sit on the
            // left edge and those with x 30 on the right edge.
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30, 40);
            // The indices below follow the enumeration order of _terminals. The array holds five
            // entries only after InitializeTerminal has run; otherwise this line fails.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(0, 5);
            terminals[2].Hotspot = new NationalInstruments.Core.SMPoint(0, 20);
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(30, 15);
            terminals[3].Hotspot = new NationalInstruments.Core.SMPoint(0, 35);
            terminals[4].Hotspot = new NationalInstruments.Core.SMPoint(30, 35);
        }
        #endregion

        #region overrides for Node
        /// <inheritdoc />
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc />
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo info)
        {
            base.Init(info);
            // The terminals are built in the constructor before Init, so each one is reported as
            // inserted here, after base initialization.
            this.Components.ForEach(terminal => this.OnComponentInserted(terminal));
        }

        #endregion

        #region Rendering

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins. The bounds branch runs only without one, and then it only
            // moves outputs to the right side.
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
        protected override IDocumentation CreateDocumentation()
        {
            // Node documentation is keyed by the element name alone, for example WaveformAdd.
            return StaticDocumentation.Retrieve(this, _elementName);
        }

        /// <inheritdoc/>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // The result terminal gets the element-specific key, for example WaveformAdd_Result.
            // Every other terminal, including error in and error out, uses the shared Waveform_
            // prefix plus its identifier, such as Waveform_error in.
            if (terminal.TerminalIdentifier == _resultTerminalId)
            {
                return StaticDocumentation.Retrieve(this, _elementName + "_Result");
            }
            else
            {
                return StaticDocumentation.Retrieve(this, SharedResourceRetrievalName + "_" + terminal.TerminalIdentifier);
            }
        }
        #endregion
    }
}
