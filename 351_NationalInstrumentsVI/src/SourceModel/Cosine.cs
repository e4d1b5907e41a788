/*
 * Models the cosine primitive as a node with two terminals: a configurable output and a plain
 * double input "x". Creation goes through the private constructor, which fills the terminal list
 * and lays out the icon, and then through Initialize. While loading, AddParsedComponent swaps the
 * parsed output terminal into the list so its saved settings replace the default one.
 * GetConfigurableTerminalCapabilities tells the configurable base what that output allows,
 * EnsureView handles layout, and AcceptVisitor sends VI-aware visitors to their cosine hook.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Primitive VI node that returns the trigonometric cosine of an angle.
    /// </summary>
    public class Cosine : ConfigurablePrimitive
    {
        #region Internals

        private const string ElementName = "Cosine";
        /// <summary>
        /// Not readonly, because AddParsedComponent replaces the whole list when a saved output
        /// terminal is parsed. Index 0 always holds the output and index 1 the input.
        /// </summary>
        private IReadOnlyList<NodeTerminal> _terminals;

        private Cosine()
        {
            // The output is a ConfigurableTerminal rather than a plain NodeTerminal, so its
            // settings can be configured and matched again on load by identifier.
            var output = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, @"cos(x)");
            var input = new NodeTerminal(Direction.Input, SolvaNia.Double, @"x");
            _terminals = ReadOnlyList.Create(output, input);

            SetIconViewGeometry();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <inheritdocs />
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Returns the XML name of this object.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName,
            VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        #endregion

        #region Parse Hooks

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Only a configurable terminal whose identifier matches the current output at index 0
            // is taken. This override does nothing with any other parsed component.
            if (component is ConfigurableTerminal configurableTerminal &&
                _terminals[0].TerminalIdentifier == configurableTerminal.TerminalIdentifier)
            {
                // The list is rebuilt with the parsed terminal at index 0 and the existing input
                // kept at index 1, so OutputTerminal, InputTerminal and the hotspot layout still
                // resolve by position.
                _terminals = ReadOnlyList.Create(configurableTerminal, _terminals[1]);
                // The new component is reported after the list already holds it, so anything
                // reacting to the insertion sees it in Components.
                OnComponentInserted(configurableTerminal);
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates a new <see cref="Cosine" />.
        /// </summary>
        /// <param name="elementCreateInfo">Information required to initialize the node.</param>
        /// <returns>The new <see cref="Cosine" /></returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Cosine Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new Cosine();
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        #endregion

        #region Visitor

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A visitor that is not VI-aware falls back to the base element handling.
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
            {
                virtualInstrumentVisitor.VisitCosine(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region Views

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority over a bounds hint; if neither is present the layout
            // is left unchanged.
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

        private void SetIconViewGeometry()
        {
            // The icon is 30 by 30 at the current Left and Top, so resizing never moves the node.
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The output is on the right edge at x 30 and the input on the left edge at x 0, both
            // 5 units down, which places them opposite each other.
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        #region ConfigurableTerminal Members

        /// <inheritdoc/>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // The same capability value is returned whichever terminal is passed in, including the
            // input.
            return ConfigurableTerminalCapabilities.Sine;
        }
        #endregion
    }
}
