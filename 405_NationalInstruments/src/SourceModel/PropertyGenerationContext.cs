using System.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Json;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What the generation of a panel's UI code tells the values it writes.
    /// </summary>
    public interface IHtmlGenerationContext
    {
        /// <summary>Gets the hints given by the executor of the conversion.</summary>
        HtmlGenerationHints Hints { get; }
    }

    /// <summary>
    /// What every generation context gives from the context of the whole generation.
    /// </summary>
    public static class HtmlGenerationContextExtensions
    {
        /// <summary>
        /// Gets the context of the whole generation: the context itself, or the one a property's context stands in.
        /// </summary>
        /// <param name="context">A generation context.</param>
        /// <returns>The context of the whole generation, or null.</returns>
        public static HtmlGenerationContext GetGenerationContext(this IHtmlGenerationContext context)
        {
            return context as HtmlGenerationContext
                ?? (context as HtmlPropertyGenerationContext)?.GenerationContext
                ?? (context as JsonPropertyGenerationContext)?.GenerationContext;
        }

        /// <summary>
        /// Gets the identifier a model has in the running panel: the generation's runtime id of its content when the
        /// generation has an id generator, else its HTML identifier (ni-control-id).
        /// </summary>
        /// <param name="context">The generation context.</param>
        /// <param name="model">The model.</param>
        /// <returns>The identifier.</returns>
        public static string GetHtmlRuntimeIdentifier(this IHtmlGenerationContext context, UIModel model)
        {
            var idGenerator = context.GetGenerationContext()?.IdGeneratorForRuntime;
            return idGenerator != null
                ? idGenerator.CreateOrGetIdForContent(model.Identifier).ToString(CultureInfo.InvariantCulture)
                : HtmlGenerationHelper2.GetHtmlIdentifier(model);
        }
    }

    /// <summary>
    /// The generation of one property of a model: the helper names the attribute (or JSON property) it is written to
    /// and may give its value (else the property expression's JSON value is written), and may add more attributes for
    /// the same property.
    /// </summary>
    /// <typeparam name="TSelf">The context type itself.</typeparam>
    public abstract class PropertyGenerationContext<TSelf> : IHtmlGenerationContext, Core.IQueryService
        where TSelf : PropertyGenerationContext<TSelf>
    {
        private readonly List<TSelf> _additionalPropertyContexts = new List<TSelf>();

        /// <summary>
        /// Creates the context.
        /// </summary>
        /// <param name="generationContext">The context of the whole generation.</param>
        /// <param name="controlModel">The model whose property is generated.</param>
        /// <param name="propertySymbol">The property; null for a property the helper made up.</param>
        protected PropertyGenerationContext(HtmlGenerationContext generationContext, UIModel controlModel, PropertySymbol propertySymbol)
        {
            GenerationContext = generationContext;
            ControlModel = controlModel;
            PropertySymbol = propertySymbol;
        }

        /// <summary>Gets the context of the whole generation.</summary>
        public HtmlGenerationContext GenerationContext { get; }

        /// <summary>
        /// Gets the services the caller attached to the whole generation (309's and 351's data item maps).
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public Core.QueryResult<T> QueryService<T>()
            where T : class
        {
            return new Core.QueryResult<T>(GenerationContext?.QueryService<T>() ?? Enumerable.Empty<T>());
        }

        /// <inheritdoc />
        public HtmlGenerationHints Hints => GenerationContext.Hints;

        /// <summary>Gets the model whose property is generated.</summary>
        public UIModel ControlModel { get; }

        /// <summary>Gets the property, or null.</summary>
        public PropertySymbol PropertySymbol { get; }

        /// <summary>Gets or sets the name the property is written under.</summary>
        public string AttributeName { get; set; }

        /// <summary>Gets or sets the value written; null to write the property expression's JSON value.</summary>
        public JsonValue AttributeValue { get; set; }

        /// <summary>Gets the contexts of the other attributes written for the same property.</summary>
        public IReadOnlyList<TSelf> AdditionalPropertyContexts => _additionalPropertyContexts;

        /// <summary>
        /// Adds another attribute written for the same property; it must be given a name and a value.
        /// </summary>
        /// <returns>Its context.</returns>
        public TSelf CreatePropertyContext()
        {
            var context = CreateSiblingContext();
            _additionalPropertyContexts.Add(context);
            return context;
        }

        /// <summary>
        /// Writes the property under a name, with the property expression's JSON value.
        /// </summary>
        /// <param name="attributeName">The name.</param>
        /// <returns>True: the property is generated.</returns>
        public bool AutoGenerateValue(string attributeName)
        {
            AttributeName = attributeName;
            return true;
        }

        /// <summary>
        /// Writes a string under a name.
        /// </summary>
        /// <param name="attributeName">The name.</param>
        /// <param name="value">The string.</param>
        /// <returns>True: the property is generated.</returns>
        public bool GenerateString(string attributeName, string value)
        {
            AttributeName = attributeName;
            AttributeValue = value;
            return true;
        }

        /// <summary>
        /// Writes a value as lower case text under a name.
        /// </summary>
        /// <param name="attributeName">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns>True: the property is generated.</returns>
        public bool GenerateLowerString(string attributeName, object value)
        {
            return GenerateString(attributeName, Convert.ToString(value, CultureInfo.InvariantCulture)?.ToLowerInvariant());
        }

        /// <summary>
        /// Writes a length in pixels ("12px") under a name.
        /// </summary>
        /// <param name="attributeName">The name.</param>
        /// <param name="value">The length, a number.</param>
        /// <returns>True: the property is generated.</returns>
        public bool GeneratePixelValue(string attributeName, object value)
        {
            var pixels = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return GenerateString(attributeName, string.Format(CultureInfo.InvariantCulture, "{0}px", pixels));
        }

        /// <summary>
        /// Writes the HTML identifier of the model a <see cref="ModelExpression"/> refers to (a label, say) under a name.
        /// </summary>
        /// <param name="attributeName">The name.</param>
        /// <param name="propertyExpression">The expression.</param>
        /// <returns>True when the expression refers to a model, false (nothing written) otherwise.</returns>
        public bool GenerateContentIdentifier(string attributeName, PropertyExpression propertyExpression)
        {
            var model = (propertyExpression as ModelExpression)?.Model;
            return model != null && GenerateString(attributeName, HtmlGenerationHelper2.GetHtmlIdentifier(model));
        }

        /// <summary>
        /// Creates the context of another attribute for the same property.
        /// </summary>
        /// <returns>The context.</returns>
        protected abstract TSelf CreateSiblingContext();
    }

    /// <summary>
    /// The generation of one property of a model as an HTML attribute or CSS property.
    /// </summary>
    public class HtmlPropertyGenerationContext : PropertyGenerationContext<HtmlPropertyGenerationContext>
    {
        /// <summary>
        /// Creates the context.
        /// </summary>
        /// <param name="generationContext">The context of the whole generation.</param>
        /// <param name="controlModel">The model whose property is generated.</param>
        /// <param name="propertySymbol">The property, or null.</param>
        public HtmlPropertyGenerationContext(HtmlGenerationContext generationContext, UIModel controlModel, PropertySymbol propertySymbol)
            : base(generationContext, controlModel, propertySymbol)
        {
        }

        /// <summary>Gets or sets where the property is written; an attribute of the element by default.</summary>
        public HtmlAttributeLocation AttributeLocation { get; set; }

        /// <inheritdoc />
        protected override HtmlPropertyGenerationContext CreateSiblingContext()
        {
            return new HtmlPropertyGenerationContext(GenerationContext, ControlModel, PropertySymbol);
        }
    }

    /// <summary>
    /// The generation of one property of a model as a JSON property of its control.
    /// </summary>
    public class JsonPropertyGenerationContext : PropertyGenerationContext<JsonPropertyGenerationContext>
    {
        /// <summary>
        /// Creates the context.
        /// </summary>
        /// <param name="generationContext">The context of the whole generation.</param>
        /// <param name="controlModel">The model whose property is generated.</param>
        /// <param name="propertySymbol">The property, or null.</param>
        public JsonPropertyGenerationContext(HtmlGenerationContext generationContext, UIModel controlModel, PropertySymbol propertySymbol)
            : base(generationContext, controlModel, propertySymbol)
        {
        }

        /// <summary>
        /// Creates the context from any generation context (a property's context stands in the whole generation's).
        /// </summary>
        /// <param name="generationContext">A generation context.</param>
        /// <param name="controlModel">The model whose property is generated.</param>
        /// <param name="propertySymbol">The property, or null.</param>
        public JsonPropertyGenerationContext(IHtmlGenerationContext generationContext, UIModel controlModel, PropertySymbol propertySymbol)
            : base(generationContext.GetGenerationContext(), controlModel, propertySymbol)
        {
        }

        /// <summary>
        /// Writes a numeric value formatter, in its string form (such as "LV:G6"), as the property's "format".
        /// </summary>
        /// <param name="format">The formatter's string form.</param>
        /// <param name="valueType">The type of the values it formats (its string form already says how they are shown).</param>
        /// <returns>True: the property is generated.</returns>
        public bool GenerateValueFormatter(string format, NationalInstruments.DataTypes.ValriTor valueType)
        {
            return GenerateString("format", format);
        }

        /// <inheritdoc />
        protected override JsonPropertyGenerationContext CreateSiblingContext()
        {
            return new JsonPropertyGenerationContext(GenerationContext, ControlModel, PropertySymbol);
        }
    }

    /// <summary>
    /// A property of a model to generate: its symbol (or a name the helper made up) and its expression.
    /// </summary>
    public class HtmlPropertyToGenerate
    {
        /// <summary>
        /// Creates the property to generate from a property of the model.
        /// </summary>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="propertyExpression">Its expression; null for its default value.</param>
        public HtmlPropertyToGenerate(PropertySymbol propertySymbol, PropertyExpression propertyExpression)
        {
            PropertySymbol = propertySymbol;
            PropertyName = propertySymbol.Name;
            PropertyExpression = propertyExpression;
        }

        /// <summary>
        /// Creates a property to generate that the model doesn't hold (a synthetic name).
        /// </summary>
        /// <param name="propertyName">The name.</param>
        /// <param name="propertyExpression">The value.</param>
        public HtmlPropertyToGenerate(string propertyName, PropertyExpression propertyExpression)
        {
            PropertyName = propertyName;
            PropertyExpression = propertyExpression;
        }

        /// <summary>Gets the property, or null for a synthetic name.</summary>
        public PropertySymbol PropertySymbol { get; }

        /// <summary>Gets the name the helper knows the property by.</summary>
        public string PropertyName { get; }

        /// <summary>Gets the expression, or null.</summary>
        public PropertyExpression PropertyExpression { get; }
    }

    /// <summary>
    /// A model that decides how the models below it are generated to HTML.
    /// </summary>
    public interface IHtmlGenerationRoot
    {
        /// <summary>
        /// Creates the generator of a model below the root (the form the roots implement: 235's and 351's front
        /// panels, 219's data grid aggregates; 318's HTML generation context asks it).
        /// </summary>
        /// <param name="uiModel">The model.</param>
        /// <param name="htmlGeneratorProvider">The model's own generator provider, or null.</param>
        /// <returns>The generator.</returns>
        HtmlGenerator CreateHtmlGenerator(UIModel uiModel, IHtmlGeneratorProvider htmlGeneratorProvider);
    }

    /// <summary>
    /// The generation helper a root gives a model below it.
    /// </summary>
    public static class HtmlGenerationRootExtensions
    {
        /// <summary>
        /// Creates the generation helper of a model below the root: the root's generator for it (with the model's own
        /// generator provider), else the model's own helper.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="htmlGenerable">The model.</param>
        /// <returns>The helper.</returns>
        public static HtmlGenerationHelper2 CreateHtmlGenerationHelper(this IHtmlGenerationRoot root, IHtmlGenerable htmlGenerable)
        {
            var model = htmlGenerable as UIModel;
            var generator = model == null ? null : root.CreateHtmlGenerator(model, model.QueryService<IHtmlGeneratorProvider>().FirstOrDefault());
            return (HtmlGenerationHelper2)generator ?? htmlGenerable.HtmlGenerationHelper;
        }
    }

    /// <summary>
    /// The fonts that web pages show: each a CSS font list, its first family followed by its fallbacks.
    /// </summary>
    public static class HtmlFonts
    {
        /// <summary>Gets the web fonts.</summary>
        public static IReadOnlyList<string> WebFonts { get; } = new[]
        {
            "Arial,Helvetica,sans-serif",
            "Courier New,Courier,monospace",
            "Georgia,serif",
            "Segoe UI,Tahoma,Geneva,Verdana,sans-serif",
            "Tahoma,Geneva,sans-serif",
            "Times New Roman,Times,serif",
            "Trebuchet MS,Helvetica,sans-serif",
            "Verdana,Geneva,sans-serif"
        };
    }

    /// <summary>
    /// Text of JSON values.
    /// </summary>
    public static class JsonValueExtensions
    {
        /// <summary>
        /// Gets the text of a value as CSS writes it: a string without its JSON quotes, other values as JSON.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The text; empty for null.</returns>
        public static string ToStringWithoutQuotes(this JsonValue value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.JsonType == JsonType.String ? (string)value : value.ToString();
        }
    }
}
