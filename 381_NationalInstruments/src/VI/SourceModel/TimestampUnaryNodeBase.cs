using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This is an abstract node that converts timestamps into another Timestamp.
    /// </summary>
    abstract public class TimestampUnaryNodeBase : Node
    {
        #region fields

        private readonly string _elementName;
        /// <summary>
        /// Both terminals are timestamps. The output is stored first and the input second;
        /// SetIconViewGeometry relies on that order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        #endregion

        #region constructors

        ///<summary>
        /// Constructor of the abstract TimestampUnaryNodeBase class
        ///</summary>
        ///<param name="elementName">Name of the xml element</param>
        ///<param name = "inputTerminalIdentifier">Name of the input terminal</param>
        ///<param name = "outputTerminalIdentifier">Name of the output terminal</param>
        protected TimestampUnaryNodeBase(
            string elementName,
            string inputTerminalIdentifier,
            string outputTerminalIdentifier)
        {
            _elementName = elementName;
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp, outputTerminalIdentifier),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, inputTerminalIdentifier)
            };

            // The icon geometry is applied immediately so a new node has bounds and hotspots
            // before any view hint is handled.
            SetIconViewGeometry();
        }

        #endregion

        #region Element members

        /// <summary>
        /// Components provided by this element.
        /// </summary>
        public override IEnumerable<Element> Components
            => _terminals;

        /// <summary>
        /// Xml Element Name for this element
        /// </summary>
        public override XName XmlElementName => XName.Get(_elementName, XmlConstants.NationalInstrumentsLabVIEWNamespace);

        /// <summary>
        /// Finish construction of the element.
        /// </summary>
        /// <param name="info"/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            foreach (var terminal in Components)
            {
                // Terminals exist from construction, but they are announced as inserted only after
                // base initialization.
                OnComponentInserted(terminal);
            }
        }

        /// <summary>
        /// Handles resizing of the element while an instance editing operation is occurring.
        /// </summary>
        /// <param name="hints">Specifies operation type that is resizing the element.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint chooses between the fixed icon layout and the list layout. A bounds
            // hint alone repositions only the outputs.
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

        #endregion

        #region private methods

        /// <summary>
        /// This updates the bounds based on the icon geometry
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is a 30 by 30 square with both hotspots at mid-height (y 15). The output is
            // on the right edge (x 30) and the input on the left edge (x 0).
            Bounds = new SMRect(Left, Top, 30, 30);
            // Index 0 is the output and index 1 the input, following the Item0, Item1 order of the
            // terminal pair.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

        #endregion
    }
}
