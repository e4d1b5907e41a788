/*
 * An increment primitive with two terminals: a configurable double output at index 0 and a double
 * input at index 1. When the node is parsed, a configurable terminal whose identifier matches the
 * constructed output replaces that output, and the input stays as constructed. View updates choose
 * icon geometry or list layout on a template hint, and only re-arrange list outputs on a
 * bounds-only hint.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>A numeric increment by 1 operation.</summary>
    [ExportOverloadInformation("NI:Increment")]
    public class Increment : ConfigurablePrimitive
    {
        #region Data
        internal const string ElementName = "Increment";
        /// <summary>
        /// This field is not readonly because AddParsedComponent swaps the parsed output terminal
        /// in after construction.
        /// </summary>
        private IReadOnlyList<NodeTerminal> _terminals;
        #endregion

        #region Behaviors
        private Increment()
        {
            var outputTerminal =
                new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "x+1");
            var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            _terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, inputTerminal);
            // This runs last because it indexes _terminals, and it gives a new node its icon size
            // before Initialize.
            SetIconViewGeometry();
        }

        public NodeTerminal OutputTerminal => _terminals[0];

        public NodeTerminal InputTerminal => _terminals[1];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        #endregion

        #region Parsing And Persistence

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Only a ConfigurableTerminal whose TerminalIdentifier equals the default output's
            // identifier is taken. Any other parsed component, including one for the input, causes
            // nothing to happen in this method.
            if (component is ConfigurableTerminal configurableTerminal
                && _terminals[0].TerminalIdentifier == configurableTerminal.TerminalIdentifier)
            {
                // A new two-item list is built with the parsed terminal at index 0 and the
                // existing input at index 1, which keeps OutputTerminal and InputTerminal pointing
                // at the right objects.
                _terminals = ReadOnlyList.Create<NodeTerminal>(
                    configurableTerminal,
                    _terminals[1]);
                // OnComponentInserted is called only after the list is replaced, so the inserted
                // terminal is already in Components when it is reported.
                OnComponentInserted(configurableTerminal);
            }
        }

        /// <summary>Factory for parsing.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Increment Create(IElementCreateInfo elementCreateInfo)
        {
            Increment increment = new Increment();
            increment.Initialize(elementCreateInfo);
            return increment;
        }
        #endregion

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
            {
                virtualInstrumentVisitor.VisitIncrement(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // When a template hint and a bounds hint arrive together, only the template branch
            // runs.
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
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>Sets the bounds and component bounds for icon view.</summary>
        private void SetIconViewGeometry()
        {
            // The icon is 30 by 30 at the current Left and Top, with the output at the middle of
            // the right edge (30,15) and the input at the middle of the left edge (0,15).
            Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

        /// <inheritdoc />
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // The terminal argument is not examined, so every terminal gets the same capabilities
            // value.
            return ConfigurableTerminalCapabilities.Increment;
        }
    }
}
