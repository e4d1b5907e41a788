using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Contains information about how to convert a custom property item.
    /// </summary>
    public abstract class PropertyMappingTarget : MappingTarget
    {
        /// <summary>
        /// Gets or sets FilterName.
        /// </summary>
        public string FilterName { get; set; }

        /// <summary>
        /// FilterName symbol.
        /// </summary>
        public static readonly PropertySymbol FilterNameSymbol = Element.ExposeStaticProperty<PropertyMappingTarget>(
            "FilterName",
            o => o.FilterName,
            (o, value) => o.FilterName = (string)value,
            PropertySerializers.StringSerializer, null);
    }
}
