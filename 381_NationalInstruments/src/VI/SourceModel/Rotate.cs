using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Resources;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for any Rotate instance.
    /// </summary>
    public class Rotate : Primitive
    {
        /// <summary>
        /// XML element name string constant.
        /// </summary>
        public const string ElementName = "Rotate";

        /// <summary>
        /// Same three-terminal layout as LogicalShift: output at Item0, then x and y.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the Rotate class.
        /// </summary>
        protected Rotate()
        {
            _terminals = new ThreeItemEnumerable<Element>();
            // The output is stored first; the hotspot indices below depend on this.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int16, "x rotated left by y");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Int16, "x");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Int16, "y");
            // Icon geometry is applied at construction so new instances start laid out.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The child elements of the Rotate class.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Returns the XML element name for the Rotate class as defined by the VI XML Schema.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Returns the kind of the current Rotate instance.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.Rotate; } }

        /// <summary>
        /// Factory method used to create a Rotate instance.
        /// </summary>
        [XmlParserFactoryMethod("Rotate", "http://www.ni.com/LabVIEW.VI")]
        public static Rotate Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructs with default terminals, then Init applies the create info.
            Rotate rotate = new Rotate();
            rotate.Init(elementCreateInfo);
            return rotate;
        }

        /// <summary>
        /// A method used to configure the default layout of a newly created Rotate instance.
        /// </summary>
        /// <param name="hints">The hint that provides information about what is being laid out (icon vs. list).</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint triggers a full relayout for the chosen template.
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
                // A bounds-only hint re-arranges only the list view outputs.
                ArrangeListViewOutputs();
            }
        }


        #region Geometry

        private void SetIconViewGeometry()
        {
            // Fixed 30 by 30 icon; the right-edge output uses x 30.
            Bounds = new SMRect(Left, Top, 30, 30);

            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Terminals in x and y order.
            terminals[0].Hotspot = new SMPoint(30, 5); // x rotated left by y
            terminals[1].Hotspot = new SMPoint(0, 15);// x
            // y is above x on the left edge, the reverse of index order.
            terminals[2].Hotspot = new SMPoint(0, 5);// y
        }
        #endregion
    }
}
