using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Compiler
{
    // <summary>
    // Serializer for user-defined classes and glib objects. RT requirements state that UDC values should not be serialized, so this
    // serializer always returns null for its value. This will help us catch cases where the VI incorrectly assumes that we serialize UDC values.
    // </summary>
    internal sealed class UserDefinedClassAndGObjectDataValueSerializer : ICustomDataValueSerializer
    {
        public bool TryGenerateDataValue(DataValueGeneratorContext dataValueGeneratorContext)
        {
            // Always writes the literal text "null", so UDC and GObject values are never
            // persisted.
            dataValueGeneratorContext.XmlWriter.WriteString("null");
            return true;
        }

        public bool TryParseDataValue(DataValueParserContext dataValueParserContext, out object dataValue)
        {
            // Parsing always succeeds with a null value, whatever the stored content is.
            dataValue = null;
            return true;
        }

        public IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Only version zero of this namespace is declared as parsable.
                yield return new ParsableNamespaceVersionCompatibility("http://www.vendor.example/Compiler", NamespaceSchema.VersionZero);
            }
        }
    }
}
