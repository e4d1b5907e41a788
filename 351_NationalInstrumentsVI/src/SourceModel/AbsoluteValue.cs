using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the AbsoluteValue primitive
    /// </summary>
    [ExportOverloadInformation("NI:AbsoluteValue")]
    public class AbsoluteValue : Primitive
    {
        /// <summary>
        /// Also the element name in the XML factory attribute on Create.
        /// </summary>
        internal const string ElementName = "AbsoluteValue";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Private, so instances come only from Create, which calls Initialize.
        /// </summary>
        private AbsoluteValue()
        {
            NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "abs(x)");
            NodeTerminal inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");

            // Output before input; the accessors and the hotspots rely on index 0 being abs(x) and
            // index 1 being x.
            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
            SetIconViewGeometry();
        }

        /// <summary>
        /// Output 'abs(x)' terminal
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Input 'x' terminal
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[1]; }
        }

        #region Element overrides

        /// <summary>
        /// Gets a read-only enumerable containing all non-null components within the element
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method - used in reflection by the element parser to parse an XML
        /// element and create the element from its XML serialized form.
        /// </summary>
        /// <param name="elementCreateInfo">Information about the element to create</param>
        /// <returns>The newly created and initialized element</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static AbsoluteValue Create(IElementCreateInfo elementCreateInfo)
        {
            AbsoluteValue absoluteValue = new AbsoluteValue();
            absoluteValue.Initialize(elementCreateInfo);
            return absoluteValue;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                // VI-aware visitors get the specific callback; all others get the base visit.
                viVisitor.VisitAbsoluteValue(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Show default view changes.  This method is used to ensure that the visual representation of the
        /// element is up to date as prescribed by the hints. Its purpose is to set the resulting geometry of all
        /// the children of the element control.
        /// </summary>
        /// <param name="hints">
        /// Hints about what just happened to the element and its children so that it can react
        /// in a smart manner.
        /// </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Use the icon geometry
                    SetIconViewGeometry();
                    // Return here skips the bounds-hint branch; list view takes no early return.
                    return;
                }
                else
                {
                    // We are in list view, so use the List Viewgeometry
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// In the 30x30 icon both terminals sit at mid-height (y = 15), the output on the right
        /// edge and the input on the left.
        /// </summary>
        private void SetIconViewGeometry()
        {
            //The size of the icon.
            Bounds = new SMRect(Left, Top, 30, 30);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // You must define hotspots in top-level clockwise (starting at terminal zero)
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
        #endregion

    }
}
