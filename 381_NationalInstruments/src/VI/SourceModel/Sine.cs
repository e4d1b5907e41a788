using NationalInstruments.Controls.Numerics;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an element of type Sine.
    /// </summary>
    public class Sine : ConfigurablePrimitive
    {
        /// <summary>
        /// Represents the Sine element name.
        /// </summary>
        public const string ElementName = "Sine";

        #region Private data members

        /// <summary>
        /// The field is not readonly because AddParsedComponent replaces Item0 with the
        /// ConfigurableTerminal read from the file.
        /// </summary>
        private NationalInstruments.SourceModel.TwoItemEnumerable<NationalInstruments.SourceModel.Element> _terminals;

        #endregion
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="Sine"/> class.
        /// </summary>
        protected Sine()
        {
            _terminals = new NationalInstruments.SourceModel.TwoItemEnumerable<NationalInstruments.SourceModel.Element>();
            // The output is a ConfigurableTerminal, which lets its configuration be loaded from
            // Xml. It is also cast to NodeTerminal in AddParsedComponent and picked up by
            // OfType<NodeTerminal> in SetIconViewGeometry.
            _terminals.Item0 = new NationalInstruments.SourceModel.ConfigurableTerminal(Direction.Output, DataTypes.PFTypes.Double, "sin(x)");
            _terminals.Item1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, DataTypes.PFTypes.Double, "x");
            SetIconViewGeometry();
        }
        #endregion
        #region Public properties
        /// <summary>
        /// Gets a collection of elements.
        /// </summary>
        public override IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Gets the Xml name of the element.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        #endregion
        #region Protected functions
        /// <summary>
        /// Only a ConfigurableTerminal whose TerminalIdentifier matches the current output replaces
        /// it. Any other parsed component, including a plain NodeTerminal, is ignored here.
        /// </summary>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            var configurableTerminal = component as ConfigurableTerminal;
            if (configurableTerminal != null)
            {
                if (((NationalInstruments.SourceModel.NodeTerminal)_terminals.Item0).TerminalIdentifier == configurableTerminal.TerminalIdentifier)
                {
                    // Swaps in the parsed terminal so its saved configuration is kept.
                    // OnComponentInserted then reports the new instance.
                    _terminals.Item0 = configurableTerminal;
                    OnComponentInserted(_terminals.Item0);
                }
            }
        }

        #endregion
        #region Public properties
        /// <summary>
        /// Gets the kind of the primitive.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get
            {
                return PrimitiveKind.Sine;
            }
        }

        #endregion
        #region Public functions
        /// <summary>
        /// Factory method for use when parsing <see cref="Sine"/> instances from Xml.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The element Create Info.
        /// </param>
        /// <returns>
        /// The instance of <see cref="Sine"/> that was created.
        /// </returns>
        [XmlParserFactoryMethod("Sine", "http://www.ni.com/LabVIEW.VI")]
        public static Sine Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so Xml loading creates instances only here. Init runs
            // after the default output exists, so AddParsedComponent has an identifier to match.
            var element = new Sine();
            element.Init(elementCreateInfo);
            return element;
        }
        /// <summary>
        /// Ensure the view.
        /// </summary>
        /// <param name="hints">
        /// The hints.
        /// </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint switches between icon and list layout. A bounds-only hint
            // re-arranges list outputs only.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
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

        #endregion
        #region Private functions
        /// <summary>
        /// Builds a 30x30 icon with both hotspots 5 from the top: the output on the right edge (x =
        /// 30) and the input on the left (x = 0).
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30f, 30f);
            // OfType preserves slot order, so terms[0] is the output even after AddParsedComponent
            // replaced it.
            var terms = _terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            terms[0].Hotspot = new SMPoint(30, 5);
            terms[1].Hotspot = new SMPoint(0, 5);
        }

        #endregion
        #region Public functions
        /// <summary>
        /// Gets the configurable terminal capabilities of the configurable terminal.
        /// </summary>
        /// <param name="terminal">
        /// The terminal.
        /// </param>
        /// <returns>
        /// The configurable terminal capabilities of the terminal.
        /// </returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Returns the same capabilities whatever terminal is passed in.
            return ConfigurableTerminalCapabilities.Sine;
        }

        #endregion
    }
}
