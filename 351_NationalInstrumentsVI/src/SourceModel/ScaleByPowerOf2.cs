/*
 * Defines a configurable primitive with a double output, a double input x and a 16-bit integer
 * input n. These are held in a three-slot list whose positions the terminal properties, Components
 * and icon hotspots all read. Only the output is a ConfigurableTerminal; while a saved node is
 * parsed, AddParsedComponent swaps in the parsed output and keeps both inputs. Visitors that
 * implement IVirtualInstrumentVisitor get a dedicated callback, and every terminal reports no
 * configurable capabilities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This primitive multiplies the input by 2 raised to a specified power.
    /// </summary>
    [ExportOverloadInformation("NI:ScaleByPowerOf2")]
    public class ScaleByPowerOf2 : ConfigurablePrimitive
    {
        private const string ElementName = "ScaleByPowerOf2";

        /// <summary>
        /// Not readonly because AddParsedComponent replaces the list. Slot 0 stays the output and
        /// slots 1 and 2 stay the x and n inputs, since the replacement keeps that order.
        /// </summary>
        private IReadOnlyList<NodeTerminal> _terminals;

        private ScaleByPowerOf2()
        {
            var output = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "x*2^n");
            var inputX = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            var inputN = new NodeTerminal(Direction.Input, SolvaNia.Int16, "n");
            // The order is output, x, n, matching OutputTerminal, XTerminal, NTerminal and the
            // hotspot assignments in SetIconViewGeometry.
            _terminals = ReadOnlyList.Create<NodeTerminal>(output, inputX, inputN);

            SetIconViewGeometry();
        }

        #region Properties

        /// <summary>
        /// The output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// The input x terminal.
        /// </summary>
        public NodeTerminal XTerminal
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// The input n terminal.
        /// </summary>
        public NodeTerminal NTerminal
        {
            get { return _terminals[2]; }
        }

        #endregion

        #region IElement Interface

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // A parsed configurable terminal with the output terminal's identifier
            // replaces the output terminal.
            if (component is ConfigurableTerminal
                && _terminals[0].TerminalIdentifier == ((ConfigurableTerminal)component).TerminalIdentifier)
            {
                // Builds a new list instead of editing the old one, keeping x and n in slots 1 and
                // 2. The cast holds because a ConfigurableTerminal is a NodeTerminal, as the
                // constructor's list shows. Any other parsed component, plain input terminals
                // included, is not added here, so the constructor's inputs remain.
                _terminals = ReadOnlyList.Create<NodeTerminal>((NodeTerminal)component, _terminals[1], _terminals[2]);
                // Raised after the list swap, so the inserted terminal is already reachable
                // through Components when the notification runs.
                OnComponentInserted(component);
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Factory method used only by Serializer
        /// </summary>
        /// <param name="elementCreateInfo">Element Create Info</param>
        /// <returns>A new instance of ScaleByPowerOf2</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ScaleByPowerOf2 Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ScaleByPowerOf2();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #region IElementVisitable Interface

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var visitableScaleByPowerOf2Visitor = visitor as IVirtualInstrumentVisitor;
            // A visitor implementing IVirtualInstrumentVisitor gets only VisitScaleByPowerOf2 and
            // not the base visit; any other visitor gets the base class behavior.
            if (visitableScaleByPowerOf2Visitor != null)
            {
                visitableScaleByPowerOf2Visitor.VisitScaleByPowerOf2(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #endregion

        #region IView Interface

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints win over bounds hints. The icon template restores the 30 by 30
            // geometry, other templates get a full list arrangement, and a bounds-only hint
            // re-arranges only the list view outputs.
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

        #endregion

        #region Misc

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);

            // Even after a parsed terminal replaces slot 0, it is still a NodeTerminal, so the
            // filter keeps all three and the indices match the list.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits at the middle of the right edge (30, 15); on the left edge, x is
            // lower at y = 20 and n is near the top at y = 5.
            terminals[0].Hotspot = new SMPoint(30.0f, 15.0f);
            terminals[1].Hotspot = new SMPoint(0.0f, 20.0f);
            terminals[2].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #endregion

        /// <inheritdoc />
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(
            ConfigurableTerminal terminal)
        {
            // We don't want to support configuring output terminals on the Scale By Power Of 2 node.
            return ConfigurableTerminalCapabilities.None;
        }
    }
}
