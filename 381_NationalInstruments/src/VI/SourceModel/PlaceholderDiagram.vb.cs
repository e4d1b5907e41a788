using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Diagram for a MultiDiagramStructure
    /// </summary>
    public class PlaceholderDiagram : NestedDiagram
    {
        /// <summary>
        /// XML element name
        /// </summary>
        private const string ElementName = "PlaceholderMultiDiagramStructure.Diagram";

        /// <see cref="H2LElement.DoNotGenerateThisElement(ElementGenerationOptions)"/>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // Always generated; this element is never skipped during generation.
            return false;
        }

        /// <see cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespace);

        /// <summary>
        /// Parses the xml into a new PlaceholderDiagram.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create the Element.</param>
        /// <returns>The new PlaceholderDiagram.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespace)]
        public static PlaceholderDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            // Factory used by the XML parser for this element name.
            PlaceholderDiagram placeholderclaration = new PlaceholderDiagram();
            placeholderclaration.Init(elementCreateInfo);
            return placeholderclaration;
        }

        /// <summary>
        /// Default constructor, only for the factory.
        /// </summary>
        protected PlaceholderDiagram()
        {
        }

        /// <summary>
        /// The Pattern for this Displayed value
        /// </summary>
        public string Pattern
        {
            get => _pattern;
            set
            {
                // Setting the same value does nothing, so no transaction entry is recorded.
                if (Pattern != value)
                {
                    string oldPattern = _pattern;
                    // The field changes first and the change is then enlisted with the old and new
                    // values; the undo callback only writes the field back.
                    _pattern = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(Pattern),
                        oldPattern,
                        _pattern,
                        (v, r) => _pattern = v,
                        TransactionHints.Semantic);
                }
            }
        }

        private string _pattern = string.Empty;

        /// <summary>
        /// The parent structure.
        /// </summary>
        public PlaceholderMultiDiagramStructure Structure => base.Structure as PlaceholderMultiDiagramStructure;

        /// <see cref="Element.AcceptVisitor"/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only an IVirtualInstrumentVisitor gets VisitDiagram; any other visitor sees just the
            // base behaviour.
            var visitor2 = visitor as IVirtualInstrumentVisitor;
            if (visitor2 != null)
            {
                // BaseCalling decides whether base visiting runs before or after VisitDiagram. Any
                // other value skips the base call entirely.
                if (visitor2.BaseCalling == ElementVisitorBaseCalling.BeforeDerived)
                {
                    base.AcceptVisitor(visitor);
                }

                visitor2.VisitDiagram(this);
                if (visitor2.BaseCalling == ElementVisitorBaseCalling.AfterDerived)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets whether or not this displayed value is currently selected for editing.
        /// </summary>
        public bool IsSelected => Structure.SelectedPlaceholderDiagram == this;

        /// <summary>
        /// Publicly visible property symbol for the Pattern of the displayed value.
        /// </summary>
        public static readonly PropertySymbol PatternPropertySymbol = Element.ExposeStaticProperty<PlaceholderDiagram>(
        "Pattern",
        obj => obj.Pattern,
        (obj, value) => obj.Pattern = (string)value,
        PropertySerializers.StringSerializer,
        string.Empty);
    }
}
