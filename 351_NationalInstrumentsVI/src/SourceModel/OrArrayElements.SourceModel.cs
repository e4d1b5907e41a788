using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Primitive that reduces a 1D Boolean array to a single Boolean with logical OR.
    /// </summary>
    public class OrArrayElements : Primitive
    {
        readonly IReadOnlyList<NodeTerminal> _terminals;
        private OrArrayElements()
        {
            var output = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "logical OR");
            var input = new NodeTerminal(Direction.Input, SolvaNia.BooleanArray1D, "Boolean array");
            
            // The output is placed first and the input second; OutputTerminal, InputTerminal and
            // the icon hotspots all depend on this order.
            _terminals = ReadOnlyList.Create(output, input);
            SetIconViewGeometry();
        }

        #region Properties
        /// <summary>
        /// Gets the first terminal of OrArrayElements.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Gets the second terminal of OrArrayElements.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];
        #endregion

        #region Overriden Methods
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }
        #endregion

        #region Serialization
        private const string ElementName = "OrArrayElements";
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion

        #region Parsing
        /// <summary>
        /// Optionally called factory method to create a Source Model <see cref="Element"/> using an instance of <see cref="IElementCreateInfo"/>.
        /// This is used with custom serialization.
        /// </summary>
        /// <param name="elementCreateInfo">Structure used to initialize model <see cref="Element"/>.</param>
        /// <returns>Instance of <see cref="OrArrayElements"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")] 
        public static OrArrayElements Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new OrArrayElements();
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion

        #region Visitation

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A visitor that knows this primitive gets the dedicated callback and the base visit
            // is skipped; any other visitor falls through to the base.
            IVirtualInstrumentVisitor v = visitor as IVirtualInstrumentVisitor;

            if (v != null)
            {
                v.VisitOrArrayElements(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }
        #endregion

        #region IViewHandler Implementation
        /// <summary>
        /// EnsureView
        /// </summary>
        /// <param name="hints">An EnsureViewHints enumeration value</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the layout for the chosen view, and a bounds-only change
            // repositions just the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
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
            //We keep the Icon view as similar to the As is VI as possible. It is rotated 90 degree.
            Bounds = new SMRect(Left, Top, 30, 30);
            var nodeTerminals = NodeTerminals.OfType<NodeTerminal>().ToArray();
            // On the 30x30 icon the output sits at mid-right (30,15) and the input at mid-left
            // (0,15), so both lie on the horizontal centre line.
            nodeTerminals[0].Hotspot = new SMPoint(30, 15);
            nodeTerminals[1].Hotspot = new SMPoint(0, 15);
        }
        #endregion
    }
}
