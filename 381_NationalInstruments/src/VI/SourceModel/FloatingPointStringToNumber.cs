using NationalInstruments.Controls.Numerics;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an element of type FloatingPointStringToNumber.
    /// </summary>
    public class FloatingPointStringToNumber : Primitive
    {
        /// <summary>
        /// Represents the FloatingPointStringToNumber element name.
        /// </summary>
        public const string ElementName = "FloatingPointStringToNumber";

        #region Private data members

        /// <summary>
        /// Terminal slots are fixed: Item0-Item1 are outputs and Item2-Item5 are inputs.
        /// GetDefaultValueForTerminal and SetIconViewGeometry both rely on this order, so
        /// reordering slots changes which terminal gets the default and which hotspot.
        /// </summary>
        private readonly NationalInstruments.SourceModel.SixItemEnumerable<NationalInstruments.SourceModel.Element> _terminals;

        #endregion
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="FloatingPointStringToNumber"/> class.
        /// </summary>
        protected FloatingPointStringToNumber()
        {
            _terminals = new NationalInstruments.SourceModel.SixItemEnumerable<NationalInstruments.SourceModel.Element>();
            // Slot 0 is the parsed double. Slot 1 is the Int32 position just after the parsed
            // text.
            _terminals.Item0 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, DataTypes.PFTypes.Double, "number");
            _terminals.Item1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, DataTypes.PFTypes.Int32, "offset past number");
            // Slot 2 is the Boolean input whose label promises a default of true.
            // GetDefaultValueForTerminal supplies that value by checking index 2.
            _terminals.Item2 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, DataTypes.PFTypes.Boolean, "use system decimal point (T)");
            _terminals.Item3 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, DataTypes.PFTypes.Double, "default (0 DBL)");
            _terminals.Item4 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, DataTypes.PFTypes.Int32, "offset");
            _terminals.Item5 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, DataTypes.PFTypes.String, "string");
            // Gives the node icon bounds and hotspots as soon as it is constructed, before Init
            // applies anything from the saved file.
            SetIconViewGeometry();
        }
        #endregion
        #region Public properties
        /// <summary>
        /// Gets a collection of elements.
        /// </summary>
        public override IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Gets the Xml name of the element.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Gets the kind of the primitive.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get
            {
                return PrimitiveKind.FloatingPointStringToNumber;
            }
        }

        #endregion
        #region Public functions
        /// <summary>
        /// Returns the default value that should be used for the specified terminal if one is not connected.
        /// </summary>
        /// <param name="terminal">
        /// The terminal.
        /// </param>
        /// <returns>
        /// The default value for the specified terminal.
        /// </returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index is the slot position in _terminals, so 2 is the "use system decimal point (T)"
            // input.
            int index = terminal.Index;
            if (index == 2)
            {
                // Overrides the base default only for this Boolean so an unwired terminal matches
                // its "(T)" label. Every other terminal, including "default (0 DBL)", falls
                // through to the base.
                return (bool)(true);
            }

            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Factory method for use when parsing <see cref="FloatingPointStringToNumber"/> instances from Xml.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The element Create Info.
        /// </param>
        /// <returns>
        /// The instance of <see cref="FloatingPointStringToNumber"/> that was created.
        /// </returns>
        [XmlParserFactoryMethod("FloatingPointStringToNumber", "http://www.ni.com/LabVIEW.VI")]
        public static FloatingPointStringToNumber Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so parsing always goes through this factory. Init runs
            // after the terminals exist so loaded data can attach to them.
            var element = new FloatingPointStringToNumber();
            element.Init(elementCreateInfo);
            return element;
        }
        /// <summary>
        /// Ensure the view.
        /// </summary>
        /// <param name="hints">
        /// The hints.
        /// </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout. A bounds-only change re-arranges just
            // the list view outputs. With neither hint, nothing is recomputed.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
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
        #region Private functions
        /// <summary>
        /// Builds a 40x40 icon. Outputs sit on the right edge (x = 40) and inputs on the left edge
        /// (x = 0), except the Boolean, which sits on the top edge at (10, 0). Left and Top are
        /// kept, so only the size and hotspots change.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40f, 40f);
            // OfType keeps slot order, so terms[i] is _terminals.Item{i}. All six slots hold
            // NodeTerminal, so the array always has six entries.
            var terms = _terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            // The "number" output sits 25 down the right edge, below "offset past number" at 5.
            terms[0].Hotspot = new SMPoint(40, 25);
            terms[1].Hotspot = new SMPoint(40, 5);
            terms[2].Hotspot = new SMPoint(10, 0);
            // Inputs on the left from top to bottom: "string" at 5, "offset" at 15, and "default"
            // at 25.
            terms[3].Hotspot = new SMPoint(0, 25);
            terms[4].Hotspot = new SMPoint(0, 15);
            terms[5].Hotspot = new SMPoint(0, 5);
        }
        #endregion
    }
}
