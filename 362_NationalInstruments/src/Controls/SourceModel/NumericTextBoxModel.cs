using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

using NationalInstruments.Core;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.Common;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Represents NumericTextBox in both the design and runtime environments.
    /// </summary>
    public class NumericTextBoxModel : NumericControlModel, INumericTextModel, INumericModel, IDirectionalControl, IDescribePropertyType, ITextAlignmentModel
    {
        private const NumericTextBoxInteractionModes AllInteractionModes =
            NumericTextBoxInteractionModes.MouseWheel | NumericTextBoxInteractionModes.Increment |
            NumericTextBoxInteractionModes.ContextMenu | NumericTextBoxInteractionModes.EditText;

        private const string NumericTextName = "NumericText";

        /// <summary>
        /// The name of the <see cref="IsReadOnly"/> property.
        /// </summary>
        public const string IsReadOnlyName = nameof(IsReadOnly);
        /// <summary>
        /// The name of the <see cref="InteractionMode"/> property.
        /// </summary>
        public const string InteractionModeName = nameof(InteractionMode);
        /// <summary>
        /// The name of the <see cref="RadixVisibility"/> property.
        /// </summary>
        public const string RadixVisibilityName = nameof(RadixVisibility);
        /// <summary>
        /// The name of the <see cref="ButtonsLocation"/> property.
        /// </summary>
        public const string ButtonsLocationName = nameof(ButtonsLocation);
        /// <summary>
        /// The name of the <see cref="ButtonsVisibility"/> property.
        /// </summary>
        public const string ButtonsVisibilityName = nameof(ButtonsVisibility);
        /// <summary>
        /// The name of the <see cref="ValueFormatter"/> property.
        /// </summary>
        public const string ValueFormatterName = nameof(ValueFormatter);
        /// <summary>
        /// The name of the FixedPointFormatter property.
        /// </summary>
        public const string FixedPointFormatterName = "FixedPointFormatter";
        /// <summary>
        /// The name of the <see cref="UnitAnnotation"/> property.
        /// </summary>
        public const string UnitAnnotationName = nameof(UnitAnnotation);
        /// <summary>
        /// The default value formatter.
        /// </summary>
        public const string DefaultValueFormatter = "LV:G6";
        /// <summary>
        /// The name of the <see cref="TextAlignment"/> property.
        /// </summary>
        public const string TextAlignmentName = nameof(TextAlignment);

        /// <summary>
        /// Holds the symbol used to reference the property that determines where the increment / decrement buttons with be located
        /// </summary>
        public static readonly PropertySymbol ButtonsLocationSymbol = ExposePropertySymbol<NumericTextBoxModel>(ButtonsLocationName, HorizontalLocation.Right);

        /// <summary>
        /// Holds the symbol used to reference the property that determines the value format
        /// </summary>
        public static readonly PropertySymbol ValueFormatterSymbol = ExposePropertySymbol<NumericTextBoxModel>(ValueFormatterName, string.Empty);

        /// <summary>
        /// Holds the symbol used to reference the property that determines the value format
        /// </summary>
        public static readonly PropertySymbol FixedPointFormatterSymbol = ExposePropertySymbol<NumericTextBoxModel>(FixedPointFormatterName, string.Empty);

        /// <summary>
        /// Holds the symbol used to reference the property that determines whether or not the control is in read only mode
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol = ExposePropertySymbol<NumericTextBoxModel>(IsReadOnlyName, false);

        //This is marked obsolete so we don't mistakenly reference it directly in new code, it should only be used for legacy support.  
        /// <summary>
        /// Holds the symbol used to reference the property that determines if the control is in editing and incrementing mode
        /// </summary>
        [Obsolete("Use IsReadOnly and ButtonsVisibility instead", false)]
        public static readonly PropertySymbol InteractionModeSymbol = ExposePropertySymbol<NumericTextBoxModel>(InteractionModeName, AllInteractionModes);

        /// <summary>
        /// Holds the symbol used to reference the property that determines the value alignment within the control
        /// </summary>
        public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<NumericTextBoxModel>(TextAlignmentName, SMTextAlignment.Right);

        /// <summary>
        /// Holds the symbol used to reference the property that controls whether the increment/decrement buttons are visible
        /// </summary>
        public static readonly PropertySymbol ButtonsVisibilitySymbol = ExposePropertySymbol<NumericTextBoxModel>(ButtonsVisibilityName, SMVisibility.Visible);

        /// <summary>
        /// Holds the symbol used to reference the property that determines if the radix indicator is visible
        /// </summary>
        public static readonly PropertySymbol RadixVisibilitySymbol = ExposePropertySymbol<NumericTextBoxModel>(RadixVisibilityName, SMVisibility.Collapsed);

        /// <summary>
        /// Holds the symbol used to reference the property that controls whether the unit annotation is displayed
        /// </summary>
        public static readonly PropertySymbol UnitAnnotationSymbol = ExposePropertySymbol<NumericTextBoxModel>(UnitAnnotationName, string.Empty);

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericTextBoxModel"/> class
        /// </summary>
        protected NumericTextBoxModel()
        {
            MinHeight = 24;
        }

        /// <summary>
        /// Gets the XML element name to use when serializing this element
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(NumericTextName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// The specific kind of this control used to identify it for compatibility purposes
        /// </summary>
        public override string SpecificKind
        {
            get { return base.SpecificKind + Directionality; }
        }

        /// <summary>
        /// XML parser factory method
        /// </summary>
        /// <param name="info">IElementCreateInfo containing the creation information</param>
        /// <returns>A new NumericTextBoxModel based on the information in the creation info object</returns>
        [XmlParserFactoryMethod(NumericTextName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static NumericTextBoxModel Create(IElementCreateInfo info)
        {
            NumericTextBoxModel model = new NumericTextBoxModel();
            model.Init(info);
            return model;
        }

        /// <summary>
        /// Gets the fully qualified type of this model with respect to its children models
        /// </summary>
        public ValriTor ModelType
        {
            get { return ValueType; }
        }

        /// <summary>
        /// Gets/sets the current visibility of the <see cref="RadixIndicator"/>
        /// </summary>
        public SMVisibility RadixVisibility
        {
            get
            {
                return ImmediateValueOrDefault<SMVisibility>(RadixVisibilitySymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(RadixVisibilitySymbol, value);
            }
        }

        /// <summary>
        /// The value of the unit annotation.
        /// </summary>
        public string UnitAnnotation
        {
            get { return ImmediateValueOrDefault<string>(UnitAnnotationSymbol); }
            set { SetOrReplaceImmediateValue(UnitAnnotationSymbol, value); }
        }

        /// <summary>
        /// Gets/sets the different ways of editing the value
        /// </summary>
        [System.Obsolete("Use IsReadOnly and ButtonsVisibility instead", false)]
        public NumericTextBoxInteractionModes InteractionMode
        {
            get { return ImmediateValueOrDefault<NumericTextBoxInteractionModes>(InteractionModeSymbol); }
            set
            {
                SetOrReplaceImmediateValue(InteractionModeSymbol, value);
                InteractionModeDeterminesIsReadOnlyAndButtonsVisibility(value);
            }
        }

        private void InteractionModeDeterminesIsReadOnlyAndButtonsVisibility(NumericTextBoxInteractionModes value)
        {
            // A value equal to ReadOnly alone forces IsReadOnly on and leaves ButtonsVisibility
            // untouched; any other value clears IsReadOnly and derives button visibility from the
            // Increment flag.
            if (value is NumericTextBoxInteractionModes.ReadOnly)
            {
                if (!IsReadOnly)
                {
                    // IsReadOnly's setter recalculates InteractionMode and calls back into the
                    // InteractionMode setter; the inequality checks here and there stop the two
                    // from recursing without end.
                    IsReadOnly = true;
                }
                return;//exit method
            }

            if (IsReadOnly)
            {
                IsReadOnly = false;
            }
            // Reads the stored InteractionMode rather than the parameter; both agree because the
            // setter stores the value before calling this method.
            SMVisibility buttonsVisiblity = InteractionMode.HasFlag(NumericTextBoxInteractionModes.Increment) ? SMVisibility.Visible : SMVisibility.Collapsed;
            if (ButtonsVisibility != buttonsVisiblity)
            {
                ButtonsVisibility = buttonsVisiblity;
            }
        }

        /// <inheritdoc />
        public bool IsReadOnly
        {
            get { return ImmediateValueOrDefault<bool>(IsReadOnlySymbol); }
            set
            {
                // Directionality is derived from InteractionMode, so it has to be captured before
                // the store and the recalculation below, or the change notification would never
                // fire.
                var oldDirectionality = Directionality;
                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);

                // Keeps the obsolete InteractionMode in step with IsReadOnly and
                // ButtonsVisibility; it is assigned only when it differs, so the mutual setters
                // settle after one round.
                var newInteractionMode = this.CalculateInteractionMode();
                if (InteractionMode != newInteractionMode)
                {
                    InteractionMode = newInteractionMode;
                }

                if (oldDirectionality != Directionality)
                {
                    // Directionality and the theme dictionary have no symbols of their own, so
                    // their change notices are raised by hand when a read-only toggle flips
                    // between input and indicator.
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                    TransactionRecruiter.EnlistPropertyChanged(this, "ThemeDictionary");
                }
            }
        }

        /// <summary>
        /// Gets/sets the location of the increment/decrement buttons when visible
        /// </summary>
        public HorizontalLocation ButtonsLocation
        {
            get { return ImmediateValueOrDefault<HorizontalLocation>(ButtonsLocationSymbol); }
            set { SetOrReplaceImmediateValue(ButtonsLocationSymbol, value); }
        }

        /// <summary>
        /// Gets/sets the formatting string used when the control is in standard formatting mode.  This is the format string to be used when the
        /// <see cref="RadixVisibility"/> property is set to <see cref="SMVisibility.Visible"/>.
        /// </summary>
        public string ValueFormatter
        {
            get { return ImmediateValueOrDefault<string>(ValueFormatterSymbol); }
            set { SetOrReplaceImmediateValue(ValueFormatterSymbol, value); }
        }

        /// <inheritdoc />
        /// <remarks>
        /// NumericTextBox can show its radix in all data types.
        /// </remarks>
        public bool CanShowRadix { get { return true; } }
        /// <inheritdoc />
        /// <remarks>
        /// NumericTextBox can show its unit annotation in all data types.
        /// Unit annotations are always displaying numbers. Not just metric suffixes, incremental value
        /// or any other special value you can think of.
        /// </remarks>
        public bool CanShowUnitAnnotation { get { return true; } }

        /// <inheritdoc />
        /// <remarks>
        /// The model of <see cref="ValueFormatter"/>; a format string that does not parse gives the default formatter for
        /// the control's type and radix.
        /// </remarks>
        public NumericValueFormatterModel NumericValueFormatter =>
            NumericValueFormatterParser.TryParse(ValueFormatter, out var valueFormatterModel) ? valueFormatterModel : this.GetDefaultValueFormatter();

        /// <inheritdoc />
        protected override string ControlDesignSpecialization
        {
            get
            {
                // Only an indicator gets its own design specialization; every other directionality
                // shares the unspecialized design, shown as an empty string.
                switch (Directionality)
                {
                    case Directionality.Indicator:
                        return "Indicator";
                    case Directionality.Input:
                    case Directionality.Both:
                    default:
                        return string.Empty;
                }
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                return new PartInformation[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty,
                    LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(NumericRenderProperties.IncrementBackgroundImageProperty,
                    LocalizedStrings.NumericRenderProperties_IncrementBackgroundImageName),
                    new PartInformation(NumericRenderProperties.DecrementBackgroundImageProperty,
                    LocalizedStrings.NumericRenderProperties_DecrementBackgroundImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty,
                    LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.CanEditImmediate | PartBehaviors.CanBind)
                };
            }
        }

        /// <summary>
        /// Creates the fixed point format string for the fractional part of a numeric that is fixed point.  This
        /// takes the radix, assigned format string and selected fixed point type into account.
        /// </summary>
        /// <param name="type">The fixed point type to format.</param>
        /// <returns>A fixed point format string.</returns>
        public string CreateFixedPointRadixValueFormatter(ValriTor type)
        {
            // decimal is the base10 radix
            var newRadixBase = Radix == INumericModelExtensions.DefaultRadixBase ? RadixBase.Decimal : Radix;
            var radixValueFormatter = new RadixValueFormatter(newRadixBase)
            {
                Signed = newRadixBase == RadixBase.Decimal && type.IsAnySignedFixedPoint()
            };

            // An empty or unusable fractional format falls back to the default LV suffix, so the
            // fixed-point format string always has a fractional part.
            string formatString = GetValueFormatString(ValueFormatter);
            if (string.IsNullOrEmpty(formatString))
            {
                //default when number fractional part is bogus or empty
                formatString = ValueFormatterConverter.DefaultLVFormatterSuffix;
            }

            return LVFixedPointFormatter.GetFixedPointFormatString(type, formatString, radixValueFormatter.ToString());
        }

        /// <inheritdoc />
        /// <remarks>Update fixed point's entangled properties</remarks>
        protected override void UpdateEntangledProperties(ValriTor oldValriTor,
            ValriTor newValriTor, bool updateCurrentValue)
        {
            base.UpdateEntangledProperties(oldValriTor, newValriTor, updateCurrentValue);

            // Complex fixed point cannot show a radix, so the radix is reset and hidden whatever
            // the previous type was.
            if (newValriTor.IsAnyComplexFixedPoint())
            {
                // Update the Radix Visibility.
                RadixVisibility = SMVisibility.Collapsed;

                Radix = INumericModelExtensions.DefaultRadixBase;
            }
            else if (oldValriTor.IsAnyFixedPoint() || oldValriTor.IsAnyComplexFixedPoint())
            {
                Radix = INumericModelExtensions.DefaultRadixBase;

                // Restore fixed point numerics to our default numeric visibility.
                RadixVisibility = SMVisibility.Collapsed;
            }
            // Hide the RadixIndicator when switching from an integer or fixed point type to a floating point type.
            else if (oldValriTor.IsIntegerOrFixedPoint() && newValriTor.IsFloatingPoint())
            {
                // Update the Radix Visibility.
                RadixVisibility = SMVisibility.Collapsed;
                Radix = INumericModelExtensions.DefaultRadixBase;
            }

            // This runs after the radix is reset above, because the fixed-point formatter it
            // builds reads Radix.
            UpdateEntangledValueFormatter(oldValriTor, newValriTor);
        }

        private void UpdateEntangledValueFormatter(ValriTor oldValriTor, ValriTor newValriTor)
        {
            // Branch order matters: fixed point is checked first so its formatter is always
            // rebuilt, and the old-fixed-point branch removes the fixed-point wrapping while
            // keeping the user's format string.
            if (newValriTor.IsAnyFixedPoint() || newValriTor.IsAnyComplexFixedPoint())
            {
                ValueFormatter = CreateFixedPointRadixValueFormatter(newValriTor);
            }
            else if (!oldValriTor.IsInteger() && newValriTor.IsInteger())
            {
                // A type that becomes an integer gets the integer default format, so a fractional
                // float format is not applied to integers.
                ValueFormatter = ValueFormatterConverter.LVFormatterPrefix + ValueFormatterConverter.DefaultIntLVFormatterSuffix;
            }
            else if (oldValriTor.IsAnyFixedPoint() || oldValriTor.IsAnyComplexFixedPoint())
            {
                ValueFormatter = ValueFormatterConverter.LVFormatterPrefix + GetValueFormatString(ValueFormatter);
            }
            else
            {
                ValueFormatter = GetNewEntangledValueFormatter(oldValriTor, newValriTor, ValueFormatter, DefaultValueFormatter);
            }
        }

        /// <inheritdoc />
        public SMTextAlignment TextAlignment
        {
            get { return ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol); }
            set { SetOrReplaceImmediateValue(TextAlignmentSymbol, value); }
        }

        /// <inheritdoc />
        public bool SupportsTextAlignment { get { return true; } }

        /// <inheritdoc />
        public SMVisibility ButtonsVisibility
        {
            get { return ImmediateValueOrDefault<SMVisibility>(ButtonsVisibilitySymbol); }
            set
            {
                SetOrReplaceImmediateValue(ButtonsVisibilitySymbol, value);

                var newInteractionMode = this.CalculateInteractionMode();
                if (InteractionMode != newInteractionMode)
                {
                    InteractionMode = newInteractionMode;
                }
            }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case RadixVisibilityName:
                    return SMVisibility.Collapsed;
                case UnitAnnotationName:
                    return string.Empty;
                case InteractionModeName:
                    return AllInteractionModes;
                case IsReadOnlyName:
                    return false;
                case ButtonsLocationName:
                    return HorizontalLocation.Right;
                case ValueFormatterName:
                    {
                        // Mirrors CreateFixedPointRadixValueFormatter but uses the default suffix,
                        // so the default formatter follows the current ValueType and Radix instead
                        // of being a constant.
                        var newRadixBase = Radix == INumericModelExtensions.DefaultRadixBase ? RadixBase.Decimal : Radix;
                        var radixValueFormatter = new RadixValueFormatter(newRadixBase)
                        {
                            Signed = newRadixBase == RadixBase.Decimal && ValueType.IsAnySignedFixedPoint()
                        };

                        if (ValueType.IsAnyFixedPoint() ||
                            ValueType.IsAnyComplexFixedPoint())
                        {
                            return LVFixedPointFormatter.GetFixedPointFormatString(
                                ValueType, ValueFormatterConverter.DefaultLVFormatterSuffix, radixValueFormatter.ToString());
                        }

                        // Outside fixed point, a non-default radix sets the default formatter to
                        // the radix format rather than LV:G6.
                        if (Radix != INumericModelExtensions.DefaultRadixBase)
                        {
                            return radixValueFormatter.ToString();
                        }

                        return DefaultValueFormatter;
                    }
                case "MinHeight":
                    // The serialized default for MinHeight is 22 while the constructor sets 24, so
                    // a new control's 24 is written out as a non-default value.
                    return 22f;
                case TextAlignmentName:
                    return SMTextAlignment.Right;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case RadixVisibilityName:
                    return typeof(SMVisibility);
                case UnitAnnotationName:
                    return typeof(string);
                case InteractionModeName:
                    return typeof(NumericTextBoxInteractionModes);
                case IsReadOnlyName:
                    return typeof(bool);
                case ButtonsLocationName:
                    return typeof(HorizontalLocation);
                case ValueFormatterName:
                    return typeof(string);
                case TextAlignmentName:
                    return typeof(SMTextAlignment);
                case ButtonsVisibilityName:
                    return typeof(SMVisibility);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new NumericTextBoxXamlHelper(this); }
        }

        /// <inheritdoc />
        public override IList<ValriTor> GetValidValueTypes()
        {
            var validTypes = base.GetValidValueTypes();
            validTypes.Add(PFTypes.ComplexDouble);
            validTypes.Add(PFTypes.ComplexSingle);
            return validTypes;
        }

        /// <inheritdoc />
        protected override object GetDefaultMinimum(ValriTor valueType)
        {
            if (valueType.IsInt8())
            {
                return sbyte.MinValue;
            }
            if (valueType.IsInt16())
            {
                return short.MinValue;
            }
            if (valueType.IsInt32())
            {
                return int.MinValue;
            }
            if (valueType.IsInt64())
            {
                return long.MinValue;
            }
            if (valueType.IsUInt8())
            {
                return byte.MinValue;
            }
            if (valueType.IsUInt16())
            {
                return ushort.MinValue;
            }
            if (valueType.IsUInt32())
            {
                return uint.MinValue;
            }
            if (valueType.IsUInt64())
            {
                return ulong.MinValue;
            }
            if (valueType.IsDouble())
            {
                // Floating types default to an unbounded range; complex types apply the same bound
                // to the real and imaginary parts.
                return double.NegativeInfinity;
            }
            if (valueType.IsSingle())
            {
                return float.NegativeInfinity;
            }
            if (valueType.IsComplexDouble())
            {
                return new ComplexDouble(double.NegativeInfinity, double.NegativeInfinity);
            }
            if (valueType.IsComplexSingle())
            {
                return new ComplexSingle(float.NegativeInfinity, float.NegativeInfinity);
            }
            if (valueType.IsSignedFixedPoint() || valueType.IsUnsignedFixedPoint())
            {
                return valueType.RangeMin();
            }
            if (valueType.IsSignedComplexFixedPoint() || valueType.IsUnsignedComplexFixedPoint())
            {
                return ComplexNumber.Create(valueType.RangeMin(), valueType.RangeMin());
            }
            // A type that matches none of the above defaults to the range 0 to 10.
            return 0.0;
        }

        /// <inheritdoc />
        protected override object GetDefaultMaximum(ValriTor valueType)
        {
            if (valueType.IsInt8())
            {
                return sbyte.MaxValue;
            }
            if (valueType.IsInt16())
            {
                return short.MaxValue;
            }
            if (valueType.IsInt32())
            {
                return int.MaxValue;
            }
            if (valueType.IsInt64())
            {
                return long.MaxValue;
            }
            if (valueType.IsUInt8())
            {
                return byte.MaxValue;
            }
            if (valueType.IsUInt16())
            {
                return ushort.MaxValue;
            }
            if (valueType.IsUInt32())
            {
                return uint.MaxValue;
            }
            if (valueType.IsUInt64())
            {
                return ulong.MaxValue;
            }
            if (valueType.IsDouble())
            {
                return double.PositiveInfinity;
            }
            if (valueType.IsSingle())
            {
                return float.PositiveInfinity;
            }
            if (valueType.IsComplexDouble())
            {
                return new ComplexDouble(double.PositiveInfinity, double.PositiveInfinity);
            }
            if (valueType.IsComplexSingle())
            {
                return new ComplexSingle(float.PositiveInfinity, float.PositiveInfinity);
            }
            if (valueType.IsSignedFixedPoint() || valueType.IsUnsignedFixedPoint())
            {
                return valueType.RangeMax();
            }
            if (valueType.IsSignedComplexFixedPoint() || valueType.IsUnsignedComplexFixedPoint())
            {
                return ComplexNumber.Create(valueType.RangeMax(), valueType.RangeMax());
            }
            return 10.0;
        }

        /// <summary>
        /// Gets/sets how a user is allowed to edit the value of the numeric control
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                // Only the exact value ReadOnly means indicator; any combination of flags,
                // including an empty one, counts as input.
                switch (InteractionMode)
                {
                    case NumericTextBoxInteractionModes.ReadOnly:
                        return Directionality.Indicator;
                    default:
                        return Directionality.Input;
                }
            }
            set
            {
                switch (value)
                {
                    case Directionality.Input:
                        IsReadOnly = false;
                        break;

                    case Directionality.Indicator:
                        IsReadOnly = true;
                        break;

                    default:
                        // Only Input and Indicator can be represented by the read-only flag; every
                        // other directionality is refused.
                        throw new NotSupportedException();
                }
            }
        }

        /// <inheritdoc/>
        public override void SetValueType(ValriTor value)
        {
            // Only single and double types get a default format here, and only while no format is
            // set; this override does not call the base method.
            if (value.IsDouble() || value.IsSingle())
            {
                if (ValueFormatter.IsEmpty())
                {
                    ValueFormatter = DefaultValueFormatter;
                }
            }
        }

        /// <summary>
        /// See <see cref="IDescribePropertyType.DependentTypes"/>
        /// </summary>
        public IEnumerable<ValriTor> DependentTypes
        {
            get
            {
                if (!RepresentationType.IsUnset())
                {
                    return RepresentationType.ToEnumerable();
                }

                return Enumerable.Empty<ValriTor>();
            }
        }

        /// <summary>
        /// See <see cref="IDescribePropertyType.GetValriTorOfProperty"/>
        /// </summary>
        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            if (moderatedName == ValueName)
            {
                return RepresentationType;
            }

            return ValriTor.Unset;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            if (info.ForParse)
            {
                // Older files store only InteractionMode, so IsReadOnly and ButtonsVisibility are
                // derived from it once the whole element has been parsed.
                info.FixupRegistrar.RegisterParseCompleteFixup(this, FixupIsReadOnlyAndButtonsVisibility);
            }
        }

        /// <summary>
        /// Supports fixing up numeric text box after parse to derive read only mode and buttons visibility from the interaction mode
        /// </summary>
        /// <param name="element">Element to fix up</param>
        /// <param name="elementServices">Services used by the element</param>
        private static void FixupIsReadOnlyAndButtonsVisibility(Element element, IElementServices elementServices)
        {
            var numericTextElement = element as NumericTextBoxModel;
            if (numericTextElement != null)
            {
                if (numericTextElement.InteractionMode == NumericTextBoxInteractionModes.ReadOnly)
                {
                    numericTextElement.IsReadOnly = true;
                }
                else
                {
                    // Buttons are collapsed only when the Increment flag is missing; visibility is
                    // never set back to visible, so an explicitly stored value is kept.
                    if (!numericTextElement.InteractionMode.HasFlag(NumericTextBoxInteractionModes.Increment))
                    {
                        numericTextElement.ButtonsVisibility = SMVisibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a <see cref="PropertyTypeModerator"/> that will be responsible for implementing the compatibility logic 
        /// of this model
        /// </summary>
        /// <returns>An implementation of the Compatibility manager supporting numeric text box model compatibility rules</returns>
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            return new NumericTextBoxControlPropertyTypeModerator(this);
        }

        /// <summary>
        /// Gets the type of the control used for the given numeric data type
        /// </summary>
        /// <param name="type">The numeric data type</param>
        /// <param name="radixVisible">Whether the radix indicator is visible</param>
        /// <returns>The control type</returns>
        private static Type GetControlType(ValriTor type, bool radixVisible)
        {
            if (type.IsUInt8())
            {
                // Radix variants exist only for integers and real fixed point; floating and
                // complex types ignore radixVisible.
                return radixVisible ? typeof(RadixNumericTextBoxUInt8) : typeof(NumericTextBoxUInt8);
            }
            if (type.IsInt8())
            {
                return radixVisible ? typeof(RadixNumericTextBoxInt8) : typeof(NumericTextBoxInt8);
            }
            if (type.IsInt16())
            {
                return radixVisible ? typeof(RadixNumericTextBoxInt16) : typeof(NumericTextBoxInt16);
            }
            if (type.IsUInt16())
            {
                return radixVisible ? typeof(RadixNumericTextBoxUInt16) : typeof(NumericTextBoxUInt16);
            }
            if (type.IsInt32())
            {
                return radixVisible ? typeof(RadixNumericTextBoxInt32) : typeof(NumericTextBoxInt32);
            }
            if (type.IsUInt32())
            {
                return radixVisible ? typeof(RadixNumericTextBoxUInt32) : typeof(NumericTextBoxUInt32);
            }
            if (type.IsInt64())
            {
                return radixVisible ? typeof(RadixNumericTextBoxInt64) : typeof(NumericTextBoxInt64);
            }
            if (type.IsUInt64())
            {
                return radixVisible ? typeof(RadixNumericTextBoxUInt64) : typeof(NumericTextBoxUInt64);
            }
            if (type.IsSingle())
            {
                return typeof(NumericTextBoxSingle);
            }
            if (type.IsDouble())
            {
                return typeof(NumericTextBoxDouble);
            }
            if (type.IsComplexDouble())
            {
                return typeof(NumericTextBoxComplexDouble);
            }
            if (type.IsComplexSingle())
            {
                return typeof(NumericTextBoxComplexSingle);
            }
            if (type.IsSignedFixedPoint() || type.IsUnsignedFixedPoint())
            {
                return radixVisible ? typeof(RadixNumericTextBoxNumber) : typeof(NumericTextBoxNumber);
            }
            if (type.IsSignedComplexFixedPoint() || type.IsUnsignedComplexFixedPoint())
            {
                return typeof(NumericTextBoxComplexNumber);
            }
            // Non-numeric types are rejected; the moderator below marks them incompatible before
            // this point is reached.
            throw new ArgumentException("Type must be a numeric type.");
        }

        /// <summary>
        /// Xaml generation helper that generates numeric text box by entangling the Value and valueFormatter static resource
        /// </summary>
        protected internal class NumericTextBoxXamlHelper : NumericControlXamlHelper
        {
            private readonly NumericTextBoxModel _model;

            /// <summary>
            /// Initializes a new instance of NumericTextBoxXamlHelper
            /// </summary>
            /// <param name="model">NumericTextBoxModel whose XAML the <see cref="NumericTextBoxXamlHelper"/> will generate</param>
            public NumericTextBoxXamlHelper(NumericTextBoxModel model)
            {
                _model = model;
            }

            /// <summary>
            /// Gets the type of the control in the XAML tree
            /// </summary>
            public override Type ControlType
            {
                get { return GetControlType(_model.RepresentationType, _model.RadixVisibility == SMVisibility.Visible); }
            }

            /// <inheritdoc />
            /// <remarks>For the <see cref="ValueFormatterName"/> the name returned is in the "LV" namespace.</remarks>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                ValriTor representationType = _model.RepresentationType;
                bool isFixedPoint = representationType.IsAnyFixedPoint();
                // Only integers and non-complex fixed point accept a RadixBase attribute.
                bool hasRadix = representationType.IsInteger() ||
                                (isFixedPoint && !representationType.IsComplex());

                switch (propertyName.Name)
                {
                    case ButtonsLocationName:
                    case TextAlignmentName:
                        return DefaultAttributeName(propertyName);
                    case "RadixBase":
                        return _model.RadixVisibility == SMVisibility.Visible && hasRadix
                            ? DefaultAttributeName(propertyName) : null;
                    case ValueFormatterName:
                        // With the radix visible, only fixed point writes a formatter, under the
                        // FixedPointFormatter name; integers get their format from RadixBase
                        // alone.
                        return _model.RadixVisibility == SMVisibility.Visible
                            ? (isFixedPoint ? DefaultAttributeName(FixedPointFormatterSymbol) : null)
                            : DefaultAttributeName(propertyName);
                    // These have no direct XAML attribute; VisitProperty folds them into the
                    // InteractionMode attribute instead.
                    case ButtonsVisibilityName:
                    case IsReadOnlyName:
                        return null;
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                NumericTextBoxModel numericTextBoxModel = model as NumericTextBoxModel;

                // Without a radix, the formatter is written as a child element wrapped in
                // LVAssignedValueFormatterWrapper, using the computed default when no expression
                // is set.
                if (_model.RadixVisibility != SMVisibility.Visible)
                {
                    NameWithNamespace valueFormatterKey = new NameWithNamespace(ValueFormatterName, uiElement.ParsedType.Namespace);

                    TypelessXamlElement element = XamlGenerationHelper.CreateTypelessElementForType(typeof(LVAssignedValueFormatterWrapper));
                    PropertyExpression valueFormatterExpression = model.GetPropertyExpression(ValueFormatterSymbol);

                    if (valueFormatterExpression != null)
                    {
                        base.VisitProperty(model, ValueFormatterSymbol, valueFormatterExpression, element, context);
                    }
                    else
                    {
                        object value = model.DefaultValue(ValueFormatterSymbol);
                        element.AttributePropertyValues.Add(AttributeName(model, ValueFormatterSymbol), value.ToString());
                    }

                    // Always manually associate the value formatter TypelessXamlElement created above to valueFormatterKey.
                    uiElement.ElementPropertyValues[valueFormatterKey] = element;

                    // Set Range, if it is not already specified 
                    if (!uiElement.HasNamedAttribute("Range"))
                    {
                        NameWithNamespace rangeName = new NameWithNamespace("Range", string.Empty);
                        NumericControlModel numericControlModel = model as NumericControlModel;
                        // The range is serialized with the invariant culture, so the generated
                        // XAML does not depend on the machine's locale.
                        string rangeValue = ((IFormattable)Range.Create(numericControlModel.Minimum, numericControlModel.Maximum)).ToString("S", CultureInfo.InvariantCulture);
                        uiElement.AttributePropertyValues.Add(rangeName, rangeValue);
                    }
                }
                else
                {
                    // Disable the radix when generating code behind for Numeric Text Box.
                    if (numericTextBoxModel != null &&
                        context.Hints.HasFlag(XamlGeneratingHints.GenerateCodeBehind) &&
                        context.Hints.HasFlag(XamlGeneratingHints.XamlGenTarget))
                    {
                        uiElement.AttributePropertyValues[(NameWithNamespace)"IsRadixEnabled"] = false;
                    }
                }

                uiElement.AttributePropertyValues.Add(new NameWithNamespace(nameof(ValueControlsAttachedProperties) + "." +
                                                                            "UpdateValueOnValueChanging", ReflectionHelpers.GetXmlnsFromType(typeof(ValueControlsAttachedProperties))), true);


                if (numericTextBoxModel == null)
                {
                    return;
                }

                var valriTor = numericTextBoxModel.GetValriTorOfProperty(string.Empty, ValueName);
                if (valriTor.DoesSingleTypeRequireMarshaling()) //value proxies needed
                {
                    ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(uiElement, context, valriTor);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol,
                PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Without a radix, the formatter was already emitted as a child element in
                // GenerateAdditionalData, so it is skipped here to avoid writing it twice.
                if (_model.RadixVisibility != SMVisibility.Visible && propertySymbol.Name == ValueFormatterName)
                {
                    return;
                }

                if (propertySymbol.Name == UnitAnnotationName && propertyValue.CurrentValue != null)
                {
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace($"{nameof(NumericUnitDescription)}.Annotation",
                            ReflectionHelpers.GetXmlnsFromType(typeof(NumericUnitDescription))), propertyValue);
                }
                else if (propertySymbol.Name == "RadixBase" && (RadixBase)propertyValue.CurrentValue == INumericModelExtensions.DefaultRadixBase)
                {
                    // Suppress RadixBase 
                    NameWithNamespace radixBaseName = AttributeName(model, propertySymbol);
                    if (radixBaseName != null)
                    {
                        uiElement.AttributePropertyValues.Add(radixBaseName, RadixBase.Decimal);
                    }
                }
                else if (propertySymbol.Name == IsReadOnlyName)
                {
                    var numericTextBoxModel = (NumericTextBoxModel)model;
                    // An exact comparison: only code-behind generation with no other hint set
                    // renders a read-only box as a plain indicator.
                    if (context.Hints == XamlGeneratingHints.GenerateCodeBehind && numericTextBoxModel.IsReadOnly)
                    {
                        AddOrChangeInteractionModeInXaml(uiElement, NumericTextBoxInteractionModes.Visible);
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace($"{nameof(ViewAppearance)}.RenderIndicator",
                            ReflectionHelpers.GetXmlnsFromType(typeof(ViewAppearance))), true);
                        return;
                    }

                    var calculatedInteractionMode = numericTextBoxModel.CalculateInteractionMode();
                    AddOrChangeInteractionModeInXaml(uiElement, calculatedInteractionMode);
                }
                else if (propertySymbol.Name == ButtonsVisibilityName)
                {
                    var numericTextBoxModel = (NumericTextBoxModel)model;
                    var calculatedInteractionMode = numericTextBoxModel.CalculateInteractionMode();
                    AddOrChangeInteractionModeInXaml(uiElement, calculatedInteractionMode);
                }
                else
                {
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                }
            }

            private static void AddOrChangeInteractionModeInXaml(TypelessXamlElement xaml, NumericTextBoxInteractionModes interactionMode)
            {
                var nameWithNamespace = new NameWithNamespace(InteractionModeName, string.Empty);
                // IsReadOnly and ButtonsVisibility both write this attribute, so whichever is
                // visited second replaces the first value instead of adding a duplicate key.
                if (xaml.AttributePropertyValues.TryGetValue(nameWithNamespace, out object val))
                {
                    xaml.AttributePropertyValues[nameWithNamespace] = interactionMode;
                }
                else
                {
                    xaml.AttributePropertyValues.Add(nameWithNamespace, interactionMode);
                }
            }
        }

        /// <summary>
        /// Moderates the representation type change from model.
        /// </summary>
        private class NumericTextBoxControlPropertyTypeModerator : NumericControlPropertyTypeModerator
        {
            private readonly bool _isRadixVisible;

            public NumericTextBoxControlPropertyTypeModerator(NumericTextBoxModel model)
                : base(model)
            {
                // The radix visibility is captured once, when the moderator is created, and later
                // changes are not seen by GetControlTypeBasedOnDataType.
                _isRadixVisible = model.RadixVisibility == SMVisibility.Visible;
            }

            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                if (propertyName == NumericTextBoxModel.ValueName)
                {
                    if (newBehavior.DataType.IsEnumeration())
                    {
                        //all enumerations are compatible with the numeric text box, they are converted to a uint32.
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.MarshalingRequired);
                    }
                    else
                    {
                        // Numeric arrays are rejected even though their element type is numeric.
                        if (!newBehavior.DataType.IsNumeric() || newBehavior.DataType.IsArray())
                        {
                            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                        }
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
                    }
                }

                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }

            /// <inheritdoc />
            public override Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                return GetControlType(type, _isRadixVisible);
            }
        }
    }
}
