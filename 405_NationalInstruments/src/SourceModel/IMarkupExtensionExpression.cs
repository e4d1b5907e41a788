using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An expression that a markup extension of a saved model's property stands for (a binding): exported by the name
    /// of its extension, it takes the parsed extension's values and joins the model once the model is parsed.
    /// </summary>
    public interface IMarkupExtensionExpression
    {
        /// <summary>
        /// Takes the values of the parsed markup extension.
        /// </summary>
        /// <param name="parsedMarkupExtension">The parsed extension.</param>
        /// <param name="propertyParser">The parser of the property the extension is the value of.</param>
        void Initialize(MarkupExtension parsedMarkupExtension, IElementPropertyParser propertyParser);

        /// <summary>
        /// Joins the expression to what it binds to, once the model is parsed (through the parser's fixups).
        /// </summary>
        /// <param name="parsedMarkupExtension">The parsed extension.</param>
        /// <param name="propertyParser">The parser of the property the extension is the value of.</param>
        void Register(MarkupExtension parsedMarkupExtension, IElementPropertyParser propertyParser);
    }
}
