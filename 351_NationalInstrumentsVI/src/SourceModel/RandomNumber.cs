/*
 * Defines the "random number" primitive: a node with no inputs and one Double output labelled
 * "number (0 to 1)". The constructor builds the terminal list and lays out the 30 by 30 icon. The
 * XML parser creates instances through Create. EnsureView later re-lays out the icon or the list
 * view as hints require.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Model element for the "random number" primitive.
    /// </summary>
    public class RandomNumber : Primitive
    {
        private const string ElementName = "RandomNumber";

        /// <summary>
        /// Fixed at construction; Components and OutputTerminal both read this list, so it holds
        /// exactly one terminal.
        /// </summary>
        readonly IReadOnlyList<NodeTerminal> _terminals;

        private RandomNumber()
        {
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "number (0 to 1)");

            _terminals = ReadOnlyList.ToReadOnlyList(outputTerminal);

            // Applied in the constructor so a new element has icon bounds and a hotspot before any
            // EnsureView call.
            SetIconViewGeometry();
        }

        #region Terminal Properties

        /// <summary>
        /// Gets the output terminal for this <see cref="RandomNumber"/>.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        #endregion

        #region Overrides from Element

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        #endregion

        /// <summary>
        /// XmlParser factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RandomNumber Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory is the only way to create the element
            // from outside the class.
            var instance = new RandomNumber();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know virtual-instrument elements get the specific callback; all others
            // fall back to the base visit.
            if (visitor is IVirtualInstrumentVisitor vi)
                vi.VisitRandomNumber(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint is checked first: a change of template redoes the whole layout, and
            // a bounds-only change just re-arranges outputs. With neither hint nothing is changed.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // *** IMPORTANT: If you want to update this logic, you must also update RandomNumber.GetBounds in the NetFramework version of the VSD toolset. ***

            var height = 30.0f;
            var width = 30.0f;
            // Keeps the current Left and Top, so re-applying the icon view resizes the node in
            // place without moving it.
            Bounds = new SMRect(Left, Top, width, height);

            var terminalArray = _terminals.OfType<NodeTerminal>().ToArray();
            // (30, 15) puts the output hotspot on the right edge, halfway down the 30-unit-high
            // icon.
            terminalArray[0].Hotspot = new SMPoint(30, 15);
        }
    }
}
