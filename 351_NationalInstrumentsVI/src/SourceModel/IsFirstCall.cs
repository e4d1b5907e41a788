/*
 * Defines a primitive node with no inputs and a single output "First Call?: T/F" typed
 * SolvaNia.Boolean. The private constructor builds that terminal and a 15 by 15 icon layout, and
 * Create then runs Initialize. EnsureView lays the node out again as an icon or list view
 * depending on its hints, and IVirtualInstrumentVisitor visitors get a dedicated callback.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The First Call primitive.
    /// </summary>
    public class IsFirstCall : Primitive
    {
        private const string ElementName = "IsFirstCall";

        /// <summary>
        /// Holds exactly one entry, the output at index 0.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private IsFirstCall()
        {
            
            var first_Call_TF = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "First Call?: T/F");
            // A one-item list is built with ToReadOnlyList, since there is only the output
            // terminal.
            _terminals = ReadOnlyList.ToReadOnlyList(first_Call_TF);

            // Sets the hotspot at construction, before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }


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

        /// <summary>
        /// Must match ElementName and the namespace of XmlElementName for saved elements to parse
        /// back into this type.
        /// </summary>
        [XmlParserFactoryMethod("IsFirstCall", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static IsFirstCall Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new IsFirstCall();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;

            // Other visitors fall back to the base handling.
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitIsFirstCall(this);
            }
            else
            { 
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // With both hints the template branch runs alone; with neither nothing is rearranged.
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
            // Keeps Left and Top but shrinks the icon to 15 by 15.
            Bounds = new SMRect(Left, Top, 15f, 15f);

            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The single output sits on the right edge (x 15 equals the width), 5 down from the
            // top rather than at half height.
            nodeTerminals[0].Hotspot = new SMPoint(15f, 5f);


        }
    }
}
