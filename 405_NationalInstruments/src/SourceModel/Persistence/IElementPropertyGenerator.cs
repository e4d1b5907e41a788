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

    /// <summary>
    /// The context a property is generated in (written new: 351's terminal serializers write the properties their
    /// context substitutes).
    /// </summary>
    public static class ElementPropertyGeneratorExtensions
    {
        extension(IElementPropertyGenerator generator)
        {
            /// <summary>Gets the context of the generation (the properties written otherwise), or null.</summary>
            public PropertyContext Context => (generator as IPropertyContextHolder)?.Context;
        }
    }

    /// <summary>A generator of a property that knows the context of its generation.</summary>
    internal interface IPropertyContextHolder
    {
        /// <summary>Gets the context of the generation, or null.</summary>
        PropertyContext Context { get; }
    }
}
