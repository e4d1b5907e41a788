/*
 * Defines a primitive with four fixed terminals: a 32-bit integer output, a 32-bit integer start
 * index input, a double element input and a one-dimensional double array input. The constructor
 * builds them once in a readonly list whose positions the terminal properties, Components and icon
 * hotspots share. It also sets the icon geometry before the serializer's Create calls Initialize.
 * EnsureView picks icon or list layout from its hints, and AcceptVisitor sends
 * IVirtualInstrumentVisitor visitors to VisitSearch1DArray.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Searches a 1D array for a value and returns the index of the first element that matches the value
    /// and -1 when no match is found.
    /// </summary>
    public class Search1DArray : Primitive
    {
        /// <summary>
        /// Used by both XmlElementName and the factory attribute, so the name written on save is
        /// the one looked up on load.
        /// </summary>
        private const string ElementName = "Search1DArray";

        /// <summary>
        /// Assigned only in the constructor and returned as Components, so the node's child
        /// elements are these four terminals in this order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private Search1DArray()
        {
            var indexOut = new NodeTerminal(Direction.Output, SolvaNia.Int32, "index of element");
            var indexIn = new NodeTerminal(Direction.Input, SolvaNia.Int32, "start index (0)");
            var valueIn = new NodeTerminal(Direction.Input, SolvaNia.Double, "element");
            var arrayIn = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "1D array");
            // The order is output, start index, element, array; IndexOutTerminal through
            // ArrayInTerminal and SetIconViewGeometry rely on these positions 0 to 3.
            _terminals = ReadOnlyList.Create(indexOut, indexIn, valueIn, arrayIn);

            SetIconViewGeometry();
        }

        #region Properties

        /// <summary>
        /// The index out terminal.
        /// </summary>
        public NodeTerminal IndexOutTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// The index in terminal.
        /// </summary>
        public NodeTerminal IndexInTerminal
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// The value in terminal.
        /// </summary>
        public NodeTerminal ValueInTerminal
        {
            get { return _terminals[2]; }
        }

        /// <summary>
        /// The array in terminal.
        /// </summary>
        public NodeTerminal ArrayInTerminal
        {
            get { return _terminals[3]; }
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

        #endregion

        #region Construction

        /// <summary>
        /// Factory method used only by Serializer
        /// </summary>
        /// <param name="elementCreateInfo">Element Create Info</param>
        /// <returns>A new instance of Search1DArray</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Search1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction creates the terminals and icon geometry first, so Initialize runs on an
            // element whose components already exist.
            var element = new Search1DArray();
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion

        #region IElementVisitable Interface

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var visitableSearch1DArrayVisitor = visitor as IVirtualInstrumentVisitor;
            // A visitor implementing IVirtualInstrumentVisitor receives only VisitSearch1DArray;
            // any other visitor goes to the base implementation.
            if (visitableSearch1DArrayVisitor != null)
            {
                visitableSearch1DArrayVisitor.VisitSearch1DArray(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region IView Interface

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // The icon template restores the 40 by 40 geometry, other templates get a full list
            // arrangement, and a bounds-only hint with no template hint redoes only the list view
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

        #endregion

        #region Misc

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            // Every list element is a NodeTerminal, so the filter keeps all four, and array index
            // i is the same terminal as list index i.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at y = 25, level with the element input at (0,
            // 25); on the left edge the start index is lowest at y = 35 and the array is highest
            // at y = 5.
            terminals[0].Hotspot = new SMPoint(40.0f, 25.0f);
            terminals[1].Hotspot = new SMPoint(0.0f, 35.0f);
            terminals[2].Hotspot = new SMPoint(0.0f, 25.0f);
            terminals[3].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #endregion
    }
}
