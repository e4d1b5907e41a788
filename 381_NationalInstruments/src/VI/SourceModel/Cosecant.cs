using NationalInstruments.Controls.Numerics;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an element of type Cosecant.
    /// </summary>
    public class Cosecant : Primitive
    {
        /// <summary>
        /// Represents the Cosecant element name.
        /// </summary>
        public const string ElementName = "Cosecant";

        #region Private data members

        /// <summary>
        /// Slot 0 is the output and slot 1 is the input. SetIconViewGeometry indexes hotspots by
        /// this order.
        /// </summary>
        private readonly NationalInstruments.SourceModel.TwoItemEnumerable<NationalInstruments.SourceModel.Element> _terminals;

        #endregion
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="Cosecant"/> class.
        /// </summary>
        protected Cosecant()
        {
            _terminals = new NationalInstruments.SourceModel.TwoItemEnumerable<NationalInstruments.SourceModel.Element>();
            _terminals.Item0 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, DataTypes.PFTypes.Double, "1/sin(x)");
            _terminals.Item1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, DataTypes.PFTypes.Double, "x");
            // Sets the icon geometry before Init so a freshly created node already has bounds and
            // hotspots.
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
                return PrimitiveKind.Cosecant;
            }
        }

        #endregion
        #region Public functions
        /// <summary>
        /// Factory method for use when parsing <see cref="Cosecant"/> instances from Xml.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The element Create Info.
        /// </param>
        /// <returns>
        /// The instance of <see cref="Cosecant"/> that was created.
        /// </returns>
        [XmlParserFactoryMethod("Cosecant", "http://www.ni.com/LabVIEW.VI")]
        public static Cosecant Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so Xml loading creates instances only here. Init runs
            // after the terminals are built.
            var element = new Cosecant();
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
            // A template hint switches between icon and list layout. A bounds-only hint
            // re-arranges list outputs only.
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
        /// Builds a 30x30 icon with both hotspots 5 from the top: the output on the right edge (x =
        /// 30) and the input on the left (x = 0).
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30f);
            var terms = _terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            terms[0].Hotspot = new SMPoint(30, 5);
            terms[1].Hotspot = new SMPoint(0, 5);
        }

        #endregion
    }
}
