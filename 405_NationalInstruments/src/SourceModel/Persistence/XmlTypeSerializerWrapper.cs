using NationalInstruments.Composition;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel.Persistence
{
    // Written new (declared in no part): the target type serializer of the class editors (309's control and class
    // definition edit controls hand it to their panels), over the source model's XML form of data types and the
    // text form of simple data values that the model's files hold.

    /// <summary>
    /// Writes data types in their XML form and simple values as the model's files hold them, and reads them back, in
    /// the context of a composition host.
    /// </summary>
    public class XmlTypeSerializerWrapper : ITargetTypeSerializer
    {
        /// <summary>Initializes a new instance of the <see cref="XmlTypeSerializerWrapper"/> class.</summary>
        /// <param name="host">The composition host of the application the types belong to.</param>
        public XmlTypeSerializerWrapper(ICompositionHost host)
        {
            Host = host;
        }

        /// <summary>Gets the composition host of the application the types belong to.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Writes a data type in its XML form (an unset type as empty text); the top-level name is not part of
        /// that form.</summary>
        /// <param name="type">The data type.</param>
        /// <param name="topLevelTypeName">The name of the top-level type.</param>
        /// <returns>The XML of the type.</returns>
        public string CreateRuntimeTypeString(ValriTor type, string topLevelTypeName)
        {
            var xml = new System.Text.StringBuilder();
            if (!type.IsUnset())
            {
                using (var writer = System.Xml.XmlWriter.Create(xml, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
                using (var generator = new ValriTorXmlGeneratorWalker(writer, type.Factory))
                {
                    type.AcceptVisitor(generator);
                }
            }
            return xml.ToString();
        }

        /// <summary>Writes a simple value of a data type as the model's files hold it.</summary>
        /// <param name="type">The data type.</param>
        /// <param name="value">The value.</param>
        /// <returns>The text of the value.</returns>
        public string CreateRuntimeValueString(ValriTor type, object value)
        {
            return DataValueSerializer.GenerateSimpleDataValue(type, value);
        }

        /// <summary>Reads a simple value written by <see cref="CreateRuntimeValueString"/> of a type written by
        /// <see cref="CreateRuntimeTypeString"/>.</summary>
        /// <param name="flattenedType">The XML of the type.</param>
        /// <param name="flattenedValue">The text of the value.</param>
        /// <returns>The value, or null when the type is unset or the text can't be read as a value of it.</returns>
        public object UnflattenToManagedData(string flattenedType, string flattenedValue)
        {
            if (string.IsNullOrEmpty(flattenedType))
            {
                return null;
            }
            var type = new ValriTorXmlParser(SolvaNia.Factory, Host).ParseXmlType(flattenedType);
            return DataValueSerializer.ParseSimpleDataValue(type, flattenedValue, out var value) ? value : null;
        }
    }
}
