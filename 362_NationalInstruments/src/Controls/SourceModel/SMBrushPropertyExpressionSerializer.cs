using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (no part declares it; the control models' brush properties name it): the property expression
    /// serializer of brushes. A solid brush is written as its color, "[SMColor]#aarrggbb" (the form the panel's file
    /// upgrades write for a brush property); gradient brushes go through the converters of their own tags.
    /// </summary>
    public class SMBrushPropertyExpressionSerializer : PropertyExpressionSerializer
    {
        private const string ColorTag = "SMColor";

        /// <summary>The serializer's shared instance.</summary>
        public static new readonly SMBrushPropertyExpressionSerializer StaticInstance = new SMBrushPropertyExpressionSerializer();

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            if ((value is PropertyExpression expression ? expression.CurrentValue : value) is SMSolidColorBrush solidBrush)
            {
                var color = solidBrush.Color;
                generator.WriteValue(FormatValue(ColorTag, string.Format(CultureInfo.InvariantCulture, "#{0:x2}{1:x2}{2:x2}{3:x2}", color.Alpha, color.Red, color.Green, color.Blue)));
                return;
            }
            base.Generate(symbol, generator, value);
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            string tag, text;
            if (TrySplitTag(parser.PropertyValue, out tag, out text) && tag == ColorTag)
            {
                value = new ValueExpression(new SMSolidColorBrush(PlatformBrush.ParseColor(text)));
                return true;
            }
            return base.TryParse(symbol, parser, out value);
        }

        /// <inheritdoc />
        public override bool AreEqual(object sourceValue, object targetValue)
        {
            return sourceValue is SMBrush brush ? brush.DeepEquals(targetValue) : base.AreEqual(sourceValue, targetValue);
        }
    }
}
