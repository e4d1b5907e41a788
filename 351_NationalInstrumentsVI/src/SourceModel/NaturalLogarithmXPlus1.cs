/*
 * Defines the ln(x+1) primitive node, with two double-typed terminals: the output at index 0 and
 * the input x at index 1. Create is the XML parser factory for "NaturalLogarithmXPlus1"; it
 * constructs the node and then initializes it. EnsureView either restores the 30 by 30 icon layout
 * or defers to the inherited list arrangement. VI visitors get VisitNaturalLogarithmXPlus1, and
 * any other visitor goes to the base handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class represents the primitive which calculates ln(x + 1).
    /// </summary>

    public class NaturalLogarithmXPlus1 : Primitive
    {
        #region Constructor

        private NaturalLogarithmXPlus1()
        {
            // OutputTerminal reads index 0 and InputTerminal reads index 1, so this order must not
            // change.
            _terminals = ReadOnlyList.Create(
                new NodeTerminal(Direction.Output, SolvaNia.Double, "ln(x+1)"),
                new NodeTerminal(Direction.Input, SolvaNia.Double, "x")
            );

            // Gives a newly built node its icon geometry before Initialize or any view update
            // runs.
            SetIconViewGeometry();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the output.  Computes ln(x+1).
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

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            // A visitor that is not a VI visitor is passed to the base Primitive instead.
            if (viVisitor != null)
            {
                viVisitor.VisitNaturalLogarithmXPlus1(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }
        #endregion

        #region Private Members

        private const string ElementName = "NaturalLogarithmXPlus1";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #endregion

        #region Parser Factory

        /// <summary>
        /// This method allows the is responsible for parsing the NaturalLogarithmXPlus1 XML.
        /// </summary>
        /// <param name="elementCreateInfo">Paramters needed to create an Element.</param>
        /// <returns>The  element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NaturalLogarithmXPlus1 Create(IElementCreateInfo elementCreateInfo)
        {
            var naturalLogarithmXPlus1 = new NaturalLogarithmXPlus1();
            // Construction builds the terminals first, and initialization from the create info
            // follows.
            naturalLogarithmXPlus1.Initialize(elementCreateInfo);
            return naturalLogarithmXPlus1;
        }

        #endregion

        #region EnsureView methods

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint is checked first; a bounds-only hint rearranges just the list-view
            // outputs.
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
            // The top-left corner is kept and the size is fixed at 30 by 30 units.
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The hotspots are on the right edge (x 30) for the output and the left edge (x 0) for
            // the input, at y 5.
            terminals[0].Hotspot = new SMPoint(30, 5);  // Output
            terminals[1].Hotspot = new SMPoint(0, 5);  // Input
        }
        #endregion
    }
}
