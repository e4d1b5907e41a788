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
    ///<summary>
    /// Node that converts timestamps into another numeric type. (e.g. DBL, U32).
    ///</summary>
    abstract public class TimestampToNumericBase : Node
    {
        private readonly string _elementName;
        /// <summary>
        /// Holds exactly two terminals: the converted output first, then the timestamp input. Other
        /// methods index them by that order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor of the Timestamp To Numeric abstract base class
        /// </summary>
        /// <param name="elementName">Name of the xml element</param>
        /// <param name="outputType">Terminal output type</param>
        /// <param name="outputTerminalName">Terminal output name</param>
        protected TimestampToNumericBase(string elementName, ValriTor outputType, string outputTerminalName)
        {
            _elementName = elementName;
            // The output type comes from the derived class (for example a double or U32), while
            // the input is always a timestamp.
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, outputType, outputTerminalName),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "number")
            };

            // Bounds and hotspots are set on construction so the node has an icon layout before
            // any template hint arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Components provided by this element.
        /// </summary>
        public override IEnumerable<Element> Components    => _terminals;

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
            foreach (var component in Components)
            {
                // Each terminal is reported as inserted only after base initialization, so the
                // node registers its fixed components once it is set up.
                OnComponentInserted(component);
            }
        }

        /// <summary>
        /// Handles resizing of the element while an instance editing operation is occurring.
        /// </summary>
        /// <param name="hints">Specifies operation type that is resizing the element.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the layout for the new template, while a bounds-only
            // change repositions only the output terminals in list view.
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
        /// This updates the bounds based on the icon geometry
        /// </summary>
        void SetIconViewGeometry()
        {
            // The icon is 30 wide and 10 high; the output hotspot sits on the right edge (x 30)
            // and the input at x 3, both at mid-height (y 5).
            Bounds = new SMRect(Left, Top, 30, 10);
            // Terminals come out in Item0, Item1 order, so index 0 is the output and index 1 is
            // the timestamp input.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(3, 5);
        }
    }
}
