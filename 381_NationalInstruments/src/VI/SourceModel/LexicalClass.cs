using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Lexical Class Function structure.
    /// </summary>
    public class LexicalClass : Primitive
    {
        /// <summary>
        /// Holds the class output and the character input; icon geometry indexes them in this
        /// order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        #region Factory Methods

        /// <summary>
        /// Xml factory method for <see cref="LexicalClass"/>
        /// </summary>
        /// <param name="elementCreateInfo">Contains the information required to create the node.</param>
        /// <returns>An instance of <see cref="LexicalClass"/></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static LexicalClass Create(IElementCreateInfo elementCreateInfo)
        {
            var lexicalClass = new LexicalClass();
            lexicalClass.Init(elementCreateInfo);
            return lexicalClass;
        }
        #endregion

        #region Data Members

        /// <summary>
        /// The name of the element used for parsing.
        /// </summary>
        public const string ElementName = "LexicalClass";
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
            get { return PrimitiveKind.LexicalClass; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for <see cref="LexicalClass"/>.
        /// </summary>
        protected LexicalClass()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.LexicalClass, "class"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.String, "character")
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
            // A square 30 by 30 icon anchored at the current Left and Top.
            Bounds = new SMRect(Left, Top, 30, 30);

            // Index 0 is the class output, 1 the character input.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Both terminals sit at half height (y 15): the output on the right edge, the input on
            // the left.
            nodeTerminals[0].Hotspot = new SMPoint(30, 15);
            nodeTerminals[1].Hotspot = new SMPoint(0, 15);
        }
        #endregion
    }
}
