using System.Diagnostics.Tracing;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Logging;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Diagram of a PlaceholderMultiDiagramStructure.
    /// </summary>
    public class PlaceholderDiagram : NestedDiagram
    {
        #region Pattern property symbol
        /// <summary>
        /// Symbol for Pattern property.
        /// </summary>
        public static readonly PropertySymbol PatternPropertySymbol = Element.ExposeStaticProperty<PlaceholderDiagram>
        (
            "Pattern",       // property name
            obj => obj.Pattern,      // getter
            (obj, value) => obj.Pattern = (string)value,    // setter
            PropertySerializers.StringSerializer,       // serializer
            string.Empty   // defaultValue is empty
        );
        #endregion

        #region private members

        /// <summary>
        /// The dotted name marks this element as the diagram of PlaceholderMultiDiagramStructure
        /// and must match the name in the factory attribute.
        /// </summary>
        private const string ElementName = "PlaceholderMultiDiagramStructure.Diagram";

        /// <summary>
        /// Starts out empty to match the serializer default, so an unset pattern is not written
        /// out.
        /// </summary>
        private string _pattern = string.Empty;

        /// <summary>
        /// This method exists for deserialization only
        /// </summary>
        protected PlaceholderDiagram()
        {
        }

        /// <inheritdoc />
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // Always returns false, so this diagram is generated whatever the options are.
            return false;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the Pattern property
        /// </summary>
        public string Pattern
        {
            get
            {
                return _pattern;
            }
            set
            {
                // Skips the transaction entirely when the value is unchanged, so setting the same
                // value adds no undo step.
                if (Pattern != value)
                {
                    var previousValue = _pattern;
                    _pattern = value;
                    // The field is assigned before enlisting; the undo and redo callback writes
                    // the field directly so that it does not enlist again.
                    TransactionRecruiter.EnlistPropertyItem(this, "Pattern", previousValue, _pattern, (v, r) => _pattern = v, TransactionHints.Semantic);
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value>The xml element name.</value>
        public override XName XmlElementName { get { return XName.Get(PlaceholderDiagram.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>New instance of this type.</returns>
        [XmlParserFactoryMethod(PlaceholderDiagram.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static PlaceholderDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new PlaceholderDiagram();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Parent accessor for type-safety.
        /// Remember that this property is not available in the c'tor or Initialize.
        /// </summary>
        public PlaceholderMultiDiagramStructure Structure { get { return base.Structure as PlaceholderMultiDiagramStructure; } }

        /// <summary>
        /// Returns true if the frame is the currently selected frame.
        /// Simply a convenience.
        /// </summary>
        public bool IsSelected { get { return Structure.SelectedPlaceholderDiagram == this; } }

        #endregion
    }
}
