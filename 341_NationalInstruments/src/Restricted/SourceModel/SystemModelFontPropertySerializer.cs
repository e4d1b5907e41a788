/*
 * Stores an SMFont as one text value of the form family~style~size and reads it back. Generate
 * joins the family, the style and the persisted size with the separator. TryParse splits the
 * stored text on the same separator and accepts it only when there are exactly three parts, a
 * style that Enum.TryParse accepts and a size that parses as a float in invariant culture. For
 * example, "Arial~None~12" gives family "Arial", style None and size 12.
 */
using System;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Class representing a serializer/deserializer to be used for <see cref="SMFont"/> properties.
    /// </summary>
    internal class SystemModelFontPropertySerializer : BaseSystemModelPropertySerializer
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static SystemModelFontPropertySerializer _instance;

        /// <summary>
        /// Gets an instance of <see cref="SystemModelFontPropertySerializer"/>.
        /// </summary>
        public static SystemModelFontPropertySerializer Instance => _instance ?? (_instance = new SystemModelFontPropertySerializer());

        /// <summary>
        /// Splits the three fields on both write and read, so a family name that contains '~'
        /// yields more than three parts and is rejected by TryParse.
        /// </summary>
        private const char Separator = '~';

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var smFont = (SMFont)value;
            var propertyValue = smFont.Family + Separator + smFont.Style + Separator + smFont.Size.FormatForPersistence();
            generator.WriteValue(propertyValue);
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // Holds the default font if the part-count check fails. TryParseFont overwrites it
            // with null when the style or the size cannot be parsed.
            value = new SMFont(SMFont.WpfDefaultFontFamily, SMFontStyles.None, SMFont.WpfDefaultFontSize);
            string[] propertyValues = GetPropertyValues(parser);
            if (propertyValues.Length != 3)
            {
                return false;
            }

            return TryParseFont(propertyValues, out value);
        }

        private string[] GetPropertyValues(IElementPropertyParser parser)
        {
            return parser.PropertyValue.Split(Separator);
        }

        private bool TryParseFont(string[] propertyValues, out object value)
        {
            var family = propertyValues[0];
            SMFontStyles style;
            var canParseStyle = Enum.TryParse(propertyValues[1], out style);
            float size;
            // Invariant culture matches the culture-independent size that Generate writes, so a
            // stored "12.5" reads back the same under any current culture.
            var canParseSize = float.TryParse(propertyValues[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out size);

            if (canParseStyle && canParseSize)
            {
                value = new SMFont(family, style, size);
                return true;
            }

            value = null;
            return false;
        }
    }
}
