using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.RuntimeSerialization;
using NationalInstruments.Restricted.SourceModel.UIModeling;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The writer and reader of panel models' property expressions. A model expression (a reference to another model)
    /// is resolved after parsing, in the post-parse fixup of this name, which other fixups are ordered after.
    /// A value is written in the tagged form "[tag]text" ("[float]12.5", "[bool]True", "[null]"), through the type
    /// converter that the composition host exports for the value's type (<see cref="TagValueConverterImports"/>),
    /// and read back through the converter of its tag as a <see cref="ValueExpression"/>. A binding (a markup extension
    /// expression) is written in its markup form, "{DataItemBinding Id=..}", and read back as a new expression of the
    /// extension exported under its name (<see cref="PropertyExpressionSerializerImports"/>).
    /// </summary>
    public class PropertyExpressionSerializer : BasePropertySerializer
    {
        /// <summary>The name of the post-parse fixup that resolves model expressions.</summary>
        public const string ResolveModelExpressionFixupName = "ResolveModelExpression";

        /// <summary>The tag of a null value.</summary>
        protected const string NullTag = "null";

        /// <summary>The tag of a model expression, written with the identifier of the model referred to.</summary>
        protected const string ModelTag = "UIModel";

        /// <summary>The serializer's shared instance.</summary>
        public static readonly PropertyExpressionSerializer StaticInstance = new PropertyExpressionSerializer();

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            if ((generator.Owner as UIModel)?.GetPropertyExpression(symbol) is IMarkupExtensionExpression binding)
            {
                generator.WriteValue(binding.ToString());
                return;
            }
            // A model referred to (the expression, or the model its property reads) is written by its identifier.
            var referredIdentifier = value is ModelExpression modelExpression ? modelExpression.ModelIdentifier
                : (value as UIModel)?.Identifier;
            if (referredIdentifier != null)
            {
                generator.WriteValue(FormatValue(ModelTag, referredIdentifier.Value.ToParsableString()));
                return;
            }
            value = value is PropertyExpression expression ? expression.CurrentValue : value;
            if (value == null)
            {
                generator.WriteValue(FormatValue(NullTag, string.Empty));
                return;
            }
            var converter = FindConverters(generator.Owner?.Host)?.FindTypeConverter(value);
            if (converter == null)
            {
                // No converter could read the value back, so it isn't written.
                return;
            }
            generator.WriteValue(FormatValue(
                converter.Metadata.ConvertedTypeTag,
                converter.Value.ConvertToString(null, CultureInfo.InvariantCulture, value)));
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            string tag, text;
            if (parser.PropertyValue?.StartsWith("{", System.StringComparison.Ordinal) == true)
            {
                return TryParseMarkupExtension(parser, out value);
            }
            if (!TrySplitTag(parser.PropertyValue, out tag, out text))
            {
                return false;
            }
            if (tag == ModelTag)
            {
                value = ParseModelExpression(symbol, parser, text);
                return true;
            }
            if (tag != NullTag)
            {
                var converter = FindConverters(parser.Host)?.FindTypeConverter(tag);
                if (converter == null)
                {
                    return false;
                }
                value = converter.Value.ConvertFromString(null, CultureInfo.InvariantCulture, text);
            }
            value = new ValueExpression(value);
            return true;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return (element as UIModel)?.GetPropertyExpression(symbol) is IMarkupExtensionExpression
                || base.IsSet(symbol, element, (currentValue as PropertyExpression)?.CurrentValue ?? currentValue, defaultValue);
        }

        /// <summary>
        /// Writes a value under its tag: "[tag]text".
        /// </summary>
        /// <param name="tag">The tag of the value's type.</param>
        /// <param name="text">The value's text.</param>
        /// <returns>The tagged text.</returns>
        protected static string FormatValue(string tag, string text)
        {
            return "[" + tag + "]" + text;
        }

        /// <summary>
        /// Splits a tagged text at its first ']' into its tag and the value's text.
        /// </summary>
        /// <param name="taggedText">The text read.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="text">The value's text.</param>
        /// <returns>Whether the text was tagged.</returns>
        protected static bool TrySplitTag(string taggedText, out string tag, out string text)
        {
            tag = text = null;
            var end = taggedText?.IndexOf(']') ?? -1;
            if (taggedText == null || taggedText.Length == 0 || taggedText[0] != '[' || end < 0)
            {
                return false;
            }
            tag = taggedText.Substring(1, end - 1);
            text = taggedText.Substring(end + 1);
            return true;
        }

        private static ModelExpression ParseModelExpression(SerializablePropertySymbol symbol, IElementPropertyParser parser, string identifier)
        {
            var unresolved = new ModelExpression(ContentId.Parse(identifier.Trim()));
            if (parser.ParseReason == ParseReason.Content)
            {
                parser.RegisterIdentifierFixup(unresolved.ModelIdentifierContainer);
            }
            // The model referred to may be read after the referring one, so it is looked up once the whole file is read.
            parser.RegisterPostParseFixup((element, _) =>
            {
                var model = element as UIModel;
                if (model != null && ReferenceEquals(model.GetPropertyExpression(symbol), unresolved)
                    && model.TransactionRecruiter.IdentifierDictionary.TryGetValue(unresolved.ModelIdentifier, out var content))
                {
                    model.SetPropertyExpression(symbol, new ModelExpression((UIModel)content));
                }
            }, ResolveModelExpressionFixupName);
            return unresolved;
        }

        // "{Name Property=Value, ...}": the expression takes the extension's properties and registers its fixups (it binds
        // once the file is read).
        private static bool TryParseMarkupExtension(IElementPropertyParser parser, out object value)
        {
            var parts = parser.PropertyValue.Trim('{', '}', ' ').Split(new[] { ' ' }, 2);
            var expression = parser.Host?.GetSharedExportedValueOrDefault<PropertyExpressionSerializerImports>()?.CreateMarkupExtensionExpression(parts[0]);
            value = expression;
            if (expression == null)
            {
                return false;
            }
            var extension = new MarkupExtension { Name = parts[0] };
            foreach (var property in (parts.Length > 1 ? parts[1] : string.Empty).Split(',').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
            {
                extension.Properties[property[0].Trim()] = property[1].Trim();
            }
            expression.Initialize(extension, parser);
            expression.Register(extension, parser);
            return true;
        }

        private static TagValueConverterImports FindConverters(ICompositionHost host)
        {
            return host?.GetSharedExportedValueOrDefault<TagValueConverterImports>();
        }
    }
}
