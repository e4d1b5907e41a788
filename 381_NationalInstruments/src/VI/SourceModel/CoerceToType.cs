using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using System.Linq;
using NationalInstruments.Core;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Coerce To Type Function structure.
    /// </summary>
    public class CoerceToType : Primitive
    {
        /// <summary>
        /// Three terminals in fixed order: x, type, then the output; icon geometry indexes them by
        /// this order.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;

        #region Factory Methods

        /// <summary>
        /// Xml factory method for <see cref="CoerceToType"/>
        /// </summary>
        /// <param name="elementCreateInfo">Contains the information required to create the node.</param>
        /// <returns>An instance of <see cref="CoerceToType"/></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CoerceToType Create(IElementCreateInfo elementCreateInfo)
        {
            var coerceToType = new CoerceToType();
            coerceToType.Init(elementCreateInfo);
            return coerceToType;
        }
        #endregion

        #region Data Members

        /// <summary>
        /// The name of the element used for parsing.
        /// </summary>
        public const string ElementName = "CoerceToType";
        #endregion

        #region Other Properties

        /// <summary>
        /// Retrieves all contained elements. The property is used in <see cref="Element.ContainedCollection"/> and other places.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.CoerceToType; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for <see cref="CoerceToType"/>.
        /// </summary>
        protected CoerceToType()
        {
            _terminals = new ThreeItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Input, PFTypes.Double, "x"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "type"),
                Item2 = new NodeTerminal(Direction.Output, PFTypes.Double, "x as type")
            };

            // Gives a freshly built node its icon bounds and hotspots before Init applies stored
            // data.
            SetIconViewGeometry();
        }
        #endregion

        #region Methods

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint re-lays out every terminal, while a bounds hint alone only
            // rearranges list-view outputs.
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
            // A 30 by 10 icon anchored at the current Left and Top.
            Bounds = new SMRect(Left, Top, 30, 10);

            // Index 0 is x, 1 is type, 2 is the output, matching the constructor order.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The x input sits 3 units in from the left edge at half height, not on the edge
            // itself; type is at the top centre (15, 0) and the output is on the right edge (30,
            // 5).
            nodeTerminals[0].Hotspot = new SMPoint(3, 5);
            nodeTerminals[1].Hotspot = new SMPoint(15, 0);
            nodeTerminals[2].Hotspot = new SMPoint(30, 5);
        }
        #endregion
    }
}
