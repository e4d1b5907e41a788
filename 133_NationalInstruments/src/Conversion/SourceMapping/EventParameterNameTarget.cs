using System.Diagnostics;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Event parameter name mapping target.
    /// </summary>
    [DebuggerDisplay("{ParameterName}")]
    public class EventParameterNameTarget : MappingTarget
    {
        /// <summary>
        /// The local name must match the one in the factory attribute below, or mapping files
        /// written with this element cannot be parsed back into this type.
        /// </summary>
        private const string ElementName = "EventParameterNameTarget";

        #region XML Parsing

        /// <summary>
        /// The name of the Xml element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Namespaces.LabviewMigration);

        /// <summary>
        /// <see cref="XmlParserFactoryMethodAttribute">Factory method</see> for creating an instance from an element.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed for element creation.</param>
        /// <returns>A new mapping target.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.LabviewMigration)]
        public static EventParameterNameTarget Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize comes after construction and before return so the element is fully set up
            // from the create info before the parser fills in its properties.
            var target = new EventParameterNameTarget();
            target.Initialize(elementCreateInfo);
            return target;
        }

        #endregion

        #region Public User Editable Properties

        /// <summary>
        /// <see cref="PropertySymbol"/> describes the ParameterName property.
        /// </summary>
        public static readonly PropertySymbol ParameterNameSymbol =
            ExposeStaticProperty<EventParameterNameTarget>(nameof(ParameterName), o => o.ParameterName,
                (o, value) => o.ParameterName = (string)value, PropertySerializers.StringSerializer);

        /// <summary>
        /// Get/Set the name of the event parameter.
        /// </summary>
        public string ParameterName { get; set; }

        #endregion
    }
}
