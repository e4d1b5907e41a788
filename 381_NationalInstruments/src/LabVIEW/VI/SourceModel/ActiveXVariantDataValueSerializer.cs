/*
 * Converts an NIActiveXVariant to and from XML. The writer emits a root element with a VariantType
 * child holding the variant type's display text, then a VariantData child holding either the
 * literal "null" or the inner value written through a nested generator context. The parser expects
 * exactly those two children in that order. It maps the type text back to a VarEnum and derives
 * the inner type from it. It then either builds a data-less variant or parses VariantData through
 * a nested parser context. Both directions use IsTypeOfNonSerializableData to decide whether data
 * is present.
 */
namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Linq;
    using System.Runtime.InteropServices;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.NativeTarget.Runtime;
    using NationalInstruments.NativeTarget.Runtime.Marshaling;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Class providing methods to serialize and deserialize NI ActiveX Variant.
    ///
    /// <example>
    /// An NI Active X Variant could look like this in LabVIEW:
    /// <![CDATA[
    /// <NI.NativeTarget.ActiveXVariant>
    ///   <VariantType>VT_I4</VariantType>
    ///   <VariantData>
    ///     <I32 id="386D55A4902823B8">-2147483648</I32>
    ///   </VariantData>
    /// </NI.NativeTarget.ActiveXVariant>
    /// ]]>
    /// </example>
    /// </summary>
    internal sealed class ActiveXVariantDataValueSerializer : ICustomDataValueSerializer
    {
        /// <summary>
        /// The parser checks these names by local name, so renaming one makes XML written with the
        /// old name fail the shape check in TryParseDataValue.
        /// </summary>
        private class VariantElementName
        {
            public const string GenerateValue = "NI.NativeTarget.ActiveXVariant";
            public const string VariantData = "VariantData";
            public const string VariantType = "VariantType";
        }

        /// <summary>
        /// Placeholder text written inside VariantData when there is no data to serialize; the
        /// parser never reads it and decides from the variant type alone.
        /// </summary>
        private const string SerializedNull = "null";

        /// <summary>
        /// Gets a <see cref="bool" /> representing success for a generation of a data value.
        /// </summary>
        /// <param name="dataValueGeneratorContext">The data value generator context.</param>
        /// <returns>
        /// <c>true</c> if this instance can generate the data value; otherwise, <c>false</c>.
        /// </returns>
        public bool TryGenerateDataValue(DataValueGeneratorContext dataValueGeneratorContext)
        {
            // The cast throws if the value is not an NIActiveXVariant; the method itself never
            // returns false.
            NIActiveXVariant activeXVariant = (NIActiveXVariant)dataValueGeneratorContext.Value;

            dataValueGeneratorContext.XmlWriter.WriteStartElement(VariantElementName.GenerateValue);
            // This order is required, because the parser demands VariantType as the first child
            // and VariantData as the second.
            WriteActiveXVariantType(dataValueGeneratorContext, activeXVariant.ActiveXVariantType);
            WriteActiveXVariantData(dataValueGeneratorContext, activeXVariant);
            dataValueGeneratorContext.XmlWriter.WriteEndElement();

            return true;
        }

        /// <summary>
        /// Tries the parse element.
        /// </summary>
        /// <param name="dataValueParserContext">The data value parser context.</param>
        /// <param name="dataValue">The data value.</param>
        /// <returns>
        /// <c>true</c> if this instance can parse the data value; otherwise, <c>false</c>.
        /// </returns>
        public bool TryParseDataValue(DataValueParserContext dataValueParserContext, out object dataValue)
        {
            // Only direct child elements are considered; attributes and text of the root are
            // ignored.
            XElement[] elements = dataValueParserContext.Element.Elements().ToArray();

            // Always output something
            // if no exception is thrown.
            dataValue = NIActiveXVariant.EmptyNIActiveXVariant;

            // Any other shape, such as three children or the two children swapped, returns false
            // and leaves dataValue as the empty variant.
            if (elements.Length != 2 || !elements[0].Name.LocalName.Equals(VariantElementName.VariantType) || !elements[1].Name.LocalName.Equals(VariantElementName.VariantData))
            {
                return false;
            }

            // Reads the type text that WriteActiveXVariantType produced when writing.
            VarEnum variantType = ActiveXVariantHelpers.ParseActiveXVariantType(elements[0].Value);
            return ParseActiveXVariantData(dataValueParserContext, variantType, out dataValue);
        }

        /// <inheritdoc />
        public IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Only this namespace at version zero is declared parsable.
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.VI", NamespaceSchema.VersionZero);
            }
        }

        private static void WriteActiveXVariantType(DataValueGeneratorContext dataValueGeneratorContext, VarEnum activeXVariantType)
        {
            dataValueGeneratorContext.XmlWriter.WriteStartElement(VariantElementName.VariantType);
            dataValueGeneratorContext.XmlWriter.WriteString(activeXVariantType.GetActiveXVariantTypeToDisplay());
            dataValueGeneratorContext.XmlWriter.WriteEndElement();
        }

        private static void WriteActiveXVariantData(DataValueGeneratorContext dataValueGeneratorContext, NIActiveXVariant activeXVariant)
        {
            dataValueGeneratorContext.XmlWriter.WriteStartElement(VariantElementName.VariantData);

            ValriTor innerType = activeXVariant.InnerType;

            // The same check used when parsing decides here whether the VariantData element
            // receives "null" or real content.
            if (IsTypeOfNonSerializableData(innerType))
            {
                dataValueGeneratorContext.XmlWriter.WriteString(SerializedNull);
            }
            else
            {
                // The nested context shares the element property generator, so the inner value is
                // written as content of the still-open VariantData element.
                DataValueGeneratorContext innerContext = new DataValueGeneratorContext(dataValueGeneratorContext.ElementPropertyGenerator, innerType, activeXVariant.Data);
                innerContext.GenerateDataValue();
            }
            
            dataValueGeneratorContext.XmlWriter.WriteEndElement();
        }

        private static bool ParseActiveXVariantData(DataValueParserContext dataValueParserContext, VarEnum activeXVariantType, out object activeXVariant)
        {
            // The inner type comes from the variant type, not from the XML, so the branch chosen
            // mirrors the writer's decision for the same type.
            ValriTor innerType = activeXVariantType.GetValriTorForActiveXVariantType();

            if (IsTypeOfNonSerializableData(innerType))
            {
                // VT_NULL gets DBNull.Value as data, while the other listed types get null. Any
                // other type whose inner type is non-serializable reaches the default case and
                // throws NotSupportedException instead of returning false.
                switch (activeXVariantType)
                {
                    case VarEnum.VT_NULL:
                        activeXVariant = new NIActiveXVariant(DBNull.Value, activeXVariantType);
                        return true;
                    case VarEnum.VT_DISPATCH:
                        // An IDispatch variant is restored as an NIActiveXVariant with
                        // null data, keeping its variant type.
                        activeXVariant = new NIActiveXVariant(null, activeXVariantType);
                        return true;
                    case VarEnum.VT_EMPTY:
                    case VarEnum.VT_VOID:
                        activeXVariant = new NIActiveXVariant(null, activeXVariantType);
                        return true;
                    default:
                        throw new NotSupportedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "ActiveX variant type {0} should be part of serializable data.", activeXVariantType));
                }
            }
            
            object innerData;
            // Index 1 is VariantData, which is guaranteed by the shape check done before this
            // method is called.
            XElement innerValue = dataValueParserContext.Element.Elements().ToArray()[1];
            DataValueParserContext innerContext = new DataValueParserContext(dataValueParserContext.Owner, dataValueParserContext.TypeReferenceTable, innerType, innerValue);

            bool result = innerContext.ParseDataValue(out innerData);
            // A variant is built even when inner parsing fails, so the out value is never null;
            // the failure is reported only through the returned result.
            activeXVariant = new NIActiveXVariant(innerData, activeXVariantType);

            return result;
        }
        
        /// <summary>
        /// Void, unset and IDispatch inner types carry no serialized data in either direction.
        /// </summary>
        private static bool IsTypeOfNonSerializableData(ValriTor innerType)
        {
            return innerType.IsVoid() || innerType.IsUnset() || innerType.IsActiveXIDispatch();
        }
    }
}
