/*
 * Holds the settings of a multi-line string control and turns them into persisted XML, HTML/JSON
 * and XAML. Each setting is stored as an immediate value under a PropertySymbol, with defaults
 * given both at symbol registration and in DefaultValue. Directionality is not stored: it is read
 * from and written through IsReadOnly, and it in turn drives SpecificKind and the searchable
 * element type. Loading goes through the Create factory. HTML and JSON output comes from the
 * private StringControlHtmlGenerator, and XAML comes from the shared StringControlXamlHelper
 * singleton, each translating property names case by case.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source model for a multi-line string control.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class StringControlModel : PanelControlModel, IHtmlGenerable, IDirectionalControl, IConfigurationPaneControl, ITextAlignmentModel
    {
        #region symbols
        /// <summary>
        /// Symbol for <see cref="Text"/>.
        /// </summary>
        public static readonly PropertySymbol TextSymbol = ExposePropertySymbol<StringControlModel>(TextName, string.Empty);

        /// <summary>
        /// Symbol for <see cref="AcceptsReturn"/>.
        /// </summary>
        public static readonly PropertySymbol AcceptsReturnSymbol = ExposePropertySymbol<StringControlModel>(AcceptsReturnName, false);

        /// <summary>
        /// Symbol for <see cref="IsReadOnly"/>.
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol = ExposePropertySymbol<StringControlModel>(IsReadOnlyName, false);

        /// <summary>
        /// Symbol for <see cref="SelectionBrush"/>.
        /// </summary>
        public static readonly PropertySymbol SelectionBrushSymbol = ExposePropertySymbol<StringControlModel>(SelectionBrushName, null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Symbol for <see cref="WordWrap"/>.
        /// </summary>
        public static readonly PropertySymbol WordWrapSymbol = ExposePropertySymbol<StringControlModel>(WordWrapName, false);

        /// <summary>
        /// Symbol for <see cref="TypeToReplace"/>
        /// </summary>
        public static readonly PropertySymbol TypeToReplaceSymbol = ExposePropertySymbol<StringControlModel>(TypeToReplaceName, false);

        /// <summary>
        /// Symbol for <see cref="TextDisplayMode"/>.
        /// </summary>
        public static readonly PropertySymbol TextDisplayModeSymbol = ExposePropertySymbol<StringControlModel>(TextDisplayModeName, SMTextDisplayMode.Default);

        /// <summary>
        /// Symbol for <see cref="TextAlignment"/>.
        /// </summary>
        public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<StringControlModel>(TextAlignmentName, SMTextAlignment.Left);

        /// <summary>
        /// Symbol for <see cref="VerticalScrollBarVisibility"/>.
        /// </summary>
        public static readonly PropertySymbol VerticalScrollBarVisibilitySymbol = ExposePropertySymbol<StringControlModel>(VerticalScrollBarVisibilityName, SMScrollBarVisibility.Visible);

        /// <summary>
        /// Symbol for <see cref="HorizontalScrollBarVisibility"/>.
        /// </summary>
        public static readonly PropertySymbol HorizontalScrollBarVisibilitySymbol = ExposePropertySymbol<StringControlModel>(HorizontalScrollBarVisibilityName, SMScrollBarVisibility.Auto);
        #endregion

        #region Control names
        /// <summary>
        /// Shared by XmlElementName and by the XmlParserFactoryMethod attribute on Create. Changing
        /// it changes the element name written to files and the one the parser looks for, so files
        /// saved under the old name would no longer match.
        /// </summary>
        private const string StringControlName = "StringControl";

        /// <summary>
        /// This namespace is paired with StringControlName to form the element's XName, and it is
        /// also the namespace declared compatible in ParsableNamespaceVersionCompatibility.
        /// </summary>
        private const string ControlParseNamespace = "http://www.ni.com/Controls.LabVIEW.Design";
        #endregion

        #region Constructors, xml parsers
        /// <summary>
        /// The default constructor.
        /// </summary>
        protected StringControlModel()
        {
        }

        /// <summary>
        /// XmlElementName for source model.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must equal the name and namespace on Create's XmlParserFactoryMethod attribute,
                // or saved elements would not map back to this factory.
                return XName.Get(StringControlName, ControlParseNamespace);
            }
        }

        /// <summary>
        /// Gets the version and namespace compatible with this source.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Keeps every compatibility entry from the base and appends one for this control's
                // namespace at VersionZero, wrapped as a one-item sequence by ToEnumerable.
                return base.ParsableNamespaceVersionCompatibility.Concat(
                    new ParsableNamespaceVersionCompatibility(ControlParseNamespace, NamespaceSchema.VersionZero).ToEnumerable());
            }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // Only ISearchable is intercepted. Every other service type is answered by the base
            // unchanged.
            if (typeof(T) == typeof(ISearchable))
            {
                // A searchable service already supplied by the base is reused and adjusted. A
                // DefaultSearchableService for this model is built only when the base yields none.
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                // SearchType is filled only when it is still null, so a value set earlier
                // survives. ElementType on the next line is overwritten on every query.
                searchableService.SearchType = searchableService.SearchType ?? this.SpecificKind;
                // Recomputed on each query so it follows the current IsReadOnly state. For
                // example, after IsReadOnly becomes true the next query reports DomainName +
                // ":StringIndicator".
                searchableService.ElementType = GetElementType();
                // Here T is ISearchable, and the as-cast only satisfies the generic return type.
                return new QueryResult<T>(searchableService as T);

            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Returns the same strings as SpecificKind for Control and Indicator, but yields an empty
        /// string instead of the base kind for any other directionality.
        /// </summary>
        private string GetElementType()
        {
            switch (Directionality)
            {
                case Directionality.Control:
                    return DomainName + ":StringControl";
                case Directionality.Indicator:
                    return DomainName + ":StringIndicator";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Parses the XML and creates the StringControl.
        /// </summary>
        /// <param name="info">The create info.</param>
        /// <returns>The source model created from the XML.</returns>
        [XmlParserFactoryMethod(StringControlName, ControlParseNamespace)]
        public static StringControlModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so this parser factory is the way XML loading obtains
            // instances. Init(info) is run on the new model before it is handed to the parser.
            var newModel = new StringControlModel();
            newModel.Init(info);

            return newModel;
        }
        #endregion

        #region string control properties
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Text
        {
            // Reads the stored immediate value, falling back to the symbol's registered default
            // (string.Empty) when none is set.
            get => ImmediateValueOrDefault<string>(TextSymbol);
            set => SetOrReplaceImmediateValue(TextSymbol, value);
        }

        /// <summary>
        /// Gets or sets whether the string control can be edited or not.
        /// </summary>
        public bool IsReadOnly
        {
            get => ImmediateValueOrDefault<bool>(IsReadOnlySymbol);
            set
            {
                // Directionality is derived from IsReadOnly, so it is captured before the write
                // and compared after it to see whether the derived value moved.
                var oldDirectionality = Directionality;
                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);
                if (oldDirectionality != Directionality)
                {
                    // Without this, only IsReadOnly would report a change and listeners bound to
                    // Directionality would miss the switch. For example, false to true turns
                    // Control into Indicator and enlists a change; setting true again leaves
                    // Directionality unchanged and enlists nothing extra.
                    this.TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the string control accepts newline characters.
        /// </summary>
        public bool AcceptsReturn
        {
            get => ImmediateValueOrDefault<bool>(AcceptsReturnSymbol);
            set => SetOrReplaceImmediateValue(AcceptsReturnSymbol, value);
        }

        /// <summary>
        /// Gets or sets the selection brush of the string control.
        /// </summary>
        public SMBrush SelectionBrush
        {
            get => ImmediateValueOrDefault<SMBrush>(SelectionBrushSymbol);
            set => SetOrReplaceImmediateValue(SelectionBrushSymbol, value);
        }

        /// <summary>
        /// Gets or sets whether the string control will wordwrap.
        /// </summary>
        public bool WordWrap
        {
            get => ImmediateValueOrDefault<bool>(WordWrapSymbol);
            set => SetOrReplaceImmediateValue(WordWrapSymbol, value);
        }

        /// <summary>
        /// Gets or sets the way strings should be displayed as text.
        /// </summary>
        public SMTextDisplayMode TextDisplayMode
        {
            get => ImmediateValueOrDefault<SMTextDisplayMode>(TextDisplayModeSymbol);
            set => SetOrReplaceImmediateValue(TextDisplayModeSymbol, value);
        }

        /// <summary>
        /// Gets or sets whether code is executing in a state where typed characters should replace the poor-quality default value.
        /// </summary>
        public bool TypeToReplace
        {
            get => ImmediateValueOrDefault<bool>(TypeToReplaceSymbol);
            set => SetOrReplaceImmediateValue(TypeToReplaceSymbol, value);
        }

        /// <summary>
        /// Gets or sets the alignment of the string control content.
        /// </summary>
        public SMTextAlignment TextAlignment
        {
            get => ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol);
            set => SetOrReplaceImmediateValue(TextAlignmentSymbol, value);
        }

        /// <summary>
        /// Gets an indication of whether this model supports TextAlignment.
        /// </summary>
        public bool SupportsTextAlignment
        {
            get
            {
                // The value is fixed. Alignment is stored and emitted like the other properties
                // through TextAlignmentSymbol.
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the visibility behavior of the string control's vertical scrollbar.
        /// </summary>
        public SMScrollBarVisibility VerticalScrollBarVisibility
        {
            get => ImmediateValueOrDefault<SMScrollBarVisibility>(VerticalScrollBarVisibilitySymbol);
            set => SetOrReplaceImmediateValue(VerticalScrollBarVisibilitySymbol, value);
        }

        /// <summary>
        /// Gets or sets the visibility behavior of the string control's horizontal scrollbar.
        /// </summary>
        public SMScrollBarVisibility HorizontalScrollBarVisibility
        {
            get => ImmediateValueOrDefault<SMScrollBarVisibility>(HorizontalScrollBarVisibilitySymbol);
            set => SetOrReplaceImmediateValue(HorizontalScrollBarVisibilitySymbol, value);
        }
        #endregion

        #region Names
        /// <summary>
        /// Code string name for the <see cref="Text" /> property.
        /// </summary>
        public const string TextName = "Text";

        /// <summary>
        /// Code string name for the <see cref="AcceptsReturn" /> property.
        /// </summary>
        public const string AcceptsReturnName = "AcceptsReturn";

        /// <summary>
        /// Code string name for the <see cref="IsReadOnly" /> property.
        /// </summary>
        public const string IsReadOnlyName = "IsReadOnly";

        /// <summary>
        /// Code string name for the <see cref="SelectionBrush" /> property.
        /// </summary>
        public const string SelectionBrushName = "SelectionBrush";

        /// <summary>
        /// Code string name for the <see cref="WordWrap" /> property.
        /// </summary>
        public const string WordWrapName = "WordWrap";

        /// <summary>
        /// Code string name for the <see cref="TypeToReplace" /> property.
        /// </summary>
        public const string TypeToReplaceName = "TypeToReplace";

        /// <summary>
        /// Code string name for the <see cref="TextAlignment"/> property.
        /// </summary>
        public const string TextAlignmentName = "TextAlignment";

        /// <summary>
        /// Code string name for the <see cref="TextDisplayMode"/> property.
        /// </summary>
        public const string TextDisplayModeName = "TextDisplayMode";

        /// <summary>
        /// Code string name for the <see cref="VerticalScrollBarVisibility"/> property.
        /// </summary>
        public const string VerticalScrollBarVisibilityName = "VerticalScrollBarVisibility";

        /// <summary>
        /// Code string name for the <see cref="HorizontalScrollBarVisibility"/> property.
        /// </summary>
        public const string HorizontalScrollBarVisibilityName = "HorizontalScrollBarVisibility";
        #endregion

        #region Property Expressions
        /// <inheritdoc/>
        public override System.Type GetPropertyType(PropertySymbol identifier)
        {
            // Dispatches on the symbol's Name, so each case label must equal the name the symbol
            // was exposed with. Names not listed fall through to the base.
            switch (identifier.Name)
            {
                case VerticalScrollBarVisibilityName:
                case HorizontalScrollBarVisibilityName:
                    return typeof(ScrollBarVisibility);
                case TextName:
                    return typeof(string);
                case IsReadOnlyName:
                case AcceptsReturnName:
                case WordWrapName:
                case TypeToReplaceName:
                    return typeof(bool);
                case SelectionBrushName:
                    return typeof(SMBrush);
                case TextAlignmentName:
                    return typeof(SMTextAlignment);
                case TextDisplayModeName:
                    return typeof(SMTextDisplayMode);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // These defaults must stay in step with the ones passed to ExposePropertySymbol above.
            // For example, VerticalScrollBarVisibility is Visible in both places and
            // HorizontalScrollBarVisibility is Auto in both.
            switch (identifier.Name)
            {
                case VerticalScrollBarVisibilityName:
                    return SMScrollBarVisibility.Visible;
                case HorizontalScrollBarVisibilityName:
                    return SMScrollBarVisibility.Auto;
                case TextName:
                    return string.Empty;
                case IsReadOnlyName:
                case AcceptsReturnName:
                case WordWrapName:
                case TypeToReplaceName:
                    return false;
                case SelectionBrushName:
                    return null;
                case TextAlignmentName:
                    return SMTextAlignment.Left;
                case TextDisplayModeName:
                    return SMTextDisplayMode.Default;
                default:
                    return base.DefaultValue(identifier);
            }
        }
        #endregion

        #region Control Design Labels

        /// <inheritdoc/>
        public override IEnumerable<PartInformation> ControlDesignParts => new[]
        {
            new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
            new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.AllOptions),
        };

        #endregion

        #region XamlGeneration
        /// <inheritdoc/>
        public override XamlGenerationHelper XamlGenerationHelper => StringControlXamlHelper.Singleton;
        #endregion

        #region IDirectionalControl Members

        /// <inheritdoc/>
        public Directionality Directionality
        {
            get
            {
                // Has no storage of its own: IsReadOnly true reads as Indicator and false reads as
                // Control.
                return IsReadOnly
                    ? Directionality.Indicator
                    : Directionality.Control;
            }
            set
            {
                // Writing through IsReadOnly reuses that setter's change notification for
                // Directionality.
                switch (value)
                {
                    case Directionality.Control:
                        IsReadOnly = false;
                        break;
                    case Directionality.Indicator:
                        IsReadOnly = true;
                        break;
                    default:
                        // Only Control and Indicator can be expressed through IsReadOnly. Any
                        // other value throws rather than being silently ignored.
                        throw new System.NotSupportedException();
                }
            }
        }
        #endregion

        #region IConfigurationPaneControl Members
        /// <inheritdoc/>
        public override string SpecificKind
        {
            get
            {
                // Follows IsReadOnly, so toggling read-only changes the reported kind between the
                // StringControl and StringIndicator strings under the same DomainName.
                switch (Directionality)
                {
                    case Directionality.Control:
                        return DomainName + ":StringControl";
                    case Directionality.Indicator:
                        return DomainName + ":StringIndicator";
                    default:
                        return base.SpecificKind;
                }
            }
        }
        #endregion

        #region IHtmlGenerator Members

        /// <inheritdoc/>
        HtmlGenerationHelper2 IHtmlGenerable.HtmlGenerationHelper => new StringControlHtmlGenerator();

        /// <summary>
        /// Each TryGenerate method returns true once it has filled the context for a property it
        /// handles. It returns false for IsReadOnly so no attribute is produced for it here, and it
        /// passes unlisted names to the base.
        /// </summary>
        private class StringControlHtmlGenerator : PanelControlHtmlGenerationHelper
        {
            public override string JsonModelKind => "niStringControl";

            public override string HtmlElementName => "jqx-multiline-text-box";

            public override string HtmlReadOnlyName { get; } = "readonly";

            public override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case AcceptsReturnName:
                        // The bool AcceptsReturn value is not written directly. The serializer
                        // converts it into the value of the enter-key-behavior attribute.
                        context.AttributeName = "enter-key-behavior";
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializeEnterKeyBehavior(
                            (bool)propertyExpression.CurrentValue);
                        return true;
                    case HorizontalScrollBarVisibilityName:
                        // Scrollbar visibility values go through GenerateLowerString under
                        // hyphenated attribute names, unlike the JSON path, which turns them into
                        // booleans.
                        return context.GenerateLowerString("horizontal-scroll-bar-visibility", propertyExpression.CurrentValue);
                    case VerticalScrollBarVisibilityName:
                        return context.GenerateLowerString("vertical-scroll-bar-visibility", propertyExpression.CurrentValue);
                    case IsReadOnlyName:
                        return false;
                    case TextName:
                        return context.GenerateString("value", (string)propertyExpression.CurrentValue);
                    case TextAlignmentName:
                        // Alignment is written into the element's style as the --ni-text-align
                        // custom property rather than as a plain attribute, so the location is set
                        // before AutoGenerateValue runs.
                        context.AttributeLocation = HtmlAttributeLocation.Style;
                        return context.AutoGenerateValue("--ni-text-align");
                    case TypeToReplaceName:
                        // TypeToReplace is emitted under the select-all-on-focus attribute name.
                        return context.AutoGenerateValue("select-all-on-focus");
                    case WordWrapName:
                        // The bool is converted by SerializeTextWrap into the value of the wrap
                        // attribute.
                        context.AttributeName = "wrap";
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializeTextWrap((bool)propertyExpression.CurrentValue);
                        return true;
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            public override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case AcceptsReturnName:
                        // In JSON, property names are camel-cased keys, and most values are
                        // generated automatically from the current value.
                        return context.AutoGenerateValue("acceptsReturn");
                    case HorizontalScrollBarVisibilityName:
                        context.AttributeName = "allowHorizontalScrollbar";
                        // Collapses the visibility enum to a boolean key. For example, Auto maps
                        // to allowHorizontalScrollbar true.
                        context.AttributeValue = ScrollbarVisibilityToBoolean((SMScrollBarVisibility)propertyExpression.CurrentValue);
                        return true;
                    case VerticalScrollBarVisibilityName:
                        context.AttributeName = "allowVerticalScrollbar";
                        context.AttributeValue = ScrollbarVisibilityToBoolean((SMScrollBarVisibility)propertyExpression.CurrentValue);
                        return true;
                    case IsReadOnlyName:
                        return false;
                    case TextName:
                        // The text value is written under the JSON key text, whereas the HTML path
                        // uses value.
                        return context.GenerateString("text", (string)propertyExpression.CurrentValue);
                    case TextAlignmentName:
                        return context.AutoGenerateValue("textAlignment");
                    case TypeToReplaceName:
                        return context.AutoGenerateValue("typeToReplace");
                    case WordWrapName:
                        return context.AutoGenerateValue("wordWrap");
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }

            private static bool ScrollbarVisibilityToBoolean(SMScrollBarVisibility visibility)
            {
                // Visible and Auto both allow a scrollbar and map to true; every other
                // value, Disabled included, maps to false.
                return visibility == SMScrollBarVisibility.Visible || visibility == SMScrollBarVisibility.Auto;
            }
        }
        #endregion

        #region Added Diagram Events

        /// <inheritdoc />
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // Extends the event list the base builds rather than replacing it, so inherited
            // diagram events are kept.
            var diagramEvents = base.SetupDiagramEvents();

            // Adds a value-changed event for this model.
            diagramEvents.Add(new ValueChangedDiagramEvent(this));

            return diagramEvents;
        }

        #endregion

        /// <summary>
        /// Xaml Manager for the string control source model.
        /// </summary>
        public class StringControlXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// The new modifier hides a base member of the same name. This class uses its own copy,
            /// taken from the behavior type's name.
            /// </summary>
            private static readonly new string StringControlBehaviorName = typeof(StringControlBehavior).Name;
            /// <summary>
            /// These names are read from the StringControlBehavior dependency properties at type
            /// load, so the XAML attribute names follow those properties if they are renamed.
            /// </summary>
            private static readonly string UnformattedStringPropertyName = StringControlBehavior.UnformattedStringProperty.Name;
            private static readonly string TextDisplayModePropertyName = StringControlBehavior.TextDisplayModeProperty.Name;
            private static readonly string UseStringControlExtensionsPropertyName = StringControlBehavior.UseStringControlExtensionsProperty.Name;
            private static readonly string UseNewLineForLineEndingsPropertyName = StringControlBehavior.UseNewLineForLineEndingsProperty.Name;

            /// <summary>
            /// Gets the instance of the String control xaml helper.
            /// </summary>
            public static readonly StringControlXamlHelper Singleton = new StringControlXamlHelper();

            /// <inheritdoc />
            public override System.Type ControlType
            {
                // Generated XAML targets the StringControl type.
                get { return typeof(StringControl); }
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // Text and TextDisplayMode become attached properties of StringControlBehavior in
                // that type's XAML namespace. TypeToReplace becomes SelectOnFocus with an empty
                // namespace, the listed display properties keep their default names, and anything
                // else goes to the base.
                switch (propertyName.Name)
                {
                    case TextName:
                        return new NameWithNamespace(StringControlBehaviorName + "." + UnformattedStringPropertyName, ReflectionHelpers.GetXmlnsFromType(typeof(StringControlBehavior)));
                    case HorizontalScrollBarVisibilityName:
                    case VerticalScrollBarVisibilityName:
                    case AcceptsReturnName:
                    case SelectionBrushName:
                    case WordWrapName:
                    case IsReadOnlyName:
                    case TextAlignmentName:
                        return DefaultAttributeName(propertyName);
                    case TypeToReplaceName:
                        return new NameWithNamespace("SelectOnFocus", string.Empty);
                    case TextDisplayModeName:
                        return new NameWithNamespace(StringControlBehaviorName + "." + TextDisplayModePropertyName, ReflectionHelpers.GetXmlnsFromType(typeof(StringControlBehavior)));
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc/>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Runs the base generation first, then appends two attached properties that the
                // behavior reads.
                base.GenerateAdditionalData(model, uiElement, context);

                var stringControlModel = (StringControlModel)model;

                // Every generated string control gets UseStringControlExtensions and
                // UseNewLineForLineEndings set to true, regardless of the model's own property
                // values.
                uiElement.AttributePropertyValues.Add(new NameWithNamespace(StringControlBehaviorName + "." + UseStringControlExtensionsPropertyName, ReflectionHelpers.GetXmlnsFromType(typeof(StringControlBehavior))), true);
                uiElement.AttributePropertyValues.Add(new NameWithNamespace(StringControlBehaviorName + "." + UseNewLineForLineEndingsPropertyName, ReflectionHelpers.GetXmlnsFromType(typeof(StringControlBehavior))), true);
            }

            /// <inheritdoc/>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Only StringControlModel instances are handled. For any other model type this
                // method emits nothing and does not call the base either.
                if (model is StringControlModel stringControlModel)
                {
                    switch (propertySymbol.Name)
                    {
                        case WordWrapName:
                            // Only a true WordWrap adds TextWrapping=Wrap. When false, nothing is
                            // written and the base is not called for this property.
                            if (stringControlModel.WordWrap)
                            {
                                uiElement.AttributePropertyValues.Add(new NameWithNamespace("TextWrapping", uiElement.ParsedType.Namespace), TextWrapping.Wrap);
                            }

                            break;

                        case IsReadOnlyName:
                            // Applies only to user-visible style generation with a true current
                            // value. In that case the IsReadOnly attribute is written as false and
                            // ViewAppearance.RenderIndicator as true, instead of writing
                            // IsReadOnly as true.
                            if (context.Hints == XamlGeneratingHints.UserVisibleStyles && (bool)propertyValue.CurrentValue)
                            {
                                uiElement.AttributePropertyValues.Add(DefaultAttributeName(propertySymbol), false);
                                uiElement.AttributePropertyValues.Add(new NameWithNamespace("ViewAppearance.RenderIndicator", ReflectionHelpers.GetXmlnsFromType(typeof(ViewAppearance))), true);
                            }
                            else
                            {
                                // In every other case, such as other hints or a false value,
                                // IsReadOnly is emitted through the base handling.
                                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                            }

                            break;

                        default:
                            // Properties without special handling here go through the base
                            // visitor, which uses the names from AttributeName.
                            base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                            break;
                    }
                }
            }
        }
    }
}
