using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using TimeValueFormatter = NationalInstruments.Controls.Primitives.TimeValueFormatter;
namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Describes the <see cref="TimeStampTextBoxModel"/> which is the <see cref="Element.Model"/> for the
    /// <see cref="LabViewTimestampTextBox"/> <see cref="ControlView"/>.
    /// </summary>
    public class TimeStampTextBoxModel : NumericControlModel, IDirectionalControl, ITextAlignmentModel, ITimeValueFormatterOwner
    {
        /// <summary>
        /// Every user interaction flag at once. This is the default for InteractionMode and the
        /// value used when Directionality is set to Writable, so any flag added to the enum has to
        /// be added here as well.
        /// </summary>
        private const TimeStampTextBoxInteractionModes AllInteractionModes =
            TimeStampTextBoxInteractionModes.Increment |
            TimeStampTextBoxInteractionModes.Calendar |
            TimeStampTextBoxInteractionModes.Decrement |
            TimeStampTextBoxInteractionModes.Context |
            TimeStampTextBoxInteractionModes.Keyboard;

        private const string TimeStampTextBoxName = "TimeStampTextBox";

        /// <summary>
        /// The name of the <see cref="ValueFormatter"/> property.
        /// </summary>
        public const string ValueFormatterName = "ValueFormatter";

        /// <summary>
        /// The name of the <see cref="InteractionMode"/> property.
        /// </summary>
        public const string InteractionModeName = "InteractionMode";

        /// <summary>
        /// The name of the <see cref="TextAlignment"/> property.
        /// </summary>
        public const string TextAlignmentName = "TextAlignment";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeStampTextBoxModel"/> class. Prevent direct instantiation of this class. Users <see cref="Create"/> instead.
        /// </summary>
        protected TimeStampTextBoxModel()
        {
            // These minimums are assigned at construction and match the values DefaultValue
            // reports for MinWidth and MinHeight.
            MinHeight = 24;
            MinWidth = 40;
        }

        /// <summary>
        /// Gets the <see cref="XName"/> of the XML element that represents this instance.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(TimeStampTextBoxName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// This method is the factory method use to create instances of this object when deserializing
        /// clone or copy / paste operations.
        /// </summary>
        /// <param name="info">The ElementCreateInfo that describes how to create this item.</param>
        /// <returns>A new instance of TimeStampTextBoxModel</returns>
        [XmlParserFactoryMethod("TimeStampTextBox", FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static TimeStampTextBoxModel Create(IElementCreateInfo info)
        {
            TimeStampTextBoxModel clock = new TimeStampTextBoxModel();
            clock.Init(info);
            return clock;
        }
        #endregion

        /// <summary>
        /// Gets a string representing the specific type designation of this model. Generally this will
        /// be the name of the ControlView class used to display the model.
        /// </summary>
        public override string SpecificKind
        {
            // The directionality is appended to the kind, so a read-only box and a writable box
            // report different kinds. For example, the result is the base kind followed by
            // "ReadOnly" once InteractionMode is None.
            get { return base.SpecificKind + Directionality; }
        }

        /// <summary>
        /// Determines whether or not to transfer a given property expression from one control to another control.
        /// </summary>
        /// <param name="symbol">The property symbol being transfered.</param>
        /// <param name="valueToTransfer">The property expression being transfered.</param>
        /// <param name="fromControl">The control that the property expression currently belongs to.</param>
        /// <returns>True if we need to transfer the property.</returns>
        public override bool ShouldTransferProperty(PropertySymbol symbol, PropertyExpression valueToTransfer, UIModel fromControl)
        {
            // Minimum, Maximum and Interval transfer only when they are not immediate values, or
            // when they are immediate PrecisionDateTime values. Numeric limits coming from a
            // non-timestamp control are dropped instead of being carried over into a timestamp
            // control.
            if (symbol == MinimumSymbol || symbol == MaximumSymbol || symbol == IntervalSymbol)
            {
                // A null expression is never transferred.
                return valueToTransfer != null && (!valueToTransfer.HasImmediateValue || valueToTransfer.ImmediateValue is PrecisionDateTime);
            }

            return base.ShouldTransferProperty(symbol, valueToTransfer, fromControl);
        }

        /// <summary>
        /// Gets the collection of objects describing the parts of this control.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // A new array is built on every read. The placeholder part is hidden and snaps to
                // the content.
                return new PartInformation[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName), 
                    new PartInformation(NumericRenderProperties.IncrementBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_IncrementBackgroundImageName),
                    new PartInformation(NumericRenderProperties.DecrementBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_DecrementBackgroundImageName),
                    new PartInformation(NumericRenderProperties.CalendarBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_CalendarBackgroundImageName),                     
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.Hide | PartBehaviors.SnapToContent)                    
                };
            }
        }

        /// <summary>
        /// Gets the property symbol for the <see cref="ValueFormatter"/> property.
        /// </summary>
        public static readonly PropertySymbol ValueFormatterSymbol = ExposePropertySymbol<TimeStampTextBoxModel>(
                   ValueFormatterName,
                   SMTimeValueFormatter.Default,
                   new TimeValueFormatterPropertySerializer(),
                   PropertySymbolAttributes.UseLiteralComparison);

        /// <summary>
        /// Gets the property symbol for the <see cref="InteractionMode"/> property.
        /// </summary>
        public static readonly PropertySymbol InteractionModeSymbol = ExposePropertySymbol<TimeStampTextBoxModel>(
            InteractionModeName,
            AllInteractionModes);

        /// <summary>
        /// Gets the property symbol for the <see cref="TextAlignment"/> property.
        /// </summary>
        public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<TimeStampTextBoxModel>(
            TextAlignmentName,
            SMTextAlignment.Right);

        /// <summary>
        /// Gets a <see cref="SMTimeValueFormatter"/> that is used to format the text in the control.
        /// </summary>
        public SMTimeValueFormatter ValueFormatter
        {
            get
            {
                return ImmediateValueOrDefault<SMTimeValueFormatter>(ValueFormatterSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ValueFormatterSymbol, value);
            }
        }


        /// <summary>
        /// Gets or sets a value indicating the available user interactions for this timestamp text box.
        /// </summary>
        /// <example>
        /// <code>
        /// TimeStampTextBoxModel timestampTextBox;
        /// timestampTextBox.InteractionMode = TimeStampTextBoxInteractionModes.Increment;
        /// timestampTextBox.InteractionMode = TimeStampTextBoxInteractionModes.Increment | TimeStampTextBoxInteractionModes.Keyboard;
        /// bool keyboardInteractionAllowed = timestampTextBox.InteractionMode.HasFlag(TimeStampTextBoxInteractionModes.Keyboard);
        /// </code>
        /// </example>
        public TimeStampTextBoxInteractionModes InteractionMode
        {
            get 
            {
                return ImmediateValueOrDefault<TimeStampTextBoxInteractionModes>(InteractionModeSymbol);
            }
            set 
            {
                // Directionality is derived from InteractionMode, so it has to be captured before
                // the write to find out whether it flipped.
                Directionality origDirectionality = Directionality;
                SetOrReplaceImmediateValue(InteractionModeSymbol, value);

                // Directionality changes only when the mode moves between None and any other
                // value. Only that transition raises the Directionality change notification.
                if (origDirectionality != Directionality)
                {
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the TextAlignment for this timestamp text box.
        /// </summary>
        /// <example>
        /// <code>
        /// TimeStampTextBoxModel timestampTextBox;
        /// timestampTextBox.TextAlignment = SMTextAlignment.Right;
        /// </code>
        /// </example>
        public SMTextAlignment TextAlignment
        {
            get
            {
                return ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(TextAlignmentSymbol, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this control supports text alignment.
        /// </summary>
        public bool SupportsTextAlignment
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the default value for the property identified by the given <see cref="PropertySymbol"/>.
        /// </summary>
        /// <param name="identifier">The property symbol for the indexer property.</param>
        /// <returns>An object representing the default value for the provided identifier.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                // The value type is fixed to Timestamp. RepresentationType ignores writes, and the
                // moderator accepts only timestamp types for Value.
                case ValueTypeName:  return PFTypes.Timestamp;
                // This default is LabVIEW time zero, expressed in UTC.
                case ValueName: return PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc);
                case InteractionModeName: return AllInteractionModes;
                case MinWidthName: return 40.0F;
                case MinHeightName: return 24.0F;
            }

            return base.DefaultValue(identifier);
        }

        /// <summary>
        /// Gets the numeric control default for the <see cref="SourceModel.NumericControlModel.Maximum"/> property. Derived class can optionally implement this.
        /// </summary>
        /// <param name="valueType">The type of the <see cref="SourceModel.NumericControlModel.Value"/> property.</param>
        /// <returns>The default <see cref="SourceModel.NumericControlModel.Maximum"/> value.</returns>
        protected override object GetDefaultMaximum(ValriTor valueType)
        {
            // The default maximum uses an hour of 11 on a 24-hour DateTime, so it falls at
            // 11:59:59.999 in the morning of the last day of year 9999. The DateTime kind is left
            // unspecified.
            return new PrecisionDateTime(new DateTime(9999, 12, 31, 11, 59, 59, 999));
        }

        /// <summary>
        /// Gets the numeric control default for the <see cref="SourceModel.NumericControlModel.Minimum"/> property. Derived class can optionally implement this.
        /// </summary>
        /// <param name="valueType">The type of the <see cref="SourceModel.NumericControlModel.Value"/> property.</param>
        /// <returns>The default <see cref="SourceModel.NumericControlModel.Minimum"/> value.</returns>
        protected override object GetDefaultMinimum(ValriTor valueType)
        {
            // The default minimum is the start of 1900, with the DateTime kind left unspecified.
            return new PrecisionDateTime(new DateTime(1900, 1, 1, 0, 0, 0, 0));
        }

        /// <summary>
        /// Gets the numeric control default for the <see cref="SourceModel.NumericControlModel.Interval"/> property. Derived class can optionally implement this.
        /// </summary>
        /// <param name="valueType">The type of the <see cref="SourceModel.NumericControlModel.Value"/> property.</param>
        /// <returns>The default <see cref="SourceModel.NumericControlModel.Interval"/> value.</returns>
        protected override object GetDefaultInterval(ValriTor valueType)
        {
            // The default step for increment and decrement is one second.
            return PrecisionTimeSpan.FromSeconds(1);
        }

        /// <summary>
        /// Gets the type of the property identified by the given PropertySymbol.
        /// </summary>
        /// <param name="identifier">The PropertySymbol to get the type for.</param>
        /// <returns>
        /// <para>The type of output returned is the type defined in the model assembly for the property. The type is determined as follows:</para><para>
        /// 1) The static property dictionary is consulted to determine if a type has been defined on <see cref="NationalInstruments.PanelCommon.SourceModel.ProxyPropertyTypeManager"/> for the given <see cref="PropertySymbol"/>.  If so that type is returned.</para>
        /// <para>
        /// 2) If no registered type exists in the dictionary, then the final result is the type of the <see cref="PropertySymbol.DefaultValueCallback"/> applied to the receiver.
        /// </para><para>If the default does not resolve to a value, null is returned.</para>
        /// </returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                // Interval is a time span rather than a timestamp, unlike Minimum and Maximum.
                case IntervalName: return typeof(PrecisionTimeSpan);
                case ValueFormatterName: return typeof(SMTimeValueFormatter);
                case InteractionModeName: return typeof(TimeStampTextBoxInteractionModes);
                case TextAlignmentName: return typeof(SMTextAlignment);
            }

            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// Gets or sets the native type of this numeric control.
        /// </summary>
        public override ValriTor RepresentationType
        {
            get
            {
                return base.RepresentationType;
            }
            // The representation is locked to the base value, and assignments are silently
            // discarded.
            set
            {
                // Empty set - value is ignored
            }
        }

        /// <summary>
        /// Gets the helper that generates the XAML for this model.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return new TimeStampTextBoxXamlHelper(this);
            }
        }

        /// <summary>
        /// Gets the Directionality from <see cref="InteractionMode"/>.
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                 // Any nonzero flag combination, even Keyboard alone, counts as Writable.
                 if (InteractionMode != TimeStampTextBoxInteractionModes.ReadOnly)
                 {
                     return Directionality.Writable;
                 }
                 return Directionality.ReadOnly;
            }
            set
            {
                switch (value)
                {
                    case Directionality.Writable:
                        // Setting Writable always restores every mode, so a partial flag set
                        // chosen earlier is not preserved.
                        InteractionMode = AllInteractionModes;
                        break;
                    case Directionality.ReadOnly:
                        InteractionMode = TimeStampTextBoxInteractionModes.ReadOnly;
                        break;
                    default:
                        // Only Writable and ReadOnly are accepted. Any other Directionality value
                        // throws.
                        throw new NotSupportedException();
                }
            }
        }

        #region Property Type Moderator

        /// <summary>
        /// Factory for creating moderators for this model.
        /// </summary>
        /// <returns>The moderator.</returns>
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            return new TimeStampTextBoxControlPropertyTypeModerator(this);
        }

        /// <summary>
        /// Gets the value property together with its value type property and the properties that depend on that type.
        /// </summary>
        public override IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty
        {
            get
            {
                // Only Maximum and Minimum follow a change of the value type. Interval is left as
                // it is, because it stays a time span.
                return new Collection<ValueTypePropertyInformation>
                {
                    new ValueTypePropertyInformation(ValueTypeSymbol, ValueType, new Collection<PropertySymbol> { MaximumSymbol, MinimumSymbol })
                };
            }
        }

        /// <summary>
        /// Implementation of the control property type moderator.
        /// </summary>
        private class TimeStampTextBoxControlPropertyTypeModerator : NumericControlPropertyTypeModerator
        {
            public TimeStampTextBoxControlPropertyTypeModerator(TimeStampTextBoxModel model)
                : base(model)
            { }

            protected override PropertyBindingBehavior GetPreferredBehaviorCore(string propertyName)
            {
                if (propertyName == ValueName)
                {
                    return new PropertyBindingBehavior(PFTypes.Timestamp, false);
                }

                // Every other property falls back to the base GetPreferredBehaviorCore.
                return base.GetPreferredBehaviorCore(propertyName);
            }

            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName,
                                                                                        PropertyBindingBehavior newBehavior)
            {
                // Value is compatible only with timestamp types. Every other property is always
                // reported as data-type incompatible, including properties the base moderator
                // would accept.
                if (propertyName == ValueName && newBehavior.DataType.IsTimestamp())
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
                }

                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.DataTypeIncompatible);
            }
        }
        #endregion
        /// <summary>
        /// Represents the target xaml construction information for this object
        /// </summary>
        public class TimeStampTextBoxXamlHelper : NumericControlXamlHelper
        {
            /// <summary>
            /// Constructs an instance of the object
            /// </summary>
            /// <param name="model">the model the helper is associated to</param>
            public TimeStampTextBoxXamlHelper(TimeStampTextBoxModel model)
            {
            }

            /// <summary>
            /// Gets the xaml attribute name to express a model property
            /// </summary>
            /// <param name="model">The parent model</param>
            /// <param name="propertyName">The invariant property symbol that represents the property</param>
            /// <returns>Returns the properly scoped attribute name</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case ValueFormatterName:
                    case InteractionModeName:
                    case TextAlignmentName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <summary>
            /// Gets the control that should be constructed to represent this model
            /// </summary>
            public override Type ControlType
            {
                get
                {
                    return typeof(TimeStampTextBoxPrecisionDateTime);
                }
            }

            /// <summary>
            /// Generate miscellaneous XAML for this model (that doesn't fall into the normal XML category).
            /// </summary>
            /// <param name="model">The model being built.</param>
            /// <param name="uiElement">Starting XAML to append additional objects to.</param>
            /// <param name="context">Generation context, for use with helper methods.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                // Set the DisplayKind to Local.
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("DisplayKind", uiElement.ParsedType.Namespace), DateTimeKind.Local);

                NameWithNamespace valueFormatterName = new NameWithNamespace(ValueFormatterName, uiElement.ParsedType.Namespace);
                var controlValueFormatterWrapper = XamlGenerationHelper.CreateTypelessElementForType(typeof(LVAssignedTimeValueFormatterWrapper));
                var valueFormatterExpression = model.GetPropertyExpression(ValueFormatterSymbol);

                // When there is no explicit expression, the formatter falls back to the model's
                // current immediate value or its default. The cast below therefore always receives
                // a formatter.
                if (valueFormatterExpression == null)
                {
                    valueFormatterExpression = new ValueExpression(((TimeStampTextBoxModel)model).ValueFormatter);
                }

                var valueFormatter = XamlGenerationHelper.CreateTypelessElementForType(typeof(TimeValueFormatter));
                // Only Format, FractionalSeconds and ExpandStandardFormats are carried into the
                // generated formatter.
                var formatter = (SMTimeValueFormatter)valueFormatterExpression.CurrentValue;
                valueFormatter.AttributePropertyValues.Add(new NameWithNamespace("Format", String.Empty), formatter.Format);
                valueFormatter.AttributePropertyValues.Add(new NameWithNamespace("FractionalSeconds", String.Empty), formatter.FractionalSeconds);
                valueFormatter.AttributePropertyValues.Add(new NameWithNamespace("ExpandStandardFormats", String.Empty), formatter.ExpandStandardFormats);
                controlValueFormatterWrapper.ElementPropertyValues.Add(new NameWithNamespace(ValueFormatterName, valueFormatterName.Namespace), valueFormatter);
                // The indexer overwrites any ValueFormatter element already added by the base
                // generation.
                uiElement.ElementPropertyValues[valueFormatterName] = controlValueFormatterWrapper;
                // Proxy type descriptors for Value are always generated as Timestamp.
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(uiElement, context, NationalInstruments.DataTypes.PFTypes.Timestamp);

                // Only generate the attached context menu behavior if the LV-64181 feature is enabled.
                if (MocCommonFeatureToggles.AreTimeStampImprovementsEnabled)
                {
                    // This attached behavior is used to specify types etc. in the timestamp textbox context.
                    // The Color Impact Analyzer fails if faked types are not used consistently in one context on the design surface. 
                    // Since the context menu is not used in the Color Impact Analyzer, the attached property is defaulted to false in that case.
                    var contextMenuAttachedPropertyName = new NameWithNamespace(TimeStampContextMenuManager.AttachContextMenuPropertyName, ReflectionHelpers.GetXmlnsFromType(typeof(TimeStampContextMenuManager)));
                    // The attribute is added only when the toggle is on. When it is off, the
                    // attached property keeps its own default.
                    uiElement.AttributePropertyValues.Add(contextMenuAttachedPropertyName, true);
                }
            }

            /// <summary>
            /// Generates xaml for a property of this model.
            /// </summary>
            /// <param name="model">The model being visited.</param>
            /// <param name="propertySymbol">The symbol of the property being visited.</param>
            /// <param name="propertyValue">The property expression for the property.</param>
            /// <param name="uiElement">A reference to the current XAML control being built.</param>
            /// <param name="context">XAML generation context.</param>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // ValueFormatter is skipped here because GenerateAdditionalData emits it as an
                // element. Emitting it again as an attribute would duplicate it.
                if (propertySymbol.Name == ValueFormatterName)
                {
                    // The LabviewDesign schema has already attached the ValueFormatter property
                    // to the UIElement.
                    return;
                }

                // This applies only to preview XAML when the box is read-only. The saved mode
                // stays None, and only the generated XAML gets Keyboard.
                if (propertySymbol.Name == InteractionModeName && context.Hints == XamlGeneratingHints.IsForPreview && (TimeStampTextBoxInteractionModes)propertyValue.CurrentValue == TimeStampTextBoxInteractionModes.ReadOnly)
                {
                    // To allow the user to interact with a readonly Timestamp that is on a strictly locked FP,
                    // we temporarily enable keyboard editing while tagging the UIElement with an Attached Property
                    // that indicates whether or not the UIElement should render a selection indicator (which it will
                    // only if it is readonly).
                    uiElement.AttributePropertyValues.Add(
                        this.DefaultAttributeName(propertySymbol),
                                                  TimeStampTextBoxInteractionModes.Keyboard);
                    uiElement.AttributePropertyValues.Add(
                        new NameWithNamespace("ViewAppearance.RenderIndicator", ReflectionHelpers.GetXmlnsFromType(typeof(ViewAppearance))), true);
                    return;
                }

                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
            }
        }
    }

    [ExportModelPropertyInfo(typeof(TimeStampTextBoxModel))]
    public class TimeStampTextBoxPropertyInfo : NumericControlModelPropertyInfo
    {
        /// <summary>
        /// InteractionMode cannot be bound on the diagram. It is added on top of the base list of
        /// non-bindable properties.
        /// </summary>
        private static PropertySymbol[] _nonBindableProperties = new PropertySymbol[] 
        {
            TimeStampTextBoxModel.InteractionModeSymbol
        };

        public override IEnumerable<PropertySymbol> NonBindableProperties
        {
            get
            {
                return base.NonBindableProperties.Concat(_nonBindableProperties);
            }
        }
    }
}
