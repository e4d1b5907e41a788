/*
 * Models the reciprocal-sine primitive as a fixed node with two terminals: a double input "x" and
 * a double output. The private constructor builds the terminals and lays out the icon, and Create
 * is the only way to get an instance, so every node passes through that constructor before
 * Initialize applies the create info. EnsureView re-lays the node when its template or bounds
 * change, and AcceptVisitor sends VI-aware visitors to their cosecant hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Primitive VI node that returns "1/_sin(x)_".
    /// </summary>
    public class Cosecant : Primitive
    {
        #region Internals

        private const string ElementName = "Cosecant";
        /// <summary>
        /// The order is fixed: index 0 is the output and index 1 the input, and OutputTerminal,
        /// InputTerminal and SetIconViewGeometry all read this list by position, so reordering it
        /// would swap their meanings.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private Cosecant()
        {
            var output = new NodeTerminal(Direction.Output, SolvaNia.Double, @"1/sin(x)");
            var input = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            _terminals = ReadOnlyList.Create(output, input);

            // Runs here so a new node already has its 30 by 30 icon size and terminal hotspots
            // before Initialize applies the create info.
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

        #region Factory Methods

        /// <summary>
        /// Creates a new <see cref="Cosecant" />.
        /// </summary>
        /// <param name="elementCreateInfo">Information required to initialize the node.</param>
        /// <returns>The new <see cref="Cosecant" /></returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Cosecant Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new Cosecant();
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        #endregion

        #region Visitor

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A visitor that is not VI-aware falls back to the base element handling instead of
            // the cosecant hook.
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
            {
                virtualInstrumentVisitor.VisitCosecant(this);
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
            // A template hint is checked before a bounds hint, so a hint carrying both takes the
            // template branch; with neither hint nothing is rearranged.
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
            // Left and Top are kept, so only the size changes and the node does not move.
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The output sits on the right edge, where x equals the width of 30, and the input
            // sits on the left edge at x 0. Both are 5 units below the top, so the wires line up
            // horizontally.
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
        #endregion
    }
}
