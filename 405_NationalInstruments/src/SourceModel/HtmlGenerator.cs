using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The generator of a model's HTML that an <see cref="IHtmlGeneratorProvider"/> gives: an
    /// <see cref="HtmlGenerationHelper2"/> whose property mappings are protected (the generation calls them).
    /// </summary>
    public abstract class HtmlGenerator : HtmlGeneratorAdapter
    {
        /// <summary>
        /// Maps a property of the model to an HTML attribute (or CSS style) through the context; by default with the
        /// <see cref="HtmlPropertyGenerator"/> its symbol holds for the model (none: not written).
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        /// <param name="propertyExpression">The property's expression.</param>
        /// <param name="context">Takes the attribute's name, location and value.</param>
        /// <returns>Whether the property is written.</returns>
        protected new virtual bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
        {
            // By default the property's own generator (a service of its symbol for the model's type) writes it.
            var generator = context.PropertySymbol?.GetMetadata(context.ControlModel).QueryService<HtmlPropertyGenerator>().FirstOrDefault();
            return generator != null && generator.TryGenerate(propertyExpression, context);
        }

        /// <summary>
        /// Maps a property of the model to a JSON property through the context; by default with the
        /// <see cref="JsonPropertyGenerator"/> its symbol holds for the model (none: not written).
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        /// <param name="propertyExpression">The property's expression.</param>
        /// <param name="context">Takes the JSON property's name and value.</param>
        /// <returns>Whether the property is written.</returns>
        protected new virtual bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
        {
            var generator = context.PropertySymbol?.GetMetadata(context.ControlModel).QueryService<JsonPropertyGenerator>().FirstOrDefault();
            return generator != null && generator.TryGenerate(propertyExpression, context);
        }

        /// <summary>
        /// Lets this generator map a property to HTML for another generator (one that wraps it): the generator's own
        /// <see cref="TryGenerateHtmlProperty"/>.
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        /// <param name="propertyExpression">The property's expression.</param>
        /// <param name="context">Takes the attribute's name, location and value.</param>
        /// <returns>Whether the property is written.</returns>
        public bool TryPopulateHtmlGenerationContext(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
        {
            return TryGenerateHtmlProperty(propertyName, propertyExpression, context);
        }

        /// <summary>
        /// Lets this generator map a property to JSON for another generator (one that wraps it): the generator's own
        /// <see cref="TryGenerateJsonProperty"/>.
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        /// <param name="propertyExpression">The property's expression.</param>
        /// <param name="context">Takes the JSON property's name and value.</param>
        /// <returns>Whether the property is written.</returns>
        public bool TryPopulateJsonGenerationContext(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
        {
            return TryGenerateJsonProperty(propertyName, propertyExpression, context);
        }

        /// <summary>
        /// Adds to the XAML proxy element that stands for the model's HTML control on a native panel what the model's
        /// control needs beside its properties (such as the descriptors of its value's type); nothing by default.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="proxyElement">The proxy element.</param>
        /// <param name="context">The generation context.</param>
        public virtual void GenerateAdditionalNativeProxyData(VisualModel model, TypelessXamlElement proxyElement, XamlGenerationContext context)
        {
        }

        /// <inheritdoc />
        protected sealed override bool TryGenerateHtmlPropertyCore(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
        {
            return TryGenerateHtmlProperty(propertyName, propertyExpression, context);
        }

        /// <inheritdoc />
        protected sealed override bool TryGenerateJsonPropertyCore(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
        {
            return TryGenerateJsonProperty(propertyName, propertyExpression, context);
        }
    }

    /// <summary>
    /// Joins <see cref="HtmlGenerator"/> to <see cref="HtmlGenerationHelper2"/>: passes the helper's public property
    /// mappings to the generator's protected ones (C# can't narrow an override's access in one class).
    /// </summary>
    public abstract class HtmlGeneratorAdapter : HtmlGenerationHelper2
    {
        internal HtmlGeneratorAdapter()
        {
        }

        /// <inheritdoc />
        public sealed override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
        {
            return TryGenerateHtmlPropertyCore(propertyName, propertyExpression, context);
        }

        /// <summary>
        /// Maps a property to JSON; a generator that takes a property without naming it (219's data grid aggregate) leaves
        /// it to the property's own generator, its symbol's service for the model (none: not written).
        /// </summary>
        public sealed override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
        {
            if (!TryGenerateJsonPropertyCore(propertyName, propertyExpression, context))
            {
                return false;
            }

            if (context.AttributeName != null)
            {
                return true;
            }

            var generator = context.PropertySymbol?.GetMetadata(context.ControlModel).QueryService<JsonPropertyGenerator>().FirstOrDefault();
            return generator != null && generator.TryGenerate(propertyExpression, context);
        }

        /// <summary>Maps a property to HTML (<see cref="HtmlGenerator"/>'s mapping).</summary>
        /// <param name="propertyName">The property's name.</param>
        /// <param name="propertyExpression">The property's expression.</param>
        /// <param name="context">The property's generation context.</param>
        /// <returns>Whether the property is written.</returns>
        protected abstract bool TryGenerateHtmlPropertyCore(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context);

        /// <summary>Maps a property to JSON (<see cref="HtmlGenerator"/>'s mapping).</summary>
        /// <param name="propertyName">The property's name.</param>
        /// <param name="propertyExpression">The property's expression.</param>
        /// <param name="context">The property's generation context.</param>
        /// <returns>Whether the property is written.</returns>
        protected abstract bool TryGenerateJsonPropertyCore(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context);
    }
}
