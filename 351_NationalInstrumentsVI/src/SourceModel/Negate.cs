/*
 * Defines the Negate primitive, whose output is a ConfigurableTerminal at index 0 and whose input
 * x is a plain NodeTerminal at index 1, both double-typed. During parsing, AddParsedComponent
 * swaps in a parsed configurable terminal whose identifier matches the current output, and it
 * raises a component-inserted notification. Create is the XML factory for the "Negate" element,
 * and EnsureView picks between the icon geometry and the list layouts. Every configurable terminal
 * on this node reports the Negate capability set.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The model object for the negate primitive.
    /// </summary>
    [ExportOverloadInformation("NI:Negate")]
    public class Negate : ConfigurablePrimitive
    {
        #region Private members

        /// <summary>
        /// The xml element name.
        /// </summary>
        internal const string ElementName = "Negate";

        /// <summary>
        /// The terminals.
        /// </summary>
        private IReadOnlyList<NodeTerminal> _terminals;

        #endregion

        #region Constructors
        private Negate()
        {
            // The explicit NodeTerminal type argument lets the list hold the ConfigurableTerminal
            // output next to the plain input.
            _terminals = ReadOnlyList.Create<NodeTerminal>(
                new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "-x"),
                new NodeTerminal(Direction.Input, SolvaNia.Double, "x"));

            // Starts every new instance at icon size, before Initialize runs.
            SetIconViewGeometry();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[1]; }
        }
        #endregion

        #region Element overrides
        /// <inheritdoc />
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Only a ConfigurableTerminal whose identifier equals the current output's replaces
            // it; this method keeps no other component, and the base method is not called.
            var configurableTerminal = component as ConfigurableTerminal;
            if (configurableTerminal != null && _terminals[0].TerminalIdentifier == configurableTerminal.TerminalIdentifier)
            {
                // The list is rebuilt around the parsed output while the existing input terminal
                // is kept, so the indices stay the same.
                _terminals = ReadOnlyList.Create<NodeTerminal>(configurableTerminal, _terminals[1]);
                // Raises the insertion notification so listeners learn about the replacement
                // output terminal.
                this.OnComponentInserted(configurableTerminal);
            }
        }

        /// <summary>
        /// This method allows the is responsible for parsing the Negate XML.
        /// </summary>
        /// <param name="elementCreateInfo">Paramters needed to create an Element.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Negate Create(IElementCreateInfo elementCreateInfo)
        {
            var negate = new Negate();
            // Initialize runs after construction, so parsed components arrive once the default
            // terminals exist.
            negate.Initialize(elementCreateInfo);
            return negate;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            // Visitors without the VI interface fall through to the base implementation.
            if (viVisitor != null)
            {
                viVisitor.VisitNegate(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Ensures the primitive's display view is up to date.
        /// </summary>
        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // When a template hint is present it decides the layout, and a bounds hint only
            // rearranges the outputs.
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
            // Keeps the position and fixes the size to 30 by 30.
            this.Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Both hotspots sit at y 15, halfway down the 30-unit height: the output on the right
            // edge and the input on the left.
            terminals[0].Hotspot = new SMPoint(30, 15);  // Output
            terminals[1].Hotspot = new SMPoint(0, 15);  // Input
        }

        /// <inheritdoc />
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // The same capabilities are returned whichever terminal is passed in.
            return ConfigurableTerminalCapabilities.Negate;
        }
        #endregion
    }
}
