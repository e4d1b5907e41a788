using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Serializes the values of a property of model elements: writes, reads, compares with the default and deep copies them.
    /// </summary>
    public interface IElementPropertySerializer : IPropertySerializer
    {
        /// <summary>Writes a value.</summary>
        void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value);

        /// <summary>Reads a value; false when the text holds none.</summary>
        bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value);

        /// <summary>Gets whether the current value differs from the default and so is written.</summary>
        bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue);

        /// <summary>Makes a copy of the owner's value that shares nothing with it; false when the value is shared as it is.</summary>
        bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue);
    }
}
