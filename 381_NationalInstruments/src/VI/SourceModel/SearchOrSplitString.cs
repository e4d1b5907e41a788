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
    /// Describes the primitive search or split string element.
    /// </summary>
    public class SearchOrSplitString : Primitive
    {
        #region Element Names

        /// <summary>
        /// The name of this element.
        /// </summary>
        public const string ElementName = "SearchOrSplitString";

        #endregion

        /// <summary>
        /// The slot order Item0 to Item5 is the terminal index order used by SetIconViewGeometry.
        /// </summary>
        private readonly SixItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        protected SearchOrSplitString()
        {
            _terminals = new SixItemEnumerable<Element>();

            // The three outputs come first and the three inputs last, each group listed bottom to
            // top on the icon.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int32, "offset of match");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.String, "match + rest of string");
            _terminals.Item2 = new NodeTerminal(Direction.Output, PFTypes.String, "substring before match");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "offset");
            _terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.String, "search string/char");
            _terminals.Item5 = new NodeTerminal(Direction.Input, PFTypes.String, "string");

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
        public static SearchOrSplitString Create(IElementCreateInfo elementCreateInfo)
        {
            var searchOrSplitString = new SearchOrSplitString();
            ((Element) searchOrSplitString).Init(elementCreateInfo);
            return searchOrSplitString;
        }

        #endregion

        #region Behavior

        /// <summary>
        /// Gets the kind of primitive this node is.
        /// </summary>
        public override PrimitiveKind Kind => PrimitiveKind.SearchOrSplitString;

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
            // On this 40 by 40 icon, outputs sit on the right edge at x = 40 and inputs on the
            // left edge at x = 0, in rows at y = 5, 20 and 35.
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            // All six slots hold NodeTerminal items, so the filtered array keeps six entries and
            // indices 0 to 5 match the slots.
            var localTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            localTerminals[0].Hotspot = new SMPoint(40.0f, 35.0f);
            localTerminals[1].Hotspot = new SMPoint(40.0f, 20.0f);
            localTerminals[2].Hotspot = new SMPoint(40.0f, 5.0f);
            localTerminals[3].Hotspot = new SMPoint(0.0f, 35.0f);
            localTerminals[4].Hotspot = new SMPoint(0.0f, 20.0f);
            localTerminals[5].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #endregion
    }
}
