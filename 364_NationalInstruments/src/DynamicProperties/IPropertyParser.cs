using System.Xml.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Provides the information needed to parse a property.
    /// </summary>
    public interface IPropertyParser
    {
        /// <summary>
        /// Gets the composition host.
        /// </summary>
        ICompositionHost Host { get; }

        /// <summary>
        /// Gets the property name.
        /// </summary>
        XName PropertyName { get; }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        string PropertyValue { get; }

        /// <summary>
        /// Gets the owner of the property.
        /// </summary>
        IParsable Owner { get; }

        /// <summary>
        /// Gets the create information.
        /// </summary>
        IParsableCreateInfo CreateInfo { get; }
    }
}
