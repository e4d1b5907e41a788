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
    /// Describes the primitive to timestamp element.
    /// </summary>
    public class ToTimeStamp : Primitive
    {
        #region Element Names

        /// <summary>
        /// The name of this element.
        /// </summary>
        public const string ElementName = "ToTimeStamp";

        #endregion

        /// <summary>
        /// Item0 is the timestamp output and Item1 the numeric input; SetIconViewGeometry relies on
        /// this order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        protected ToTimeStamp()
        {
            _terminals = new TwoItemEnumerable<Element>();

            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp, "time stamp");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");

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
        public static ToTimeStamp Create(IElementCreateInfo elementCreateInfo)
        {
            var toTimeStamp = new ToTimeStamp();
            ((Element) toTimeStamp).Init(elementCreateInfo);
            return toTimeStamp;
        }

        #endregion

        #region Behavior

        /// <summary>
        /// Gets the kind of primitive this node is.
        /// </summary>
        public override PrimitiveKind Kind => PrimitiveKind.ToTimeStamp;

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
            // The icon is only 30 wide by 10 tall, so both hotspots sit on the midline at y = 5.
            Bounds = new SMRect(Left, Top, 30.0f, 10.0f);

            var localTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            localTerminals[0].Hotspot = new SMPoint(30.0f, 5.0f);
            // The input hotspot is inset to x = 3 instead of the left edge at x = 0 used by the
            // other nodes.
            localTerminals[1].Hotspot = new SMPoint(3.0f, 5.0f);
        }

        #endregion
    }
}
