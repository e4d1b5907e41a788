using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Base class for generating HTML for a UIModel into a specific HTML element.
    /// </summary>
    public abstract class UIModelHtmlGenerationHelper : HtmlGenerationHelper2
    {
        /// <summary>
        /// Property used by a VIModel that is rendered as HTML that contains
        /// a font attribute.
        /// </summary>
        public const string FontName = "Font";

        /// <inheritdoc />
        public override void GenerateAdditionalData(
            UIModel model,
            TypelessHtmlElement uiElement,
            HtmlGenerationContext context)
        {
            // The base data is generated first, and the identifiers are added after it.
            base.GenerateAdditionalData(model, uiElement, context);
            GenerateControlIdentifier(model, uiElement, context);
            GenerateRuntimeIdentifier(model, uiElement, context);
        }

        /// <inheritdoc />
        public override bool TryGenerateHtmlProperty(
            string propertyName,
            PropertyExpression propertyExpression,
            HtmlPropertyGenerationContext context)
        {
            // Only the synthetic "Font" name is handled here. Subclasses map their own font
            // properties onto this name before calling base.
            if (propertyName == FontName)
            {
                // Throws InvalidCastException if the current value is not an SMFont.
                var currentFont = (SMFont)propertyExpression.CurrentValue;

                // The primary context carries font-size. The other four go in secondary contexts,
                // and VisitProperties requires each of those to have both a name and a value.
                context.AttributeLocation = HtmlAttributeLocation.Css;
                context.AttributeName = "font-size";
                context.AttributeValue = GetFontSizeString(currentFont);

                var fontFamilyContext = context.CreatePropertyContext();
                fontFamilyContext.AttributeLocation = HtmlAttributeLocation.Css;
                fontFamilyContext.AttributeName = "font-family";
                fontFamilyContext.AttributeValue = GetFontFamilyString(currentFont);

                var fontStyleContext = context.CreatePropertyContext();
                fontStyleContext.AttributeLocation = HtmlAttributeLocation.Css;
                fontStyleContext.AttributeName = "font-style";
                fontStyleContext.AttributeValue = GetFontStyleString(currentFont);

                var fontWeightContext = context.CreatePropertyContext();
                fontWeightContext.AttributeLocation = HtmlAttributeLocation.Css;
                fontWeightContext.AttributeName = "font-weight";
                fontWeightContext.AttributeValue = GetFontWeightString(currentFont);

                var textDecorationContext = context.CreatePropertyContext();
                textDecorationContext.AttributeLocation = HtmlAttributeLocation.Css;
                textDecorationContext.AttributeName = "text-decoration";
                textDecorationContext.AttributeValue = GetTextDecorationsString(currentFont);

                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public override bool TryGenerateJsonProperty(
            string propertyName,
            PropertyExpression propertyExpression,
            JsonPropertyGenerationContext context)
        {
            if (propertyName == FontName)
            {
                var currentFont = (SMFont)propertyExpression.CurrentValue;

                // These camelCase keys must match the ones TryGenerateFontJson reads back from the
                // control builder.
                context.AttributeName = "fontSize";
                context.AttributeValue = GetFontSizeString(currentFont);

                var fontFamilyContext = context.CreatePropertyContext();
                fontFamilyContext.AttributeName = "fontFamily";
                fontFamilyContext.AttributeValue = GetFontFamilyString(currentFont);

                var fontStyleContext = context.CreatePropertyContext();
                fontStyleContext.AttributeName = "fontStyle";
                fontStyleContext.AttributeValue = GetFontStyleString(currentFont);

                var fontWeightContext = context.CreatePropertyContext();
                fontWeightContext.AttributeName = "fontWeight";
                fontWeightContext.AttributeValue = GetFontWeightString(currentFont);

                var textDecorationContext = context.CreatePropertyContext();
                textDecorationContext.AttributeName = "textDecoration";
                textDecorationContext.AttributeValue = GetTextDecorationsString(currentFont);

                return true;
            }

            return false;
        }

        private void GenerateControlIdentifier(
            UIModel model,
            TypelessHtmlElement uiElement,
            HtmlGenerationContext context)
        {
            var controlId = GetHtmlIdentifier(model);
            // The hint flag chooses between a hyphenated HTML attribute and a camelCase JSON
            // property for the same identifier.
            if (context.Hints.AreFlagsSet(HtmlGenerationHints.HtmlGeneration))
            {
                uiElement.AddHtmlProperty("ni-control-id", controlId);
            }
            else
            {
                uiElement.AddJsonProperty("niControlId", controlId);
            }
        }

        private void GenerateRuntimeIdentifier(
            UIModel model,
            TypelessHtmlElement uiElement,
            HtmlGenerationContext context)
        {
            // A runtime id needs both the toggle and a generator. Without either, nothing is
            // emitted.
            if ((NationalInstruments.FeatureToggles.RuntimeSerializationFeatureToggles.IsContentIdAsGuidEnabled) &&
                (context.IdGeneratorForRuntime != null)
                )
            {
                var id = context.IdGeneratorForRuntime.CreateOrGetIdForContent(model.Identifier);
                var runtimeIdentifier = id.ToString(CultureInfo.InvariantCulture);
                // The runtime id is only written in HTML mode; JSON output never receives it.
                if (context.Hints.AreFlagsSet(HtmlGenerationHints.HtmlGeneration))
                {
                    uiElement.AddHtmlProperty("ni-runtime-id", runtimeIdentifier);
                }
            }
        }

        private static string GetFontFamilyString(SMFont font)
        {
            var fontFamily = font.Family;
            // Compares the first comma-separated entry of each web font string, ordinally and
            // case-sensitively, with the family name. On a match, the whole entry, including its
            // fallback list, is returned.
            foreach (var webFont in HtmlFonts.WebFonts)
            {
                if (string.CompareOrdinal(webFont.Split(',')[0], fontFamily) == 0)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0}", webFont);
                }
            }

            // A family with no matching web font is emitted unchanged.
            return fontFamily;
        }

        private static string GetFontSizeString(SMFont font)
        {
            // Math.Round uses banker's rounding by default: 12.5 becomes "12px" and 13.5 becomes
            // "14px". The invariant culture keeps the output free of locale formatting.
            var pixels = Math.Round(font.AsWpfFontSize);
            return string.Format(CultureInfo.InvariantCulture, "{0}px", pixels);
        }

        private static string GetFontStyleString(SMFont font)
        {
            // Relies on the WPF name lowercased matching a CSS keyword, for example Italic becomes
            // "italic".
            return font.AsWpfFontStyle.ToString().ToLowerInvariant();
        }

        private static string GetFontWeightString(SMFont font)
        {
            return font.AsWpfFontWeight.ToString().ToLowerInvariant();
        }

        private static string GetTextDecorationsString(SMFont font)
        {
            var textDecorations = font.AsWpfTextDecorations;
            var cssTextDecorations = new List<string>();
            foreach (var textDecoration in textDecorations.ToSafeEnumerable())
            {
                // Decoration locations other than these three are ignored.
                switch (textDecoration.Location)
                {
                    case TextDecorationLocation.Underline:
                        cssTextDecorations.Add("underline");
                        break;
                    case TextDecorationLocation.Strikethrough:
                        cssTextDecorations.Add("line-through");
                        break;
                    case TextDecorationLocation.OverLine:
                        cssTextDecorations.Add("overline");
                        break;
                }
            }

            // No recognized decoration yields "none". Several are joined with spaces, for example
            // "underline line-through".
            return cssTextDecorations.Count > 0 ? string.Join(" ", cssTextDecorations) : "none";
        }
    }

    /// <summary>
    /// Context for the conversion to UI code.
    /// </summary>
    public class HtmlGenerationContext :
        UIGenerationContext<HtmlGenerationHelper2, TypelessHtmlElement, HtmlGenerationContext>, IHtmlGenerationContext, IQueryService
    {
        private IHtmlGenerationRoot _generationRoot;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hints">Hints given by the executor of the conversion to UI code as to what the options are.</param>
        public HtmlGenerationContext(HtmlGenerationHints hints)
            : this(hints, (PanelIdGeneratorForRuntime)null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hints">Hints given by the executor of the conversion to UI code as to what the options are.</param>
        /// <param name="idGeneratorForRuntime">Generates identifiers for implementing content-based identity within VIs.</param>
        public HtmlGenerationContext(HtmlGenerationHints hints, PanelIdGeneratorForRuntime idGeneratorForRuntime)
            : this(hints, null, idGeneratorForRuntime)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hints">Hints given by the executor of the conversion to UI code as to what the options are.</param>
        /// <param name="typeSerializer">Type serializer.</param>
        /// <param name="idGeneratorForRuntime">Generates identifiers for implementing content-based identity within VIs.</param>
        public HtmlGenerationContext(
            HtmlGenerationHints hints,
            ITargetTypeSerializer typeSerializer,
            PanelIdGeneratorForRuntime idGeneratorForRuntime)
        {
            Hints = hints;
            TypeSerializer = typeSerializer;
            IdGeneratorForRuntime = idGeneratorForRuntime;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected HtmlGenerationContext()
        {
        }

        /// <summary>
        /// Hints given by the executor of the conversion to UI code as to what the options are.
        /// </summary>
        public virtual HtmlGenerationHints Hints { get; private set; }

        /// <summary>
        /// Type serializer.
        /// </summary>
        public virtual ITargetTypeSerializer TypeSerializer { get; private set; }

        /// <summary>
        /// Generates identifiers for implementing content-based identity within VIs.
        /// </summary>
        public PanelIdGeneratorForRuntime IdGeneratorForRuntime { get; private set; }

        private readonly System.Collections.Generic.List<object> _services = new System.Collections.Generic.List<object>();

        /// <summary>
        /// Hands the generation a service of the caller's (309's data item map: the index of each control's data item,
        /// which the generated bindings name); the generators find it with <see cref="QueryService{T}"/>.
        /// </summary>
        /// <param name="service">The service.</param>
        public void AttachService(object service)
        {
            _services.Add(service);
        }

        /// <summary>
        /// Gets the attached services of a type, in the order they were attached.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public System.Collections.Generic.IEnumerable<T> QueryService<T>()
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<T>(_services));
        }

        /// <inheritdoc />
        QueryResult<T> IQueryService.QueryService<T>()
        {
            return new QueryResult<T>(QueryService<T>());
        }

        /// <summary>
        /// Gets the correct generation helper for a model.
        /// </summary>
        /// <param name="model">Model to find a generation helper for.</param>
        /// <returns>Helper to use for generation.</returns>
        public override HtmlGenerationHelper2 GetGenerationHelper(UIModel model)
        {
            // The root is looked up again for each model, so models under different roots, or
            // under no root, each get their own result.
            _generationRoot = model.GetFirstSelfAndAncestorOfType<IHtmlGenerationRoot>(StopAtAncestor.StopAtDefinition);

            var htmlGenerationRoot = _generationRoot;
            var htmlGenerable = model as IHtmlGenerable;
            if ((htmlGenerationRoot != null) && (htmlGenerable != null))
            {
                // A helper supplied by the generation root takes precedence over the model's own
                // helper.
                return htmlGenerationRoot.CreateHtmlGenerationHelper(htmlGenerable);
            }

            // A model that gives its generator (IHtmlGeneratorProvider) is generated by it; null for models that are
            // neither IHtmlGenerable nor IHtmlGeneratorProvider.
            return htmlGenerable?.HtmlGenerationHelper ?? (model as IHtmlGeneratorProvider)?.HtmlGenerator;
        }
    }

    /// <summary>
    /// Base class for generating HTML for a UIModel into a specific HTML element.
    /// </summary>
    public abstract class HtmlGenerationHelper2 :
        UIGenerationHelper<HtmlGenerationHelper2, TypelessHtmlElement, HtmlGenerationContext>
    {
        /// <summary>
        /// Type of node in JSON.
        /// </summary>
        public abstract string JsonModelKind { get; }

        /// <summary>
        /// HTML element name to use when the code is generated.
        /// </summary>
        public abstract string HtmlElementName { get; }

        /// <summary>
        /// Custom properties attribute names that have different names in HTML than they do in WPF.
        /// </summary>
        public abstract bool TryGenerateHtmlProperty(
            string propertyName,
            PropertyExpression propertyExpression,
            HtmlPropertyGenerationContext context);

        /// <summary>
        /// Custom properties that have different names in JSON than they do in WPF.
        /// </summary>
        public abstract bool TryGenerateJsonProperty(
            string propertyName,
            PropertyExpression propertyExpression,
            JsonPropertyGenerationContext context);

        /// <summary>
        /// Constructor
        /// </summary>
        protected HtmlGenerationHelper2()
            : base(GenerateHtmlForComponent)
        {
        }

        /// <summary>
        /// Property name for case when the property is true.
        /// </summary>
        public virtual string HtmlReadOnlyName { get; }

        /// <summary>
        /// Gets/Sets the id that gets assigned to the Html generated by this helper for this model
        /// </summary>
        public string HtmlId
        {
            get;
            set;
        }

        /// <summary>
        /// Determines what properties should be generated for a specific model.
        /// </summary>
        /// <param name="model">Model to generate the properties for.</param>
        /// <returns>Collection of properties that should be generated.</returns>
        public virtual IEnumerable<HtmlPropertyToGenerate> GetPropertiesToGenerate(UIModel model)
        {
            // By default, every property expression the model holds is generated, keyed by its
            // symbol.
            return model.AllPropertyExpressions.Select(kvp => new HtmlPropertyToGenerate(kvp.Key, kvp.Value));
        }

        /// <summary>
        /// Gets the names of the HTML attributes the generation writes for the model: its identifiers and the attribute
        /// each of its properties maps to. Other attributes of the model's HTML are the user's own.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>The attribute names.</returns>
        public virtual IEnumerable<string> GetReservedHtmlAttributeNames(UIModel model)
        {
            var reserved = new List<string> { "ni-control-id", "ni-runtime-id" };
            var context = new HtmlGenerationContext(HtmlGenerationHints.HtmlGeneration);
            foreach (var property in GetPropertiesToGenerate(model))
            {
                var propertyContext = new HtmlPropertyGenerationContext(context, model, property.PropertySymbol);
                var expression = property.PropertyExpression ?? new ValueExpression(model.DefaultValue(property.PropertySymbol));
                if (TryGenerateHtmlProperty(property.PropertyName, expression, propertyContext) && propertyContext.AttributeName != null)
                {
                    reserved.Add(propertyContext.AttributeName);
                }
            }
            return reserved;
        }

        /// <summary>
        /// Gets whether a model is generated at all, when the generation's context is not known (a helper is chosen for a
        /// model before it generates); true by default. <see cref="ShouldGenerateModel(UIModel, HtmlGenerationContext)"/>
        /// asks it for the models it generates, as XamlGenerationHelper's does.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>Whether the model is generated.</returns>
        public virtual bool ShouldGenerateModel(UIModel model)
        {
            return true;
        }

        /// <inheritdoc />
        public sealed override void VisitProperties(
            UIModel model,
            TypelessHtmlElement uiElement,
            HtmlGenerationContext context)
        {
            // Sealed so that the order below is fixed. The context gets the first chance at each
            // property. Only if it declines does the helper's TryGenerate method run, and only for
            // the HTML or the JSON path, chosen by the hint flag.
            var propertiesToGenerate = GetPropertiesToGenerate(model);
            foreach (var propertyToGenerate in propertiesToGenerate)
            {
                // A property without an expression is generated from the model's default value.
                var propertyExpression =
                    propertyToGenerate.PropertyExpression ??
                    new ValueExpression(model.DefaultValue(propertyToGenerate.PropertySymbol));

                if (!context.VisitProperty(
                    model,
                    propertyToGenerate.PropertySymbol,
                    propertyExpression,
                    uiElement,
                    context))
                {
                    if (context.Hints.AreFlagsSet(HtmlGenerationHints.HtmlGeneration))
                    {
                        var htmlPropertyContext = new HtmlPropertyGenerationContext(
                            context,
                            model,
                            propertyToGenerate.PropertySymbol);
                        if (TryGenerateHtmlProperty(
                            propertyToGenerate.PropertyName,
                            propertyExpression,
                            htmlPropertyContext))
                        {
                            // The primary context must name an attribute. Its value may be left
                            // null, in which case the expression's JSON value is used.
                            if (htmlPropertyContext.AttributeName == null)
                            {
                                throw new InvalidOperationException("HTML property generation contexts must specify an attribute name.");
                            }

                            var attributeValue =
                                htmlPropertyContext.AttributeValue ?? propertyExpression.GetJsonValue(
                                    model,
                                    propertyToGenerate.PropertySymbol,
                                    htmlPropertyContext);
                            GenerateHtmlProperty(attributeValue, uiElement, htmlPropertyContext);

                            foreach (var additionalPropertyContext in htmlPropertyContext.AdditionalPropertyContexts)
                            {
                                // Casting to object forces a reference null check rather than any
                                // equality the JSON type defines. Secondary contexts get no
                                // fallback value.
                                if (additionalPropertyContext.AttributeName == null ||
                                    (object)additionalPropertyContext.AttributeValue == null)
                                {
                                    throw new InvalidOperationException(
                                        "Secondary HTML property generation contexts must " +
                                        "specify an attribute name and value.");
                                }

                                GenerateHtmlProperty(
                                    additionalPropertyContext.AttributeValue,
                                    uiElement,
                                    additionalPropertyContext);
                            }
                        }
                    }
                    else
                    {
                        var jsonPropertyContext = new JsonPropertyGenerationContext(
                            context,
                            model,
                            propertyToGenerate.PropertySymbol);
                        if (TryGenerateJsonProperty(
                            propertyToGenerate.PropertyName,
                            propertyExpression,
                            jsonPropertyContext))
                        {
                            if (jsonPropertyContext.AttributeName == null)
                            {
                                throw new InvalidOperationException("JSON property generation contexts must specify an attribute name.");
                            }

                            var attributeValue =
                                jsonPropertyContext.AttributeValue ?? propertyExpression.GetJsonValue(
                                    model,
                                    propertyToGenerate.PropertySymbol,
                                    jsonPropertyContext);
                            GenerateJsonProperty(attributeValue, uiElement, jsonPropertyContext);

                            foreach (var additionalPropertyContext in jsonPropertyContext.AdditionalPropertyContexts)
                            {
                                if (additionalPropertyContext.AttributeName == null ||
                                    (object)additionalPropertyContext.AttributeValue == null)
                                {
                                    throw new InvalidOperationException(
                                        "Secondary JSON property generation contexts must " +
                                        "specify an attribute name and value.");
                                }

                                GenerateJsonProperty(
                                    additionalPropertyContext.AttributeValue,
                                    uiElement,
                                    additionalPropertyContext);
                            }
                        }
                    }
                }
            }
        }

        private void GenerateHtmlProperty(
            System.Json.JsonValue attributeValue,
            TypelessHtmlElement uiElement,
            HtmlPropertyGenerationContext propertyGenerationContext)
        {
            // CSS values are written without the JSON quotes; other locations keep the JSON value.
            if (propertyGenerationContext.AttributeLocation == HtmlAttributeLocation.Css)
            {
                uiElement.AddCssStyleProperty(
                    propertyGenerationContext.AttributeName,
                    attributeValue.ToStringWithoutQuotes());
            }
            else
            {
                uiElement.AddHtmlProperty(propertyGenerationContext.AttributeName, attributeValue);
            }
        }

        private void GenerateJsonProperty(
            System.Json.JsonValue attributeValue,
            TypelessHtmlElement uiElement,
            JsonPropertyGenerationContext propertyGenerationContext)
        {
            uiElement.AddJsonProperty(propertyGenerationContext.AttributeName, attributeValue);
        }

        /// <summary>
        /// Helper method for creating a typeless element info with a GUID identifier.
        /// </summary>
        /// <param name="jsonModelKind">The JSON type of the element.</param>
        /// <param name="htmlElementName">The HTML element name.</param>
        /// <param name="model">The UI model that serves as the identifier parent.</param>
        protected static TypelessHtmlElement CreateTypelessElement(
            string jsonModelKind, string htmlElementName, UIModel model)
        {
            return new TypelessHtmlElement(
                jsonModelKind,
                htmlElementName,
                GetHtmlIdentifier(model));
        }

        /// <summary>
        /// Determines whether a model should be generated.
        /// </summary>
        /// <param name="model">The model to determine the generation behavior for.</param>
        /// <param name="context">The context.</param>
        /// <returns>True if the model should be generated, false otherwise.</returns>
        public override bool ShouldGenerateModel(UIModel model, HtmlGenerationContext context)
        {
            if (!(model is IHtmlGenerable) && !(model is IHtmlGeneratorProvider))
            {
                return false;
            }

            return base.ShouldGenerateModel(model, context) && ShouldGenerateModel(model);
        }

        /// <summary>
        /// Generates the JSON of a model's class attributes, as the page generation writes them into its element's "class"
        /// attribute (written new: 235's HTML panel control view model pushes it to the browser when they change).
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="context">The generation context.</param>
        /// <param name="classAttributesJson">The JSON: "class", the model's class attributes separated by spaces.</param>
        /// <returns>Whether the model has an HTML behavior to give its class attributes.</returns>
        public static bool TryGenerateClassAttributesJson(
            UIModel model, HtmlGenerationContext context, out System.Json.JsonObject classAttributesJson)
        {
            classAttributesJson = null;
            var behaviors = model.QueryService<IHtmlBehavior>().ToList();
            if (!behaviors.Any())
            {
                return false;
            }
            classAttributesJson = new System.Json.JsonObject
            {
                { "class", string.Join(" ", behaviors.SelectMany(behavior => behavior.ClassAttributes)) }
            };
            return true;
        }

        /// <summary>
        /// Generate JSON for font for the model.
        /// </summary>
        /// <param name="model">The model to generate.</param>
        /// <param name="context">The generation context.</param>
        /// <param name="fontJson">The generated JSON.</param>
        public static bool TryGenerateFontJson(
            UIModel model, HtmlGenerationContext context, out System.Json.JsonObject fontJson)
        {
            // fontJson stays null on a false return. A model with no helper throws instead of
            // returning false.
            fontJson = null;
            var helper = context.GetGenerationHelper(model);
            if (helper == null)
            {
                throw new NotSupportedException();
            }

            var visualModel = model as VisualModel;

            if (visualModel == null)
            {
                return false;
            }

            // Renders the whole model without components just to read the font keys back. The keys
            // only exist when the hints select JSON generation.
            var controlBuilder = ((IControlBuilderProvider)GenerateHtmlForModelInternal(helper, visualModel, context, false)).ControlBuilder;

            // Returns true even if no font key was produced, leaving an empty object.
            fontJson = new System.Json.JsonObject();

            if (controlBuilder.ContainsKey("fontSize"))
            {
                fontJson.Add("fontSize", controlBuilder["fontSize"]);
            }

            if (controlBuilder.ContainsKey("fontFamily"))
            {
                fontJson.Add("fontFamily", controlBuilder["fontFamily"]);
            }

            if (controlBuilder.ContainsKey("fontStyle"))
            {
                fontJson.Add("fontStyle", controlBuilder["fontStyle"]);
            }

            if (controlBuilder.ContainsKey("fontWeight"))
            {
                fontJson.Add("fontWeight", controlBuilder["fontWeight"]);
            }

            if (controlBuilder.ContainsKey("textDecoration"))
            {
                fontJson.Add("textDecoration", controlBuilder["textDecoration"]);
            }

            return true;
        }

        /// <summary>
        /// Generate JSON of a model's read only property.
        /// </summary>
        /// <param name="model">The model to generate.</param>
        /// <param name="context">The generation context.</param>
        /// <param name="readOnlyJson">The generated JSON.</param>
        public static bool TryGenerateReadOnlyJson(
            UIModel model, HtmlGenerationContext context, out System.Json.JsonObject readOnlyJson)
        {
            // Renders the model like TryGenerateFontJson, but returns false when "readOnly" is
            // absent, even though the out value is by then an empty object.
            readOnlyJson = null;
            var helper = context.GetGenerationHelper(model);
            if (helper == null)
            {
                throw new NotSupportedException();
            }

            var visualModel = model as VisualModel;

            if (visualModel == null)
            {
                return false;
            }

            var controlBuilder = ((IControlBuilderProvider)GenerateHtmlForModelInternal(helper, visualModel, context, false)).ControlBuilder;

            readOnlyJson = new System.Json.JsonObject();

            if (controlBuilder.ContainsKey("readOnly"))
            {
                readOnlyJson.Add("readOnly", controlBuilder["readOnly"]);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Generates JSON for a specific property.
        /// </summary>
        /// <param name="model">The model to generate.</param>
        /// <param name="propertySymbol">PropertySymbol to generate.</param>
        /// <param name="context">The html generation context.</param>
        /// <param name="propertyJson">The generated JSON.</param>
        public static bool TryGeneratePropertyJson(
            UIModel model, PropertySymbol propertySymbol, HtmlGenerationContext context, out System.Json.JsonObject propertyJson)
        {
            // Runs only the helper's JSON mapping for this one symbol. The context's VisitProperty
            // is not consulted.
            var valueExpression = model.GetPropertyExpression(propertySymbol)
                ?? new ValueExpression(model.DefaultValue(propertySymbol));
            return TryGeneratePropertyJson(model, propertySymbol, propertySymbol.Name, valueExpression, context, out propertyJson);
        }

        /// <summary>
        /// Generates one JSON object of several properties (351's native front panel sends its width and height so):
        /// each property's JSON as <see cref="TryGeneratePropertyJson(UIModel, PropertySymbol, HtmlGenerationContext, out System.Json.JsonObject)"/>
        /// makes it; whether any property was generated.
        /// </summary>
        public static bool TryGeneratePropertiesJson(
            UIModel model, IEnumerable<PropertySymbol> propertySymbols, HtmlGenerationContext context, out System.Json.JsonObject propertiesJson)
        {
            propertiesJson = new System.Json.JsonObject();
            foreach (var propertySymbol in propertySymbols)
            {
                if (TryGeneratePropertyJson(model, propertySymbol, context, out var propertyJson))
                {
                    foreach (var pair in propertyJson)
                    {
                        propertiesJson[pair.Key] = pair.Value;
                    }
                }
            }
            return propertiesJson.Count > 0;
        }

        /// <summary>
        /// Generates JSON for a property the model's generator makes up (one with no symbol, such as 219's data grid column field name).
        /// </summary>
        /// <param name="model">The model to generate.</param>
        /// <param name="propertyName">The property's name, as the generator knows it.</param>
        /// <param name="propertyExpression">Its expression, or null.</param>
        /// <param name="context">The html generation context.</param>
        /// <param name="propertyJson">The generated JSON.</param>
        public static bool TryGeneratePropertyJson(
            UIModel model, string propertyName, PropertyExpression propertyExpression, HtmlGenerationContext context, out System.Json.JsonObject propertyJson)
        {
            return TryGeneratePropertyJson(model, null, propertyName, propertyExpression, context, out propertyJson);
        }

        private static bool TryGeneratePropertyJson(
            UIModel model, PropertySymbol propertySymbol, string propertyName, PropertyExpression valueExpression, HtmlGenerationContext context, out System.Json.JsonObject propertyJson)
        {
            propertyJson = null;
            var helper = context.GetGenerationHelper(model);
            if (helper == null)
            {
                throw new NotSupportedException();
            }

            var propertyGenerationContext = new JsonPropertyGenerationContext(context, model, propertySymbol);

            if (helper.TryGenerateJsonProperty(propertyName, valueExpression, propertyGenerationContext)
                && propertyGenerationContext.AttributeName != null)
            {
                propertyJson = new System.Json.JsonObject();

                // Uses the same value fallback as VisitProperties when the context leaves
                // AttributeValue null.
                var attributeValue = propertyGenerationContext.AttributeValue
                    ?? valueExpression?.GetJsonValue(
                        model,
                        propertySymbol,
                        propertyGenerationContext);

                propertyJson.Add(propertyGenerationContext.AttributeName, attributeValue);

                foreach (var additionalPropertyContext in propertyGenerationContext.AdditionalPropertyContexts)
                {
                    propertyJson.Add(additionalPropertyContext.AttributeName, additionalPropertyContext.AttributeValue);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Generates HTML for a model.
        /// </summary>
        /// <param name="model">The model to generate HTML for.</param>
        /// <param name="context">The context to generate HTML with.</param>
        /// <returns>An element representing the generated HTML.</returns>
        public static TypelessHtmlElement GenerateHtmlForModel(UIModel model, HtmlGenerationContext context)
        {
            var helper = context.GetGenerationHelper(model);
            if (helper == null)
            {
                throw new NotSupportedException();
            }

            // Components are included.
            return GenerateHtmlForModelInternal(helper, model, context, true);
        }

        private static TypelessHtmlElement GenerateHtmlForComponent(UIModel model, HtmlGenerationContext context)
        {
            // Unlike GenerateHtmlForModel, a missing helper yields null here instead of throwing.
            var helper = context.GetGenerationHelper(model);

            if (helper == null)
            {
                return null;
            }

            return GenerateHtmlForModelInternal(helper, model, context, false);
        }

        private static TypelessHtmlElement GenerateHtmlForModelInternal(
            HtmlGenerationHelper2 helper,
            UIModel model,
            HtmlGenerationContext context,
            bool includeComponents)
        {
            // Generate HTML for properties
            var uiElement = CreateTypelessElement(helper.JsonModelKind, helper.HtmlElementName, model);
            // Order matters: properties first, then components, then the additional data. The
            // identifiers are therefore added after all mapped properties.
            helper.VisitProperties(model, uiElement, context);

            if (includeComponents)
            {
                // Generate HTML for components
                var modelComponents = model.Components.OfType<UIModel>();
                foreach (var modelComponent in modelComponents)
                {
                    helper.VisitComponent(model, modelComponent, uiElement, context);
                }
            }

            helper.GenerateAdditionalData(model, uiElement, context);
            if (context.Hints.AreFlagsSet(HtmlGenerationHints.HtmlGeneration))
            {
                GenerateUserDefinedHtml(model, uiElement);
            }

            return uiElement;
        }

        // Writes back the user's own HTML of the control (IHtmlBehavior, kept by the panel's page update): its attributes
        // (those the generation wrote itself stay), its style entries and its classes.
        private static void GenerateUserDefinedHtml(UIModel model, TypelessHtmlElement uiElement)
        {
            foreach (var behavior in model.QueryService<IHtmlBehavior>())
            {
                foreach (var attribute in behavior.ElementAttributes.Where(a => !uiElement.HtmlProperties.ContainsKey(a.Key)))
                {
                    uiElement.AddHtmlAttribute(attribute.Key, attribute.Value);
                }
                foreach (var style in behavior.StyleAttributes.Where(a => !uiElement.CssStyleProperties.ContainsKey(a.Key)))
                {
                    uiElement.AddCssStyleProperty(style.Key, style.Value);
                }
                if (behavior.ClassAttributes.Any())
                {
                    uiElement.AddHtmlAttribute("class", string.Join(" ", behavior.ClassAttributes));
                }
            }
        }

        /// <summary>
        /// Returns the identifier for the HTML element constructed from the given model.
        /// </summary>
        /// <param name="model">The model that the element represents.</param>
        /// <returns>The HTML element identifier</returns>
        public static string GetHtmlIdentifier(UIModel model)
        {
            // The same string serves as both the element identifier and the
            // ni-control-id/niControlId value.
            return model.Identifier.ToParsableString();
        }
    }
}
