using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a ArraySize primitive in the VI source model.
    /// </summary>
    [ExportOverloadInformation("NI:ArraySize")]
    public class ArraySize : Primitive
    {
        #region Creation / Initialization / Disposal

        /// <summary>
        /// Create a new ArraySize primitive node.
        /// </summary>
        /// <param name="elementCreateInfo">The create info bundle for the element.</param>
        /// <returns>A new ArraySize primitive node.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ArraySize Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ArraySize();
            node.Initialize(elementCreateInfo);
            return node;
        }

        private ArraySize()
        {
            // The output is created first because OutputTerminal and InputTerminal read indices 0
            // and 1 of this list.
            NodeTerminal termOut = new NodeTerminal(Direction.Output, SolvaNia.Int32, "size(s)");
            NodeTerminal termIn = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "array");
            _terminals = ReadOnlyList.Create(termOut, termIn);

            // A new node starts in icon geometry until EnsureView applies a template hint.
            SetIconViewGeometry();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the only output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the components.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Gets the XML element name for a primitive.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        #endregion

        #region MocElement implementation

        /// <summary>
        /// Accepts an IVirtualInstrumentVisitor.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitArraySize(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Ensures a valid view geometry for an ArraySize primitive
        /// </summary>
        /// <param name="hints">Hints to control the geometry update</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
                // A bounds change alone only re-places the list view outputs.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The icon keeps its position and is reset to a 40 × 20 size.
            this.Bounds = new SMRect(Left, Top, 40, 20);

            var terms = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at the full 40 width, and the input sits on the
            // left edge.
            terms[0].Hotspot = new SMPoint(40, 15);
            terms[1].Hotspot = new SMPoint(0, 5);
        }

        #endregion

        #region Private Members

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// ArraySize primitive name
        /// </summary>
        internal const string ElementName = "ArraySize";

        #endregion          
    }
}
