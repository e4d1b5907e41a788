using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// An <see cref="ILiteralBehavior"/> implementation for <see cref="ValueClassLiteral"/> elements.
    /// </summary>
    public class ValueClassLiteralBehavior : LiteralBehavior, IValueClassLiteralBehavior, ICaptureSettings
    {
        private const string ElementName = "ValueClassLiteralBehavior";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <summary>
        /// Factory method called from xml parser.
        /// </summary>
        /// <param name="elementCreateInfo">Information used for element create.</param>
        /// <returns>Constructed ValueClassLiteralBehavior.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static ValueClassLiteralBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var item = new ValueClassLiteralBehavior();
            item.Initialize(elementCreateInfo);
            return item;
        }

        // Used by parsing so needs to be protected.
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueClassLiteralBehavior"/> class.
        /// </summary>
        protected ValueClassLiteralBehavior()
        {
        }

        /// <inheritdoc />
        public override string Facade
        {
            // Facade key selecting how the literal is drawn; must stay stable for existing
            // documents.
            get { return "ValueClass"; }
        }

        /// <inheritdoc />
        public override string DocumentationName
        {
            get
            {
                // The owner is the literal the behavior belongs to, so this needs the behavior to be
                // attached to a literal.
                ValriTor dataType = ((ILiteralModel)Owner).DataType;

                // User-defined classes show their short display name; any other type falls back to
                // the generic resource name.
                return dataType.IsUserDefinedClass()
                    ? TypeDefinitionSupport.GetShortDisplayName(dataType)
                    : ContextHelp_resources.ValueClassLiteral_Name;
            }
        }

        /// <inheritdoc />
        public override SMSize MinimumSize
        {
            // Width 40 and height 15 are the smallest size the literal can be resized to.
            get { return new SMSize(40, 15); }
        }

        /// <summary>
        /// Gets if the literal can be captured as a specific item.
        /// </summary>
        public bool CanBeCapturedAsSpecificItem
        {
            // Always false: the literal cannot be captured as an individual item.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets if the literal should be included in data logging/streaming/auto capture.
        /// </summary>
        public bool IncludeInCapture { get; set; }
    }
}
