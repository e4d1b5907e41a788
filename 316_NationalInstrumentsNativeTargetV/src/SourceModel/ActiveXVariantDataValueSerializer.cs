using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// Serializer for converting an ActiveXVariant into an xml file.
    /// </summary>
    internal sealed class ActiveXVariantDataValueSerializer : ICustomDataValueSerializer
    {
        private const string VariantElementName = "NI.NativeTarget.ActiveXVariant";
        private const string VariantDataElementName = "VariantData";
        private const string VariantTypeElementName = "VariantType";
        private const string SerializedNull = "null";

        /// <summary>
        /// Generates the data value custom serializer.
        /// </summary>
        /// <param name="dataValueGeneratorContext">The context used while generating the user.</param>
        /// <returns>True if the value was successfully generated.</returns>
        public bool TryGenerateDataValue(DataValueGeneratorContext dataValueGeneratorContext)
        {
            // Assumes the value is an NIActiveXVariant; any other value throws
            // InvalidCastException.
            var activeXVariant = (NIActiveXVariant)dataValueGeneratorContext.Value;
            
            dataValueGeneratorContext.XmlWriter.WriteStartElement(VariantElementName);
            // The type element is written before the data element because TryParseDataValue
            // requires exactly this order.
            WriteActiveXVariantType(dataValueGeneratorContext, activeXVariant.ActiveXVariantType);
            WriteActiveXVariantData(dataValueGeneratorContext, activeXVariant);
            dataValueGeneratorContext.XmlWriter.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Try parse data value. Signature matches TryGet* methods.
        /// </summary>
        /// <param name="dataValueParserContext">The DataValueParserContext.</param>
        /// <param name="dataValue">The resulting value.</param>
        /// <returns>True if the parsing was successful. False otherwise.</returns>
        public bool TryParseDataValue(DataValueParserContext dataValueParserContext, out object dataValue)
        {
            var subElements = dataValueParserContext.Element.Elements().ToArray();
            // Set before validation so the out value is the empty variant when false is returned.
            dataValue = NIActiveXVariant.EmptyNIActiveXVariant;

            // Exactly two child elements are required, VariantType and then VariantData; any other
            // shape is rejected instead of throwing.
            if (subElements.Length != 2 || !subElements[0].Name.LocalName.Equals(VariantTypeElementName) || !subElements[1].Name.LocalName.Equals(VariantDataElementName))
            {
                return false;
            }

            VarEnum activeXVariantType = ActiveXVariantHelpers.ParseActiveXVariantType(subElements[0].Value);
            return ParseActiveXVariantData(dataValueParserContext, activeXVariantType, out dataValue);
        }

        /// <summary>
        /// Gets the list of types that this service parser supports. 
        /// Each type can only be supported by one custom data value serializer. 
        /// Custom data value serializers for type not included in this list are not added or used by anything. Ever.
        /// </summary>
        /// <value>The list of types that this service supports.</value>
        public IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                yield return new ParsableNamespaceVersionCompatibility(Namespaces.VI, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Writes the activeX variant type.
        /// </summary>
        /// <param name="dataValueGeneratorContext">The data value generator context used for writing.</param>
        /// <param name="activeXVariantType">Type of the active X variant.</param>
        private static void WriteActiveXVariantType(DataValueGeneratorContext dataValueGeneratorContext, VarEnum activeXVariantType)
        {
            dataValueGeneratorContext.XmlWriter.WriteStartElement(VariantTypeElementName);
            dataValueGeneratorContext.XmlWriter.WriteString(activeXVariantType.GetActiveXVariantTypeToDisplay());
            dataValueGeneratorContext.XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the active X variant data.
        /// </summary>
        /// <param name="dataValueGeneratorContext">The data value generator context used for writing.</param>
        /// <param name="activeXVariant">The NIActiveXVariant that contains the data to be written.</param>
        private static void WriteActiveXVariantData(DataValueGeneratorContext dataValueGeneratorContext, NIActiveXVariant activeXVariant)
        {
            dataValueGeneratorContext.XmlWriter.WriteStartElement(VariantDataElementName);

            var innerType = activeXVariant.InnerType;
            if (IsTypeOfNonSerializableData(innerType))
            {
                // A literal marker is written in place of data; the parser never reads it back and
                // rebuilds these values from the variant type alone.
                dataValueGeneratorContext.XmlWriter.WriteString(SerializedNull); 
            }
            else
            {
                // The inner value is written by the serializer for its own type, nested inside
                // VariantData.
                var innerDataValueGeneratorContext = new DataValueGeneratorContext(dataValueGeneratorContext.ElementPropertyGenerator, innerType, activeXVariant.Data);
                innerDataValueGeneratorContext.GenerateDataValue();
            }

            dataValueGeneratorContext.XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Parses the active X variant data.
        /// </summary>
        /// <param name="dataValueParserContext">The data value parser context used when parsing.</param>
        /// <param name="activeXVariantType">Type of the active X variant.</param>
        /// <param name="activeXVariant">The ActiveXVariant whose data is returned.</param>
        /// <returns>True if the parsing was successful. False otherwise.</returns>
        private static bool ParseActiveXVariantData(DataValueParserContext dataValueParserContext, VarEnum activeXVariantType, out object activeXVariant)
        {
            // The inner type is derived from the variant type, not from the saved data, so the two
            // must agree when saving and loading.
            ValriTor innerValriTor = activeXVariantType.GetValriTorForActiveXVariantType();

            if (IsTypeOfNonSerializableData(innerValriTor))
            {
                // VT_NULL becomes DBNull; VT_DISPATCH, VT_EMPTY and VT_VOID become a null payload
                // that keeps the variant type.
                switch (activeXVariantType)
                {
                    case VarEnum.VT_NULL:
                        activeXVariant = new NIActiveXVariant(DBNull.Value, activeXVariantType);
                        break;
                    case VarEnum.VT_DISPATCH:
                        activeXVariant = new NIActiveXVariant(null, activeXVariantType);
                        break;
                    case VarEnum.VT_EMPTY:
                    case VarEnum.VT_VOID:
                        activeXVariant = new NIActiveXVariant(null, activeXVariantType);
                        break;
                    default:
                        throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "ActiveX variant type {0} should be part of serializable data.", activeXVariantType));
                }
                return true;
            }

            object data;
            // Index 1 is the VariantData element, whose position TryParseDataValue has already
            // checked.
            XElement innerDataValue = dataValueParserContext.Element.Elements().ToArray()[1];
            bool success = new DataValueParserContext(dataValueParserContext.Owner, dataValueParserContext.TypeReferenceTable, innerValriTor, innerDataValue).ParseDataValue(out data);
            // The variant is built even when inner parsing fails, so callers must check the
            // returned flag.
            activeXVariant = new NIActiveXVariant(data, activeXVariantType);
            return success;
        }

        /// <summary>
        /// Determines whether or not the inner type requires serialization.
        /// </summary>
        /// <param name="innerType">The inner type.</param>
        /// <returns>True if no serialization is needed for this type. False otherwise.</returns>
        private static bool IsTypeOfNonSerializableData(ValriTor innerType)
        {
            // Nothing to save for void, unset and dispatch types.
            return innerType.IsVoid() || innerType.IsUnset() || innerType.IsActiveXIDispatch();
        }
    }
}
