using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using System.ComponentModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// LabelModel is  brainless Control which is just used to display string type.
    /// </summary>
    [StableApi]
    public class LabelModel : PanelControlModel,
        IPanelLabel, IFollowerModel, IHtmlGeneratorProvider
    {
        /// <summary>
        /// The field starts at Inside to match the default given to LabelAlignmentSymbol; the two
        /// must stay in step.
        /// </summary>
        private PartAlignment _labelAlignment = PartAlignment.Inside;


        // Label Host for which label belongs to.
        private UIModel _labelOwner;
        /// <summary>
        /// Field defaults for the offsets mirror OffsetXSymbol, OffsetYSymbol and DefaultValue; a
        /// change here must be made in all three places.
        /// </summary>
        private float _offsetX = 0.0f;
        /// <summary>
        /// A default of -20 puts an unplaced label 20 units above its owner's top edge.
        /// </summary>
        private float _offsetY = -20.0f;

        #region PropertySymbols

        /// <summary>
        /// Shared by every label; the delegate casts its element to LabelModel, so the service must
        /// only be handed labels.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService =
            new ElementLocalizableContentService(e => ((LabelModel)e).GetDictionaryKeyBaseName());

        /// <summary>
        /// Text Symbol
        /// </summary>
        public static readonly PropertySymbol TextSymbol = UIModel.ExposeFieldPropertySymbol<LabelModel>(TextName, string.Empty,
            m => m._text, (m, v) => m._text = (string)v)
            .AsLocalizablePropertyExpression(typeof(LabelModel))
            .WithService((VisualModelMergeScriptOptions)new VisualModelMergeScriptOptions(extendsLookInto : false))
            .WithService(new HtmlPropertyGenerator("text", HtmlPropertySerializers.StringSerializer))
            .WithService(new JsonPropertyGenerator("text", JsonPropertySerializers.StringSerializer));

        /// <summary>
        /// Label Owner Symbol
        /// </summary>
        public static readonly PropertySymbol LabelOwnerSymbol = UIModel.ExposeFieldSerializablePropertySymbol<LabelModel>(LabelOwnerName, null,
            m => m._labelOwner, (m, v) => m._labelOwner = (UIModel)v);
        /// <summary>
        /// Locked this Bool value means that the Label  location will set based on its owner
        /// </summary>
        public static readonly PropertySymbol LockedSymbol = UIModel.ExposeFieldPropertySymbol<LabelModel>(LockedName, true,
            m => m._locked, (m, v) => m._locked = (bool)v);
        /// <summary>
        /// X value of the location of label relative to the position of owner 
        /// </summary>
        public static readonly PropertySymbol OffsetXSymbol = UIModel.ExposeNonPersistedFieldPropertySymbol<LabelModel>(OffsetXName, 0f,
            m => m._offsetX, (m, v) => m._offsetX = (float)v);
        /// <summary>
        /// Y value of the location of label relative to the position of Owner
        /// </summary>
        public static readonly PropertySymbol OffsetYSymbol = UIModel.ExposeNonPersistedFieldPropertySymbol<LabelModel>(OffsetYName, -20f,
            m => m._offsetY, (m, v) => m._offsetY = (float)v);
        /// <summary>
        /// Horizontal Content Alignment Symbol
        /// </summary>
        public static readonly PropertySymbol HorizontalContentAlignmentSymbol = UIModel.ExposePropertySymbol<LabelModel>(HorizontalContentAlignmentName, HorizontalAlignment.Left);
        /// <summary>
        /// Text Color Symbol
        /// </summary>
        public static readonly PropertySymbol TextColorSymbol = UIModel.ExposePropertySymbol<LabelModel>(TextColorName, null);
        /// <summary>
        /// Label Alignment Symbol
        /// </summary>
        public static readonly PropertySymbol LabelAlignmentSymbol = UIModel.ExposeFieldPropertySymbol<LabelModel>(LabelAlignmentName,
            PartAlignment.Inside, m => m._labelAlignment, (m, v) => m._labelAlignment = (PartAlignment)v)
            .WithService(new VisualModelMergeScriptOptions(extendsLookInto : false), typeof(LabelModel));

        #endregion

        #region XML Element Name Strings

        /// <summary>
        /// Text Name
        /// </summary>
        public const string TextName = "Text";

        /// <summary>
        /// Label Owner Name
        /// </summary>
        public const string LabelOwnerName = "LabelOwner";

        /// <summary>
        /// Locked Name
        /// </summary>
        public const string LockedName = "Locked";

        /// <summary>
        /// OffsetX Name
        /// </summary>
        public const string OffsetXName = "OffsetX";

        /// <summary>
        /// OffsetY Name
        /// </summary>
        public const string OffsetYName = "OffsetY";

        /// <summary>
        /// HorizontalContentAlignment Name
        /// </summary>
        public const string HorizontalContentAlignmentName = "HorizontalContentAlignment";

        /// <summary>
        /// Text Color Name
        /// </summary>
        public const string TextColorName = "TextColor";

        /// <summary>
        /// LabelAlignment Name
        /// </summary>
        public const string LabelAlignmentName = "LabelAlignment";

        #endregion
        /// <summary>
        /// Locked starts true, matching LockedSymbol and DefaultValue, so a new label follows its
        /// owner until unlocked.
        /// </summary>
        private bool _locked = true;
        private string _text = string.Empty;

        /// <summary>
        /// ElementName of this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(LabelElementName, PanelCommonNamespace);

        private const string LabelElementName = "Label";

        private const string PanelCommonNamespace = "http://www.ni.com/PanelCommon";

        /// <summary>
        /// Create a label
        /// </summary>
        [XmlParserFactoryMethod("Label", PanelCommonNamespace)]
        public static LabelModel Create(IElementCreateInfo info)
        {
            // Initialize must run before SetShouldGetLabel so the model is set up before it is
            // told not to get a label of its own.
            LabelModel labelModel = new LabelModel();
            labelModel.Initialize(info);
            // A label is itself a control, so it is told not to get a label; without this, labels
            // could be given labels without end.
            labelModel.SetShouldGetLabel(false);
            return labelModel;
        }

        /// <inheritdoc/>
        protected override TransactionHints TransactionHintsForSymbol(PropertySymbol identifier, object newValue)
            => identifier == VisualModel.WidthSymbol || identifier == VisualModel.HeightSymbol
            ? TransactionHints.Visual
            : base.TransactionHintsForSymbol(identifier, newValue);

        /// <summary>
        /// Updates the Label Position wrt to owner
        /// </summary>
        /// <param name="label"></param>
        public static void UpdateLabelPosition(LabelModel label)
        {
            // The cast throws if the owner is null or not a VisualModel, so this must only run
            // once LabelOwner is resolved.
            VisualModel labelHost = (VisualModel)label.LabelOwner;
            FormattedText formattedText = label.FormattedText;
            // Sizes are rounded up to whole units so the text is never clipped; a text 40.2 wide
            // by 15.6 high becomes 41 by 16.
            SMSize labelSize = new SMSize((float)Math.Ceiling(formattedText.WidthIncludingTrailingWhitespace), (float)Math.Ceiling(formattedText.Height));
            SMPoint partOffset = PartHelpers.DeterminePartOffset(labelHost.Bounds, labelSize, label.LabelAlignment);
            // The offset setters round up again, so Left and Top below land on whole-unit offsets
            // from the owner.
            label.OffsetX = partOffset.X;
            label.OffsetY = partOffset.Y;
            // Left and Top are written after the offsets so they use the rounded values just
            // stored.
            label.Left = labelHost.Left + label.OffsetX;
            label.Top = labelHost.Top + label.OffsetY;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the Text of this label
        /// </summary>
        public string Text
        {
            get => ImmediateValueOrDefault<string>(TextSymbol);
            set
            {
                // Null is refused; empty text, the label's default, is allowed.
                if (value == null)
                {
                    throw new InvalidOperationException("Label text cannot be null.");
                }
                SetOrReplaceImmediateValue(TextSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the Locked state of this label.
        /// </summary>
        public bool Locked
        {
            get => ImmediateValueOrDefault<bool>(LockedSymbol);
            set
            {
                // Position is captured first because clearing the symbols below may change what
                // Left and Top return.
                var left = Left;
                var top = Top;

                SetOrReplaceImmediateValue(LockedSymbol, value);
                // Unlocking drops the stored offsets and locking drops the stored Left and Top;
                // either way the saved position is written back so the label does not move.
                if (!value)
                {
                    ClearProperty(OffsetXSymbol);
                    ClearProperty(OffsetYSymbol);
                }
                else
                {
                    ClearProperty(VisualModel.LeftSymbol);
                    ClearProperty(VisualModel.TopSymbol);
                }
                Left = left;
                Top = top;
            }
        }

        /// <summary>
        /// Gets or sets the offset X value of the label
        /// </summary>
        public float OffsetX
        {
            get => ImmediateValueOrDefault<float>(OffsetXSymbol);
            set
            {
                // Rounded up before comparing, so 3.2 and 3.9 both store 4 and a repeat of the
                // stored value makes no change.
                value = (float)Math.Ceiling(value);
                if (OffsetX != value)
                {
                    SetOrReplaceImmediateValue(OffsetXSymbol, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the offset Y value of the label
        /// </summary>
        public float OffsetY
        {
            get => ImmediateValueOrDefault<float>(OffsetYSymbol);
            set
            {
                // Same rounding as OffsetX; -20.5 becomes -20 because Math.Ceiling rounds toward
                // positive infinity.
                value = (float)Math.Ceiling(value);
                if (OffsetY != value)
                {
                    SetOrReplaceImmediateValue(OffsetYSymbol, value);
                }
            }
        }

        /// <summary>
        /// The Label Owner of Label. This has got the locked flag.
        /// </summary>
        public UIModel LabelOwner => GetPropertyExpression(LabelOwnerSymbol) is ModelExpression labelOwnerExpression
            ? labelOwnerExpression.Model
            : null;

        /// <summary>
        /// Individual follower returns the element on which it is depending
        /// </summary>
        public Element Leader => LabelOwner;

        #endregion

        #region DiagramEvents

        /// <inheritdoc/>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // An empty list, so a label raises no diagram events of its own.
            return new List<IDiagramEvent>();
        }

        /// <inheritdoc/>
        IPanelControlModel IPanelLabel.LabelOwner
        {
            get { return LabelOwner as IPanelControlModel; }
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether this instance supports unplaced items.
        /// </summary>
        public override bool SupportsUnplacedItems
        {
            get { return false; }
        }

        /// <summary>
        /// If the identifier is one of the know properties, we return their type
        /// If not we get the property type from base.
        /// </summary>
        /// <returns>
        /// Type of the item specified by identifier.
        /// </returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case TextName:
                    return typeof(string);
                case LockedName:
                // "Visible" is handled here by name rather than through a symbol declared in this
                // class.
                case "Visible":
                    return typeof(bool);
                case OffsetXName:
                case OffsetYName:
                    return typeof(float);
                case LabelOwnerName:
                    return typeof(UIModel);
                default:
                    break;
            }
            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// Returns the default value for the item specified by <paramref name="identifier"/>
        /// </summary>
        public override object DefaultValue(PropertySymbol identifier)
        {

            switch (identifier.Name)
            {
                case TextName:
                    return string.Empty;
                case LockedName:
                    return true;
                case OffsetXName:
                    return 0.0f;
                case OffsetYName:
                    // Must match the OffsetYSymbol default and the _offsetY field start value.
                    return -20.0f;
                case "Visible":
                    return true;
                case LabelOwnerName:
                    return null;
                default:
                    break;
            }
            return base.DefaultValue(identifier);
        }

        /// <summary>
        /// Property Expression fix up for the specified symbol
        /// </summary>
        protected override void RegisterPropertyExpressionFixupForSymbol(IElementPropertyParser parser, PropertySymbol symbol)
        {
            base.RegisterPropertyExpressionFixupForSymbol(parser, symbol);
            if (symbol == LabelOwnerSymbol)
            {
                // Offsets are recomputed after parsing, because they are not persisted and the
                // owner is only known once its reference resolves.
                parser.FixupRegistrar.RegisterPostParseFixup(this, FixupOffsetValue, "ComputeOffsets");
                // Ordering makes ComputeOffsets run after model expressions resolve, so LabelOwner
                // is no longer null when the label is placed.
                parser.FixupRegistrar.AddPostParseFixupOrder(PropertyExpressionSerializer.ResolveModelExpressionFixupName, "ComputeOffsets");
            }
        }


        /// <summary>
        /// Compute Offsets
        /// </summary>
        static void FixupOffsetValue(Element element, IElementServices services)
        {
            UpdateLabelPosition((LabelModel)element);
        }

        /// <summary>
        /// Gets or sets the Label Alignment
        /// </summary>
        public PartAlignment LabelAlignment
        {
            get => ImmediateValueOrDefault<PartAlignment>(LabelAlignmentSymbol);
            set => SetOrReplaceImmediateValue(LabelAlignmentSymbol, value);
        }

        /// <summary>
        /// CheckModel
        /// </summary>
        public override bool CheckModel(ValidationContext context)
        {
            // Only attached labels are checked, and only while the context is still valid or
            // unknown.
            if (this.State == ElementState.Attached)
            {
                if (context.State == ValidationState.Valid || context.State == ValidationState.Unknown)
                {
                    // Cannot have a label attached to a control that is not attached.
                    UIModel labelOwner = this.LabelOwner;
                    context.Assert(labelOwner != null && labelOwner.State == ElementState.Attached,
                        "LabelModel is attached to a null or detached control");
                }
            }
            return base.CheckModel(context);
        }

        /// <summary>
        /// QueryService
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(_localizableContentService as T);
            }
            else if (typeof(T) == typeof(ISearchable))
            {
                // Whatever searchable service applies is reused or created, then always marked not
                // searchable, so labels are left out of search.
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchableService == null)
                {
                    searchableService = new DefaultSearchableService(this);
                }
                searchableService.Searchable = false;
                return new QueryResult<T>(searchableService as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// This is overridden to filter out the properties that are not needed when a label is used as a part and using TypedDefinition.
        /// </summary>
        /// <param name="options">The ElementGenerationOptions</param>
        /// <returns> PropertiesForGenerate</returns>
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(
                        ElementGenerationOptions options)
        {
            var propList = base.PropertiesForGenerate(options);
            if (options.QueryService<TypedControlDefinitionChecksumGenerationOptions>().FirstOrDefault() != null)
            {
                // For typed definition checksums, position, size and owner are dropped so the
                // checksum does not shift with placement.
                propList = propList.Where(kvp => kvp.Key != VisualModel.TopSymbol && kvp.Key != VisualModel.LeftSymbol
                && kvp.Key != VisualModel.WidthSymbol && kvp.Key != VisualModel.HeightSymbol && kvp.Key != LabelOwnerSymbol);
            }
            return propList;
        }

        private string GetDictionaryKeyBaseName()
        {
            // When the label sits in its owner and its text equals the owner's name, null is
            // returned so no separate localization key is made for the duplicate text.
            return (Owner == LabelOwner && Owner is INameable namedOwner && namedOwner.GetName() == Text)
                ? null
                : Text;
        }

        /// <inheritdoc />
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new LabelHtmlGenerator();

        /// <inheritdoc />
        protected class LabelHtmlGenerator : PanelControlHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind => "niLabel";

            /// <inheritdoc />
            public override string HtmlElementName => "ni-label";

            /// <inheritdoc />
            public override string HtmlReadOnlyName => null;

            /// <inheritdoc />
            protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case "Foreground":
                        // Foreground is written by nothing here; it counts as handled only when a
                        // value is set.
                        return propertyExpression.CurrentValue != null;
                    case "Height":
                        // Width and height go on the sibling as "auto" so the label sizes to its
                        // text.
                        context.AttributeLocation = HtmlAttributeLocation.Sibling;
                        return context.GenerateString("height", "auto");

                    case "Width":
                        context.AttributeLocation = HtmlAttributeLocation.Sibling;
                        return context.GenerateString("width", "auto");
                    case LabelAlignmentName:
                        context.AttributeLocation = HtmlAttributeLocation.Attribute;
                        // The CurrentValue cast throws if the value is not a PartAlignment.
                        return context.GenerateString("label-alignment", JsonModelDataTypeSerializer.SerializePartAlignment((PartAlignment)propertyExpression.CurrentValue));
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            /// <inheritdoc />
            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case "Foreground":
                        return propertyExpression.CurrentValue != null;
                    case LabelAlignmentName:
                        return context.GenerateString("labelAlignment", JsonModelDataTypeSerializer.SerializePartAlignment((PartAlignment)propertyExpression.CurrentValue));
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }
        }

        /// <summary>
        /// LabelModel is brainless Control which is just used to display string type.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get { return Enumerable.Empty<PartInformation>(); }
        }

        /// <summary>
        /// Gets the FormattedText of the Text
        /// </summary>

        public FormattedText FormattedText => GetFormattedText(Text);

        internal FormattedText GetFormattedText(string text)
        {
            // Layout is always left to right in the current UI culture, so measured width can
            // shift with the culture's fonts but not with text direction.
            return new FormattedText(
                text,
                CultureInfo.CurrentUICulture,
                System.Windows.FlowDirection.LeftToRight,
                Font.AsWpfTypeface,
                Font.AsWpfFontSize,
                new SolidColorBrush(Foreground),
                null,
                TextFormattingMode.Ideal);
        }

        private static Type GetControlType() => typeof(System.Windows.Controls.TextBlock);

        /// <summary>
        /// Gets a <see cref="System.String" /> that represents the backing class for this control.
        /// </summary>
        public override string ControlProxyKind { get; } = typeof(System.Windows.Controls.TextBlock).FullName;

        /// <summary>
        /// Gets the XAML generation helper, which depends on whether the label is on an HTML panel.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper => ControlExtensions.IsOnHtmlPanel(this)
            ? HtmlLabelXamlHelper.Singleton
            : new LabelXamlGenerator();

        /// <summary>
        /// Seal the XamlGenerationHelper for Html panels.
        /// </summary>
        private sealed class HtmlLabelXamlHelper : HtmlXamlGenerationHelper
        {
            /// <summary>
            /// One helper is shared by all labels on HTML panels; the non-HTML generator is made
            /// new on each access.
            /// </summary>
            public static HtmlLabelXamlHelper Singleton => Instance.Value;

            /// <inheritdoc />
            public override Type ControlType => GetControlType();

            private HtmlLabelXamlHelper() { }

            private static readonly Lazy<HtmlLabelXamlHelper> Instance
                = new Lazy<HtmlLabelXamlHelper>(() => new HtmlLabelXamlHelper());
        }

        /// <summary>
        /// XamlGenerationHelper for the LabelModel
        /// </summary>
        protected class LabelXamlGenerator : XamlGenerationHelper
        {
            /// <inheritdoc/>
            public override Type ControlType => GetControlType();

            /// <inheritdoc/>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                // The label's IsEnabled is bound to its owner's, so a disabled control greys its
                // label too.
                var labelOwnerBinding = CreateElementNameBindingExpression(((LabelModel)model).LabelOwner, "IsEnabled", "http://schemas.microsoft.com/winfx/2006/xaml/presentation", false, context);
                uiElement.AttributePropertyValues.Add("IsEnabled", labelOwnerBinding);
                // Opacity is bound to the label's own IsEnabled through a converter, so it follows
                // the owner binding above.
                SetOpacityBinding(uiElement, context);

                var labelNameWithNamespace = GetAttachedPropertyNameWithNamespace(AttachedFrontPanelControlLabelManager.IsLockedProperty,
                        "clr-namespace:NationalInstruments.Controls;assembly=NationalInstruments.Core");
                // The label is always marked locked in the generated XAML, whatever the model's
                // Locked value.
                uiElement.AttributePropertyValues.Add(labelNameWithNamespace, true);
            }

            private void SetOpacityBinding(TypelessXamlElement xaml, XamlGenerationContext context)
            {
                var converterResourceKey = context.ResourceHelper.AddKeyedResource(typeof(IsEnabledToOpacityConverter));
                var binding = new TypelessXamlElement(new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"));
                binding.AttributePropertyValues.Add(new NameWithNamespace("Path", string.Empty), "IsEnabled");

                GenerateRelativeSourceSelfOnBinding(binding);
                GenerateConverterOnBinding(binding, converterResourceKey);

                xaml.ElementPropertyValues.Add(new NameWithNamespace("Opacity", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), binding);
            }

            /// <summary>
            /// Returns the attribute name for the specified property on the control.
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    //These are all added as properties on the TextBlock in XAML.
                    case TextName:
                        return DefaultAttributeName(propertyName);
                    // Informing XAML Generator not to add width and height on TextBlock(Label)
                    case "Width":
                    case "Height":
                        // Returning null leaves width and height off the TextBlock, so it sizes to
                        // its text.
                        return null;
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
        }
    }
}
