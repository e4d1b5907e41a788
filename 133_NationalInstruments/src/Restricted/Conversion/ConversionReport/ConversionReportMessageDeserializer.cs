/*
 * Converts ConversionReportMessage to and from the dictionaries used by JavaScriptSerializer.
 * Deserialize copies each of eleven listed properties by reflection when a key for it is present,
 * matching keys case-insensitively. AbsoluteQualifiedName and NewObjectId are parsed into their
 * types; everything else is copied as a string. Serialize writes the same eleven keys, turning
 * those two values back into strings, so output can be read again by Deserialize.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Script.Serialization;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    internal class ConversionReportMessageDeserializer : JavaScriptConverter
    {
        public override IEnumerable<Type> SupportedTypes => typeof(ConversionReportMessage).ToEnumerable();

        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            // Copying with an ignore-case comparer lets "messageid" match MessageId. Two input
            // keys that differ only by case make this constructor throw ArgumentException.
            var lowerCaseDictionary = new Dictionary<string, object>(dictionary, StringComparer.OrdinalIgnoreCase);
            var conversionReportMessage = new ConversionReportMessage();
            // Each name must equal a public property name, since GetProperty looks it up. A name
            // without a key leaves that property at its default.
            string[] conversionMessageProperties =
            {
                nameof(ConversionReportMessage.MessageId),
                nameof(ConversionReportMessage.SourceFilePath),
                nameof(ConversionReportMessage.AbsoluteQualifiedName),
                nameof(ConversionReportMessage.MessageDescription),
                nameof(ConversionReportMessage.NewObjectName),
                nameof(ConversionReportMessage.NewObjectId),
                nameof(ConversionReportMessage.SourceObjectName),
                nameof(ConversionReportMessage.SourceObjectId),
                nameof(ConversionReportMessage.Severity),
                nameof(ConversionReportMessage.UniqueId),
                nameof(ConversionReportMessage.Category)
            };
            foreach (var propertyName in conversionMessageProperties)
            {
                if (!lowerCaseDictionary.TryGetValue(propertyName, out var value)) continue;
                // Every present value must be a string or null; a number or nested object throws
                // InvalidCastException.
                var stringValue = (string)value;
                var conversionMessagePropertyInfo = typeof(ConversionReportMessage).GetProperty(propertyName);
                // Three cases follow: qualified name, content id, and plain string.
                if (propertyName.Equals(nameof(ConversionReportMessage.AbsoluteQualifiedName), StringComparison.OrdinalIgnoreCase))
                {
                    QualifiedName qualifiedName;
                    try
                    {
                        qualifiedName = QualifiedName.Parse(stringValue);
                    }
                    catch (InvalidQualifiedNameException)
                    {
                        // On a parse failure the delimiter is rewritten, then the encoding, and
                        // parsing is retried; a second failure propagates.
                        qualifiedName = QualifiedName.Parse(QualifiedNameMutationBase.MutateEncoding(QualifiedNameMutationBase.MutateDelimiter(stringValue)));
                    }
                    conversionMessagePropertyInfo.SetValue(conversionReportMessage, qualifiedName);
                }
                else if (propertyName.Equals(nameof(ConversionReportMessage.NewObjectId), StringComparison.OrdinalIgnoreCase))
                {
                    // NewObjectId arrives as the string that Serialize produces with
                    // ToParsableString.
                    conversionMessagePropertyInfo.SetValue(conversionReportMessage, ContentId.Parse(stringValue));
                }
                else
                {
                    conversionMessagePropertyInfo.SetValue(conversionReportMessage, stringValue);
                }
            }
            return conversionReportMessage;
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            var conversionReportMessage = (ConversionReportMessage) obj;
            // AbsoluteQualifiedName is written with ToEncodedString, the form Deserialize first
            // tries to parse.
            return new Dictionary<string, object>
            {
                {nameof(conversionReportMessage.UniqueId), conversionReportMessage.UniqueId},
                {nameof(conversionReportMessage.MessageId), conversionReportMessage.MessageId},
                {nameof(conversionReportMessage.SourceObjectId), conversionReportMessage.SourceObjectId},
                {nameof(conversionReportMessage.NewObjectId), conversionReportMessage.NewObjectId.ToParsableString()},
                {nameof(conversionReportMessage.SourceFilePath), conversionReportMessage.SourceFilePath},
                {nameof(conversionReportMessage.AbsoluteQualifiedName), conversionReportMessage.AbsoluteQualifiedName.ToEncodedString()},
                {nameof(conversionReportMessage.SourceObjectName), conversionReportMessage.SourceObjectName},
                {nameof(conversionReportMessage.NewObjectName), conversionReportMessage.NewObjectName},
                {nameof(conversionReportMessage.MessageDescription), conversionReportMessage.MessageDescription},
                {nameof(conversionReportMessage.Severity), conversionReportMessage.Severity},
                {nameof(conversionReportMessage.Category), conversionReportMessage.Category },
            };
        }
    }
}
