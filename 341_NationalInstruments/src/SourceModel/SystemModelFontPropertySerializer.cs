using System;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Serializes and deserializes a system model font
    /// </summary>
    internal sealed class SystemModelFontPropertySerializer : BaseSystemModelPropertySerializer
    {
        private static SystemModelFontPropertySerializer _instance;
        private const char Separator = '~';

        /// <summary>
        /// The one and only instance of this serializer.
        /// </summary>
        public static SystemModelFontPropertySerializer Instance
        {
            // Lazy creation without locking; two threads racing can each build an instance, which
            // does no harm since the serializer has no state.
            get { return _instance ?? (_instance = new SystemModelFontPropertySerializer()); }
        }

        public override void Generate(global::NationalInstruments.DynamicProperties.SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var font = (SMFont) value;
            // Written as family~style~size, e.g. "Segoe UI~Normal~12"; a family containing '~'
            // will not split back into three values on parsing.
            var stringToPersist = font.Family + Separator + font.Style + Separator + font.Size.FormatForPersistence();
            generator.WriteValue(stringToPersist);
        }

        public override bool TryParse(global::NationalInstruments.DynamicProperties.SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            //Setup Default First
            value = new SMFont(SMFont.WpfDefaultFontFamily, SMFontStyles.Normal, SMFont.WpfDefaultFontSize);

            //If we Dont have exactly 3 values, abort
            var propertyValues = GetPropertyValues(parser);
            if (propertyValues.Length != 3)
            {
                return false;
            }

            return TryParseFont(propertyValues, out value);
        }

        /// <summary>
        /// Splits the string into family, style and size using the <see cref="Separator"/>
        /// </summary>
        private string[] GetPropertyValues(IElementPropertyParser parser)
        {
            return parser.PropertyValue.Split(Separator);
        }

        /// <summary>
        /// Attempts to instantiate an SMFont with the family, style and size that were passed in.
        /// </summary>
        private bool TryParseFont(string[] propertyValues, out object value)
        {
            var family = propertyValues[0];
            SMFontStyles style;
            float size;
            
            // When the style or size does not parse, value becomes null and the default is
            // dropped. float.TryParse uses the invariant culture, matching the
            // FormatForPersistence used when writing.
            if (Enum.TryParse(propertyValues[1], out style) && float.TryParse(propertyValues[2], NumberStyles.Float, CultureInfo.InvariantCulture, out size))
            {
                value = new SMFont(family, style, size);
                return true;
            }

            value = null;
            return false;
        }
    }
}
