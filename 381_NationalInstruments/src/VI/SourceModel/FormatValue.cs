using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Describes the primitive format value element.
    /// </summary>
    public class FormatValue : Primitive
    {
        #region Element Names

        /// <summary>
        /// The name of this element.
        /// </summary>
        public const string ElementName = "FormatValue";

        #endregion

        /// <summary>
        /// The slot order Item0 to Item3 is the terminal index order used by SetIconViewGeometry.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        protected FormatValue()
        {
            _terminals = new FourItemEnumerable<Element>();

            // The single output is first, followed by the three inputs.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "output string");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "value");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.String, "format string");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.String, "string");

            SetIconViewGeometry();
        }

        #region XML Parsing

        /// <summary>
        /// Collection of components for this element.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the xml element name of a primitive.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Parser factory method for the node.
        /// </summary>
        /// <param name="elementCreateInfo">The create info for the node.</param>
        /// <returns>New node.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FormatValue Create(IElementCreateInfo elementCreateInfo)
        {
            var formatValue = new FormatValue();
            ((Element) formatValue).Init(elementCreateInfo);
            return formatValue;
        }

        #endregion

        #region Behavior

        /// <summary>
        /// Gets the kind of primitive this node is.
        /// </summary>
        public override PrimitiveKind Kind => PrimitiveKind.FormatValue;

        /// <summary>
        /// Checks to make sure the view exists.
        /// </summary>
        /// <param name="hints">Hints affecting how to bring the view up to date.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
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

        /// <summary>
        /// Sets default icon geometry for this node.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // On this 40 by 40 icon, the single output sits at the middle of the right edge (40,
            // 20) and the three inputs are stacked on the left edge at y = 35, 20 and 5.
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            var localTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            localTerminals[0].Hotspot = new SMPoint(40.0f, 20.0f);
            localTerminals[1].Hotspot = new SMPoint(0.0f, 35.0f);
            localTerminals[2].Hotspot = new SMPoint(0.0f, 20.0f);
            localTerminals[3].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #endregion
    }
}
