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
    /// Base class for any Logical Shift instance.
    /// </summary>
    public class LogicalShift : Primitive
    {
        /// <summary>
        /// XML element name string constant.
        /// </summary>
        public const string ElementName = "LogicalShift";

        /// <summary>
        /// Holds exactly three terminals; output is Item0, then x and y, and SetIconViewGeometry
        /// indexes them in that order.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the LogicalShift class.
        /// </summary>
        protected LogicalShift()
        {
            _terminals = new ThreeItemEnumerable<Element>();
            // The output is stored first, ahead of the inputs, unlike MatchPattern; the hotspot
            // indices follow this order.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int16, "x << y");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Int16, "x");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Int16, "y");
            // Gives new instances their icon geometry before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The child elements of the LogicalShift class.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Returns the XML element name for the LogicalShift class as defined by the VI XML Schema.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Returns the kind of the current LogicalShift instance.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.LogicalShift; } }

        /// <summary>
        /// Factory method used to create a LogicalShift instance.
        /// </summary>
        [XmlParserFactoryMethod("LogicalShift", "http://www.ni.com/LabVIEW.VI")]
        public static LogicalShift Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructs with default terminals, then Init applies the create info.
            LogicalShift logicalShift = new LogicalShift();
            logicalShift.Init(elementCreateInfo);
            return logicalShift;
        }

        /// <summary>
        /// A method used to configure the default layout of a newly created LogicalShift instance.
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
            // Fixed 30 by 30 icon; the output hotspot x of 30 is its right edge.
            Bounds = new SMRect(Left, Top, 30, 30);

            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Terminals in x and y order.
            terminals[0].Hotspot = new SMPoint(30, 10); // x << y 
            // x is the lower input at y 15 and y is the upper one at y 5, so the vertical order is
            // the reverse of the index order.
            terminals[1].Hotspot = new SMPoint(0, 15);// x
            terminals[2].Hotspot = new SMPoint(0, 5);// y
        }
        #endregion
    }
}
