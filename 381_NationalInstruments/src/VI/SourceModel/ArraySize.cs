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
    /// Base class for any ArraySize instance.
    /// </summary>
    [ExportOverloadInformation("NI:ArraySize")]
    public class ArraySize : Primitive
    {
        /// <summary>
        /// XML element name string constant.
        /// </summary>
        public const string ElementName = "ArraySize";

        /// <summary>
        /// Two terminals: output at Item0, input at Item1, matching the hotspot indices.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the ArraySize class.
        /// </summary>
        protected ArraySize()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is declared as Int32 and the input as a 1D double array.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int32, "size(s)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "array");
            // New instances get icon geometry at construction.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The child elements of the ArraySize class.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Returns the XML element name for the ArraySize class as defined by the VI XML Schema.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Returns the kind of the current ArraySize instance.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.ArraySize; } }

        /// <summary>
        /// Factory method used to create a ArraySize instance.
        /// </summary>
        [XmlParserFactoryMethod("ArraySize", "http://www.ni.com/LabVIEW.VI")]
        public static ArraySize Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructs with default terminals, then Init applies the create info.
            ArraySize arraySize = new ArraySize();
            arraySize.Init(elementCreateInfo);
            return arraySize;
        }

        /// <summary>
        /// A method used to configure the default layout of a newly created ArraySize instance.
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
            // A 40 by 20 icon; the output sits low at y 15 and the input high at y 5, so they are
            // not level.
            Bounds = new SMRect(Left, Top, 40, 20);

            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            
            // Hotspots in x and y order.
            terminals[0].Hotspot = new SMPoint(40, 15);// size(s)
            // The input is on the left edge at x 0.
            terminals[1].Hotspot = new SMPoint(0, 5);// array
        }
        #endregion
    }
}
