using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// An object that can be parsed from and generated to XML.
    /// </summary>
    public interface IParsable
    {
        /// <summary>
        /// Gets the XML name of the object.
        /// </summary>
        XName Name { get; }

        /// <summary>
        /// Gets the serializable property symbols of the object.
        /// </summary>
        IEnumerable<SerializablePropertySymbol> SerializableSymbols { get; }

        /// <summary>
        /// Adds a component that was parsed.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        void AddParsedComponent(IParsable component);

        /// <summary>
        /// Gets the components to generate.
        /// </summary>
        /// <param name="options">The generation options.</param>
        /// <returns>The components to generate.</returns>
        IEnumerable<IParsable> ComponentsForGenerate(IParsableGenerationOptions options);

        /// <summary>
        /// Gets the properties to generate.
        /// </summary>
        /// <param name="options">The generation options.</param>
        /// <returns>The properties and their values.</returns>
        IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(IParsableGenerationOptions options);

        /// <summary>
        /// Determines whether this component should be skipped during generation.
        /// </summary>
        /// <param name="options">The generation options.</param>
        /// <returns>true if the component is not generated; otherwise, false.</returns>
        bool DoNotGenerateThisComponent(IParsableGenerationOptions options);

        /// <summary>
        /// Gets the namespace version compatibility information.
        /// </summary>
        IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility { get; }
    }
}
