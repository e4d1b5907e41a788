using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Select primitive on a block diagram.
    /// </summary>
    [ExportOverloadInformation("NI:Select")]
    public class Select : Primitive
    {
        /// <summary>
        /// Name of XML element representing a Select in a VI file.
        /// </summary>
        public new const string ElementName = "Select";

        /// <summary>
        /// Order is fixed: 0 is the result, then f, s and t, which are indexed by
        /// SetIconViewGeometry.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// These constants name the terminals. Only Result is used in the constructor; the inputs
        /// repeat the same literals, so both must change together.
        /// </summary>
        public const string SelectInput = "s";
        public const string TrueValue = "t";
        public const string FalseValue = "f";
        public const string Result = "s? t:f";
        /// <summary>
        /// Initialize terminals and geometry.
        /// </summary>
        protected Select()
        {
            _terminals = new FourItemEnumerable<Element>();
            
            // Every data terminal is Double; only the selector is Boolean.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, Result);

            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "f");

            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "s");

            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Double, "t");

            // Gives a new node icon geometry before any view hint.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets components contained in this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name for this Select in a VI file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaceProvider.SourceModelNamespace); }
        }

        /// <summary>
        /// Gets the Select kind.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Select; }
        }

        /// <summary>
        /// Parse method for Select from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaceProvider.SourceModelNamespace)]
        public static Select Create(IElementCreateInfo elementCreateInfo)
        {
            // Terminals exist before Init applies the saved state.
            var element = new Select();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensure the view.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints relayout fully; a bounds hint only moves the outputs.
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
            // The box is 40 by 40, and the result hotspot is centred vertically at y 20 to line up
            // with s.
            Bounds = new SMRect(Left, Top, 40f, 40f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Inputs from top to bottom are t at y 5, s at y 20 and f at y 35. The result sits at
            // the right edge, x 40, level with s.
            terminals[0].Hotspot = new SMPoint(40f, 20f);
            terminals[1].Hotspot = new SMPoint(0f, 35f);
            terminals[2].Hotspot = new SMPoint(0f, 20f);
            terminals[3].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
