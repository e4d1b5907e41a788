using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Writes the value of a property of an element to XML, for its serializer.
    /// </summary>
    public interface IElementPropertyGenerator : IPropertyGenerator
    {
        /// <summary>Gets the element whose property is written.</summary>
        new Element Owner { get; }

        /// <summary>Gets the generator that writes the model.</summary>
        XmlModelGenerator Generator { get; }

        /// <summary>Gets why the model is generated.</summary>
        GenerationReason GenerationReason { get; }
    }
}
