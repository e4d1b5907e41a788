using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

using Com = NationalInstruments.Controls;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This type provides all of the data for behavior of the Numeric facade for literal constants.
    /// </summary>
    public class NumericBehavior : LiteralBehavior, INumericBehavior, ILiteralTypeConvertingBehavior, INumericModel
    {
        #region XMLKeys and Symbols

        /// <summary>
        /// This property description the radix information that is applied to a constant when radix
        /// base is turned on.
        /// </summary>
        public static readonly PropertySymbol RadixPropertySymbol =
            Element.ExposeStaticProperty<NumericBehavior>("Radix",
                obj => obj.Radix,
                (obj, value) => obj.Radix = (Com.RadixBase)value,
                PropertySerializers.CreateEnumSerializer<Com.RadixBase>(),
                INumericModelExtensions.DefaultRadixBase);

        /// <summary>
        /// Symbol for persistence of the radix visibility.
        /// </summary>
        public static readonly PropertySymbol RadixVisibilityPropertySymbol =
            Element.ExposeStaticProperty<NumericBehavior>(
                "RadixVisibility",
                obj => obj.RadixVisibility,
                (obj, value) => obj.RadixVisibility = (SMVisibility)value,
                PropertySerializers.CreateEnumSerializer<SMVisibility>(),
                SMVisibility.Collapsed);

        /// <summary>
        /// Symbol for persistence of the unit annotation.
        /// </summary>
        public static readonly PropertySymbol UnitAnnotationPropertySymbol =
            Element.ExposeStaticProperty<NumericBehavior>(
                "UnitAnnotation",
                obj => obj.UnitAnnotation,
                (obj, value) => obj.UnitAnnotation = (String)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Symbol for persistence of the <see cref="LiteralInterpretation"/>.
        /// </summary>
        public static readonly PropertySymbol InterpretationPropertySymbol =
            Element.ExposeStaticProperty<NumericBehavior>(
                "Interpretation",
                obj => obj.Interpretation,
                (obj, value) => obj.Interpretation = (LiteralInterpretation)value,
                PropertySerializers.CreateEnumSerializer<LiteralInterpretation>(),
                LiteralInterpretation.Unset);

        /// <summary>
        /// Symbol for persistence of the <see cref="LiteralConstantType"/>.
        /// </summary>
        public static readonly PropertySymbol ConstantTypePropertySymbol =
            Element.ExposeStaticProperty<NumericBehavior>(
                "ConstantType",
                obj => obj.ConstantType,
                (obj, value) => obj.ConstantType = (LiteralConstantType)value,
                PropertySerializers.CreateEnumSerializer<LiteralConstantType>(),
                LiteralConstantType.NotARefnum);

        /// <summary>
        /// Symbol for persistence of the value formatter.
        /// </summary>
        public static readonly PropertySymbol ValueFormatterPropertySymbol =
            Element.ExposeStaticProperty<NumericBehavior>(
                "ValueFormatter",
                obj => obj.ValueFormatter,
                (obj, value) => obj.ValueFormatter = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        #endregion

        /// <summary>
        /// NotARefnum marks a plain value, not a predefined constant; IsFixedNumericConstant
        /// compares against this.
        /// </summary>
        private const LiteralConstantType NonNumericConstantType = LiteralConstantType.NotARefnum;
        private LiteralInterpretation _interpretation;
        private const string ElementName = "NumericBehavior";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        /// <summary>
        /// Creates a new instance using the supplied component.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static NumericBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            NumericBehavior created = new NumericBehavior();
            created.Initialize(elementCreateInfo);
            return created;
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // The fixup is registered only when parsing into a Literal, because it casts the owner
            // to Literal.
            if (info.ForParse && info.NewOwner is Literal)
            {
                // During parsing, we need to see if we should clear the ConstantType so that the
                // constant data will be preserved. This needs to happen before compile so early parse
                // seems a good compromise.
                info.FixupRegistrar.RegisterPostParseFixup(this, ConstantValuePostParseFixup, "ConstantValueFixup");
            }
        }

        private static void ConstantValuePostParseFixup(Element element, IElementServices services)
        {
            // Runs after parse so that ConstantType can be cleared, preserving the constant data,
            // before compile.
            LiteralTypeConvertingHelpers.ConvertFixedNumericConstantData((Literal)element.Owner);
        }

        /// <summary>Returns whether the Literal holds a plain numeric value rather than a predefined constant.</summary>
        public bool IsFixedNumericConstant
            => ConstantType == NonNumericConstantType;

        private Com.RadixBase _radix = INumericModelExtensions.DefaultRadixBase;
        private SMVisibility _radixVisibility = SMVisibility.Collapsed;
        private LiteralConstantType _constantType = LiteralConstantType.NotARefnum;
        /// <summary>
        /// Default formatter is the LV prefix joined with the default LV suffix.
        /// </summary>
        private String _valueFormatter = ValueFormatterConverter.LVFormatterPrefix + ValueFormatterConverter.DefaultLVFormatterSuffix;
        private string _unitAnnotation = string.Empty;

        /// <inheritdoc />
        protected NumericBehavior()
        {
        }

        /// <inheritdoc />
        public override string Facade => "Numeric";

        /// <summary>
        /// This property is the radix.
        /// </summary>
        public Com.RadixBase Radix
        {
            get => _radix;
            set
            {
                var oldValue = _radix;
                _radix = value;
                //   TR is undefined until behavior is parsed and assiged to literal's Behavior, do not enlist
                TransactionRecruiter.EnlistPropertyItem(this, nameof(Radix), oldValue, _radix,
                    (c, _) => { _radix = c; }, TransactionHints.Semantic);
            }
        }

        /// <see cref="ILiteralBehavior.Interpretation"/>
        public LiteralInterpretation Interpretation
        {
            get => _interpretation;
            set
            {
                var oldValue = _interpretation;
                _interpretation = value;

                //   TR is undefined until behavior is parsed and assiged to literal's Behavior, do not enlist
                TransactionRecruiter.EnlistPropertyItem(this, nameof(Interpretation), oldValue, _interpretation,
                    (c, _) => { _interpretation = c; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies whether the constant value is derived from predefined constant or is enumerated in the Data property.
        /// </summary>
        public LiteralConstantType ConstantType
        {
            get => _constantType;
            set
            {
                // Setting the same value returns early, so no undo item is enlisted; the other
                // setters in this class enlist even when nothing changes.
                if (_constantType == value)
                {
                    return;
                }

                var oldValue = _constantType;
                _constantType = value;

                //   TR is undefined until behavior is parsed and assiged to literal's Behavior, do not enlist
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ConstantType), oldValue, _constantType,
                    (c, _) => { _constantType = c; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Sets defaults for radix when radix is supported by data type.
        /// </summary>
        public override void OnDataTypeChanged(ValriTor oldType, ValriTor newType)
        {
            // Entering complex fixed point from any other type resets the radix; changes within
            // complex fixed point keep it.
            if (newType.IsAnyComplexFixedPoint())
            {
                if (!oldType.IsAnyComplexFixedPoint())
                {
                    Radix = INumericModelExtensions.DefaultRadixBase;
                }
            }
            else if (newType.IsAnyRealFixedPoint())
            {
                // Real fixed point keeps the radix when coming from real fixed point or an
                // integer, since both show a radix.
                if (!(oldType.IsAnyRealFixedPoint() || oldType.IsInteger()))
                {
                    Radix = INumericModelExtensions.DefaultRadixBase;
                }
            }
            // Reset the radix when transitioning from integral to floating point.
            else if (ChangingFromIntegralToFloatingPoint(oldType, newType))
            {
                // Integer or fixed point to floating point resets the radix, since floating point
                // does not keep an integral radix.
                Radix = INumericModelExtensions.DefaultRadixBase;
            }
            // If switching from floating-point data types to an integer/fixed point one where we were using one of the
            // System International formatters, reset the radix to its default.
            else if (oldType.IsFloatingPoint())
            {
                // Floating point to integer, fixed point or complex resets the radix only when the
                // current formatter uses the System International prefix.
                if (newType.IsIntegerOrFixedPoint() || newType.IsComplex())
                {
                    if (ValueFormatter.OrdinalStartsWith(ValueFormatterConverter.LVSystemInternationalFormatterPrefix, true))
                    {
                        Radix = INumericModelExtensions.DefaultRadixBase;
                    }
                }
            }
            // Checks the owner's current data type rather than newType, so it assumes the
            // Literal's type has already changed when this runs.
            if (!ModelType.IsInteger() &&
                !ModelType.IsAnyRealFixedPoint())
            {
                // The radix indicator is hidden for anything other than integers and real fixed
                // point; it is never made visible here.
                RadixVisibility = SMVisibility.Collapsed;
            }

            // Runs after the radix updates so the formatter rule sees the final radix state.
            NumericValueFormatterBatchRule.OnNumericTypeChanged(this, NumericValueFormatter, oldType, newType);
        }

        /// <summary>
        /// Check if the <see cref="ValriTor" /> is changing from fundamental integral types (integer,
        /// fixed point) to floating point type. We choose not to do anything when the data type changes between any two of the fundamental
        /// integral types.
        /// </summary>
        /// <param name="currentType">The current <see cref="ValriTor" />.</param>
        /// <param name="newType">The new <see cref="ValriTor" />.</param>
        /// <returns>Returns true if the type is changing from a fundamental integral type to a floating point type,
        /// false otherwise.</returns>
        private bool ChangingFromIntegralToFloatingPoint(ValriTor currentType, ValriTor newType)
        {
            return currentType.IsIntegerOrFixedPoint() && newType.IsFloatingPoint();
        }

        /// <inheritdoc/>
        public override bool ShouldSetDataFromDataType => true;

        /// <summary>
        /// This property returns the type of the model.
        /// </summary>
        public ValriTor ModelType => ((Literal)Owner).DataType;

        /// <summary>
        /// This property represents the visibility for the radix indicator.
        /// </summary>
        public SMVisibility RadixVisibility
        {
            get => _radixVisibility;
            set
            {
                var oldValue = _radixVisibility;
                _radixVisibility = value;
                //   TR is undefined until behavior is parsed and assiged to literal's Behavior, do not enlist
                TransactionRecruiter.EnlistPropertyItem(this, nameof(RadixVisibility), oldValue, _radixVisibility,
                    (c, _) => { _radixVisibility = c; }, TransactionHints.Visual);
            }
        }

        /// <summary>
        /// This contains the value formatter
        /// </summary>
        public string ValueFormatter
        {
            get => _valueFormatter;
            set
            {
                var oldValue = _valueFormatter;
                _valueFormatter = value;

                //   TR is undefined until behavior is parsed and assiged to literal's Behavior, do not enlist
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ValueFormatter), oldValue, _valueFormatter,
                    (c, _) => { _valueFormatter = c; });
            }
        }

        /// <summary>Parses <see cref="ValueFormatter"/> into an object representing the value formatter.</summary>
        public NumericValueFormatterModel NumericValueFormatter
        {
            get
            {
                // An unparseable formatter string falls back to the default formatter instead of
                // failing; the stored string is left as is.
                if (!NumericValueFormatterParser.TryParse(ValueFormatter, out var parsedModel))
                {
                    parsedModel = this.GetDefaultValueFormatter();
                }
                return parsedModel;
            }
        }

        /// <inheritdoc />
        public bool CanShowRadix => true;

        /// <inheritdoc />
        public bool CanShowUnitAnnotation => true;

        /// <inheritdoc />
        public string UnitAnnotation
        {
            get => _unitAnnotation;
            set
            {
                var oldValue = _unitAnnotation;
                _unitAnnotation = value;

                //   TR is undefined until behavior is parsed and assiged to literal's Behavior, do not enlist
                TransactionRecruiter.EnlistPropertyItem(this, nameof(UnitAnnotation), oldValue, _unitAnnotation,
                    (c, _) => { _unitAnnotation = c; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// This property describes the minimum size that the literal facade initialization will require.
        /// </summary>
        public override SMSize MinimumSize => new SMSize(40, 15);

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Falls back to a default searchable when the base provides none, so replace
                // always gets a handler.
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                searchable.ReplaceFunction = (ReplaceInfo replaceInfo) =>
                {
                    var conv = new ScalarConverter();
                    var convMode = InlineConverterModes.Strict;
                    // Use flexible conversion when the element type is numeric
                    if (ModelType.GetElementTypeIfArrayUsingEphemeral().IsNumeric())
                    {
                        convMode = InlineConverterModes.Flexible;
                    }
                    string replacementText = SearchableHelper.ReplaceTextInField(((Literal)Owner).Text, replaceInfo.OldText, replaceInfo.NewText);
                    // Converts with the current culture, so the decimal separator in replacement
                    // text follows the user's locale.
                    var data = conv.ConvertData(replacementText, System.Globalization.CultureInfo.CurrentCulture, ModelType.ValriTorToRuntimeType(), convMode);
                    // A replacement that fails to convert leaves Data unchanged instead of
                    // clearing it.
                    if (data != null)
                    {
                        ((Literal)Owner).Data = data;
                    }
                };
                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        /// <inheritdoc/>
        public object TryConvertData(ValriTor destinationType)
        {
            // Note: Do not update the current constant type here.
            var constantType = ConstantType;
            // Plain numeric values return null; callers keep their own conversion for those.
            if (IsFixedNumericConstant)
            {
                // Only predefined constants need converting here.
                return null;
            }

            // Only double and single targets are handled; all other types return null.
            bool destIsDouble = destinationType.IsDouble();
            bool destIsSingle = destinationType.IsSingle();
            if (!destIsDouble && !destIsSingle)
            {
                // Only conversion to double or single is supported.
                return null;
            }

            object value;
            // Get the raw value based on its DDO id and data type being destined for.
            if (destIsSingle && constantType == LiteralConstantType.MachineEpsilon)
            {
                // Single precision needs its own epsilon; the double epsilon narrowed to float
                // would not be the float machine epsilon.
                value = 1.1920929e-07f; // Get Float machine epsilon instead of double machine epsilon
            }
            else
            {
                // We are either currently or destined to be a Double, or we have a number that does NOT need to be
                // adjusted due to its conversion into a single. i.e. a value of Inf or 0 do not require
                // adjustment during their conversion from double to single.
                value = LiteralBuilder.GetLiteralBuilder(Host).GetLiteralConstantValue(constantType);
            }
            // Final conversion to the destination type, for example the double value of a constant
            // narrowed to single.
            return DataServices.ConvertData(value, destinationType);
        }
    }
}
