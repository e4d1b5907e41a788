using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;
using Array = System.Array;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Base class for numeric control models.
    /// </summary>
    public abstract class NumericControlModel : PanelControlModel, IAdaptToType, IProvidePropertyBindingBehavior, IDataTypeReferenceOwner, IConfigurationPaneControl, IQueryValueProperty
    {
        #region Property Symbols

        /// <summary>
        /// PropertySymbol for <see cref="ValueType"/>
        /// </summary>
        public static readonly PropertySymbol ValueTypeSymbol =
            UIModel.ExposePropertySymbol<NumericControlModel>(ValueTypeName, PFTypes.Double)
                .WithService(new NumericControlModelTypeProvider(), typeof (NumericControlModel));
        
        /// <summary>
        /// PropertySymbol for <see cref="Minimum"/>
        /// </summary>
        public static readonly PropertySymbol MinimumSymbol =
            UIModel.ExposePropertySymbol<NumericControlModel>(MinimumName, GetMinimumDefaultValue,
                NumericValueSerializer.StaticSerializer);

        /// <summary>
        /// PropertySymbol for <see cref="Maximum"/>
        /// </summary>
        public static readonly PropertySymbol MaximumSymbol =
            UIModel.ExposePropertySymbol<NumericControlModel>(MaximumName, GetMaximumDefaultValue,
                NumericValueSerializer.StaticSerializer);

        /// <summary>
        /// PropertySymbol for <see cref="Value"/>
        /// </summary>
        public static readonly PropertySymbol ValueSymbol =
            UIModel.ExposePropertySymbol<NumericControlModel>(ValueName, 0.0, NumericValueSerializer.StaticSerializer);

        /// <summary>
        /// PropertySymbol for <see cref="Interval "/>
        /// </summary>
        public static readonly PropertySymbol IntervalSymbol =
            UIModel.ExposePropertySymbol<NumericControlModel>(IntervalName, GetIntervalDefaultValue,
                NumericValueSerializer.StaticSerializer);

        /// <summary>
        /// PropertySymbol for <see cref="Radix"/>
        /// </summary>
        public static readonly PropertySymbol RadixBaseSymbol =
            UIModel.ExposePropertySymbol<NumericTextBoxModel>(RadixBaseName, INumericModelExtensions.DefaultRadixBase);

        #endregion

        #region Property Names
        /// <summary>
        /// Property name for <see cref="ValueType"/>
        /// </summary>
        public const string ValueTypeName = "ValueType";
        /// <summary>
        /// Property name for <see cref="Minimum"/>
        /// </summary>
        public const string MinimumName = "Minimum";
        /// <summary>
        /// Property name for <see cref="Maximum"/>
        /// </summary>
        public const string MaximumName = "Maximum";
        /// <summary>
        /// Property name for <see cref="Value"/>
        /// </summary>
        public const string ValueName = "Value";
        /// <summary>
        /// Property name for <see cref="Interval"/>
        /// </summary>
        public const string IntervalName = "Interval";
        /// <summary>
        /// Property name for <see cref="Radix"/>
        /// </summary>
        public const string RadixBaseName = "RadixBase";
        #endregion

        #region DataInfrastructure

        private List<ValriTor> _validValueTypes = new List<ValriTor> { PFTypes.UInt64, PFTypes.UInt32, PFTypes.UInt16, PFTypes.UInt8, PFTypes.Int64, PFTypes.Int32, PFTypes.Int16, PFTypes.Int8, PFTypes.Single, PFTypes.Double};

        // Will be lazily created when first needed
        private static IGenericMaker<Func<object>> _numericOperationsMaker;
        private static readonly IGenericMaker<Func<object, NumericControlModel, EntangledFlags, ValriTor, ValriTor, object>> _updateEntangledValue =
            GenericMemberUtility.CreateMethodMaker<object, NumericControlModel, EntangledFlags, ValriTor, ValriTor, object>(() => UpdateEntangledValue<object, object>(null, null, default(EntangledFlags), ValriTor.Unset, ValriTor.Unset));
        
        private readonly string[] _entangledProperties = { ValueName, IntervalName, MinimumName, MaximumName };

        #endregion //DataInfrastructure

        #region Converters
        private static readonly ValueFormatterConverter _converter = new ValueFormatterConverter();
        #endregion //Converters
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericControlModel"/> class.
        /// </summary>
        protected NumericControlModel()
        {
        }

        #region QueryService
       
        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof (T) == typeof (IControlModelTypeProvider))
            {
                return new QueryResult<T>(new NumericControlModelTypeProvider() as T);
            }

            return base.QueryService<T>();
        }

        #endregion

        /// <inheritdoc/>
        public override bool ShouldTransferProperty(PropertySymbol symbol, PropertyExpression valueToTransfer, UIModel fromControl)
        {
            // The value type is never copied between controls. Range and interval values are
            // copied only when they are not numeric literals of those kinds, because a literal
            // typed for the source control's type may not fit this control's type.
            return base.ShouldTransferProperty(symbol, valueToTransfer, fromControl) &&
                (symbol != ValueTypeSymbol) && 
                ((symbol != MaximumSymbol && symbol != MinimumSymbol && symbol != IntervalSymbol) ||
                    (!(valueToTransfer.ImmediateValue is Number) &&
                    !(valueToTransfer.ImmediateValue is ComplexNumber) &&
                    !(valueToTransfer.ImmediateValue is PrecisionDateTime) &&
                    !(valueToTransfer.ImmediateValue is PrecisionTimeSpan)));
        }

        /// <summary>
        /// Gets the <see cref="ValriTor"/> of the control
        /// </summary>
        /// <remarks>
        /// This is the type that the value, minimum, maximum and interval value are limited to
        /// </remarks>
        public ValriTor ValueType
        {
            get 
            {
                return ImmediateValueOrDefault<ValriTor>(ValueTypeSymbol);
            }
            set 
            {
                // The conversions run only on a real change, but SetValueType is called on every
                // assignment, even when the type is unchanged.
                if (!ValueType.Equals(value))
                {
                    ValriTor oldValueType = ValueType;
                    SetOrReplaceImmediateValue(ValueTypeSymbol, value);
                    
                    ((UIModel)this).ToBindable().UpdateDataTypeOfProperty(ValueSymbol, value);
                    // The order matters. The new type is stored first so that defaults computed
                    // during the conversion use it. The bound type is updated before the values
                    // are converted. TypeChanged is raised last, so handlers see values that
                    // already match the new type.
                    UpdateEntangledProperties(oldValueType, value, !HasOwner || !(Owner is IClusterModel));
                    OnTypeChanged(oldValueType, value);
                }
                SetValueType(value);
            }
        }

       /// <summary>
        /// Set the value type of the control
        /// </summary>
        /// <param name="value">The new value type to set</param>
        public virtual void SetValueType(ValriTor value)
        {
        }

        /// <summary>
        /// The minimum value of the control
        /// </summary>
        public object Minimum
        {
            get
            {
                return ImmediateValueOrDefault<object>(MinimumSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(MinimumSymbol, value);
            }
        }

        private static object GetMinimumDefaultValue(object target)
        {
            NumericControlModel model = (NumericControlModel)target;
            return model.GetDefaultMinimum(model.ValueType);
        }
        
        /// <summary>
        /// The maximum value of the control
        /// </summary>
        public object Maximum
        {
            get
            {
                return ImmediateValueOrDefault<object>(MaximumSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(MaximumSymbol, value);
            }
        }

        private static object GetMaximumDefaultValue(object target)
        {
            NumericControlModel model = (NumericControlModel)target;
            return model.GetDefaultMaximum(model.ValueType);
        }
        
        /// <summary>
        /// The value of the control
        /// </summary>
        public object Value
        {
            get
            {
                return ImmediateValueOrDefault<object>(ValueSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ValueSymbol, value);
            }
        }

        /// <summary>
        /// The value by which the control increments or decrements when the control is clicked on
        /// </summary>
        public virtual object Interval
        {
            get
            {
                return ImmediateValueOrDefault<object>(IntervalSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(IntervalSymbol, value);
            }
        }
        
        private static object GetIntervalDefaultValue(object target)
        {
            NumericControlModel model = (NumericControlModel)target;
            return model.GetDefaultInterval(model.ValueType);
        }

        /// <summary>
        /// The RadixBase that the LabVIEW control uses to display the value
        /// </summary>
        public virtual RadixBase Radix
        {
            get
            {
                return ImmediateValueOrDefault<RadixBase>(RadixBaseSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(RadixBaseSymbol, value);
            }
        }
        
        /// <summary>
        /// Property if it supports fixed point
        /// </summary>
        public virtual bool SupportsFixedPoint
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ValueTypeName:
                    return PFTypes.Double;
                case MaximumName:
                    return GetDefaultMaximum(ValueType);
                case MinimumName:
                    return GetDefaultMinimum(ValueType);
                 case IntervalName:
                    return GetDefaultInterval(ValueType);
                case ValueName:
                    return GetDefaultValue(ValueType);
                case RadixBaseName:
                    return INumericModelExtensions.DefaultRadixBase;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Returns the property type given its identifier
        /// </summary>
        /// <param name="identifier">The identifier</param>
        /// <returns>The type of the property</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch(identifier.Name)
            {
                case ValueTypeName:
                    return typeof(ValriTor);
                case MinimumName:
                case MaximumName:
                case IntervalName:
                case ValueName:
                    return PFTypes.ValriTorToRuntimeType(ValueType);
                case RadixBaseName:
                    return typeof(RadixBase);
                default:
                    return base.GetPropertyType(identifier);
            }
        }
        
        /// <summary>
        /// A virtual method that returns a default minimum value for the control
        /// </summary>
        protected virtual object GetDefaultMinimum(ValriTor valueType)
        {
            if (valueType.IsInt8())
                return (sbyte)0;
            if (valueType.IsInt16())
                return (short)0;
            if (valueType.IsInt32())
                return 0;
            if (valueType.IsInt64())
                return (long)0;
            if (valueType.IsUInt8())
                return (byte)0;
            if (valueType.IsUInt16())
                return (ushort)0;
            if (valueType.IsUInt32())
                return (uint)0;
            if (valueType.IsUInt64())
                return (ulong)0;
            if (valueType.IsDouble())
                return (double)0;
            if (valueType.IsSingle())
                return (float)0;
            if (valueType.IsComplexDouble())
                return new ComplexDouble(0.0, 0.0);
            if (valueType.IsComplexSingle())
                return new ComplexSingle(0f, 0f);
            if (valueType.IsAnyRealFixedPoint())
                return Numbers.Coerce(Number.Zero, valueType);
            if (valueType.IsAnyComplexFixedPoint())
                return ComplexNumbers.Coerce(ComplexNumber.Create(Number.Zero, Number.Zero), valueType);
            return (double)0;
        }

        /// <summary>
        /// A virtual method that returns a default maximum value for the control 
        /// </summary>
        protected virtual object GetDefaultMaximum(ValriTor valueType)
        {
            if (valueType.IsInt8())
                return (sbyte)10;
            if (valueType.IsInt16())
                return (short)10;
            if (valueType.IsInt32())
                return 10;
            if (valueType.IsInt64())
                return (long)10;
            if (valueType.IsUInt8())
                return (byte)10;
            if (valueType.IsUInt16())
                return (ushort)10;
            if (valueType.IsUInt32())
                return (uint)10;
            if (valueType.IsUInt64())
                return (ulong)10;
            if (valueType.IsDouble())
                return (double)10;
            if (valueType.IsSingle())
                return (float)10;
            if (valueType.IsComplexDouble())
                return new ComplexDouble(10.0, 10.0);
            if (valueType.IsComplexSingle())
                return new ComplexSingle(10f, 10f);
            if (valueType.IsAnyRealFixedPoint())
                return Numbers.Coerce(Number.Create(10.0), valueType);
            if (valueType.IsAnyComplexFixedPoint())
            {
                Number minimumMaximumNumber = Number.Create(10.0);
                return
                    ComplexNumbers.Coerce(
                        ComplexNumber.Create(minimumMaximumNumber, minimumMaximumNumber),
                        valueType);
            }

            return (double)10;
        }
        
        /// <summary>
        /// A virtual method that returns a default interval value for the control
        /// </summary>
        protected virtual object GetDefaultInterval(ValriTor valueType)
        {
            if (valueType.IsInt8())
                return (sbyte)1;
            if (valueType.IsInt16())
                return (short)1;
            if (valueType.IsInt32())
                return 1;
            if (valueType.IsInt64())
                return (long)1;
            if (valueType.IsUInt8())
                return (byte)1;
            if (valueType.IsUInt16())
                return (ushort)1;
            if (valueType.IsUInt32())
                return (uint)1;
            if (valueType.IsUInt64())
                return (ulong)1;
            if (valueType.IsDouble())
                return (double)1;
            if (valueType.IsSingle())
                return (float)1;
            if (valueType.IsComplexDouble())
                return new ComplexDouble(1.0, 0.0);
            if (valueType.IsComplexSingle())
                return new ComplexSingle(1f, 0f);
            // The fixed-point default interval is one unit at the type's lowest bit position, that
            // is, one least-significant step.
            if (valueType.IsAnyRealFixedPoint())
                return Number.Create(1L, (int)valueType.MinBitPosition());
            if (valueType.IsAnyComplexFixedPoint())
                return ComplexNumber.Create(Number.Create(1L, (int)valueType.MinBitPosition()), Number.Create(1L, (int)valueType.MinBitPosition()));
            // Unknown types get an interval of 0. This differs from the defaults for minimum and
            // maximum.
            return (double)0;
        } 


        /// <summary>
        /// Gets the representation type of the control
        /// </summary>
        /// <remarks>
        /// This is the type that the value, minimum, maximum and interval value are representations of.
        /// </remarks>
        public virtual ValriTor RepresentationType
        {
            get { return ValueType; }
            set { ValueType = value; }
        }
        
        /// <summary>
        /// This is an internal method that provides the default value of different SolvaNia.
        /// </summary>
        /// <remarks>
        /// This is used by AdaptToType and should not be overriden.
        /// </remarks>
        internal static object GetDefaultValue(ValriTor valueType)
        {
            if (valueType.IsInt8())
                return (sbyte)0;
            if (valueType.IsInt16())
                return (short)0;
            if (valueType.IsInt32())
                return 0;
            if (valueType.IsInt64())
                return (long)0;
            if (valueType.IsUInt8())
                return (byte)0;
            if (valueType.IsUInt16())
                return (ushort)0;
            if (valueType.IsUInt32())
                return (uint)0;
            if (valueType.IsUInt64())
                return (ulong)0;
            if (valueType.IsDouble())
                return (double)0;
            if (valueType.IsSingle())
                return (float)0;
            if (valueType.IsComplexDouble())
                return new ComplexDouble(0.0, 0.0);
            if (valueType.IsComplexSingle())
                return new ComplexSingle(0f, 0f);

            var runtimeType = PFTypes.ValriTorToRuntimeType(valueType);
            if (runtimeType.IsSubclassOf(typeof (Number)) || runtimeType == typeof (Number))
                return Number.Zero;
            if (runtimeType.IsSubclassOf(typeof (ComplexNumber)) || runtimeType == typeof (ComplexNumber))
                return ComplexNumber.Zero;
            return (double)0;
        }

        #region TypeChanged

        /// <summary>
        /// This event is triggered when the value type of the model changes
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly",
            Justification = "this TypeChanged event is different from the TypeChanged event in DataTargetModel, which is not a handler.")]
        public event TypeChangeEventHandler TypeChanged;

        /// <summary>
        /// Raises the <see cref="TypeChanged"/> event.
        /// </summary>
        /// <param name="oldType">The old type.</param>
        /// <param name="newType">The new type.</param>
        protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            TypeChangeEventHandler handler = TypeChanged;
            if (handler != null)
            {
                handler(this, new TypeChangeEventArgs(oldType, newType));
            }
        }


        #endregion  //Events

        #region Updating Entangled Properties

        /// <summary>
        /// Updates the entangled properties from the old NI type to the new NI type.
        /// </summary>
        /// <param name="oldValriTor">The old NI type.</param>
        /// <param name="newValriTor">The new NI type.</param>
        /// <param name="updateCurrentValue">A value indicating whether to update the current value</param>
        protected virtual void UpdateEntangledProperties(ValriTor oldValriTor, ValriTor newValriTor, bool updateCurrentValue)
        {
            // Converts Value, Minimum, Maximum and Interval to match the new type. Only properties
            // that were explicitly set are converted; unset ones keep following the type-dependent
            // defaults. Interval is always reassigned at the end, so after this call it is set
            // even if it was unset before.
            Type oldType = ConvertValriTorToType(oldValriTor);
            Type newType = ConvertValriTorToType(newValriTor);

            var valueUpdater = _updateEntangledValue.Make(newType, oldType);

            // The current value is skipped when the caller asks for that, which ValueType does
            // when the control sits inside a cluster owner.
            if (this.IsPropertySet(ValueSymbol) && updateCurrentValue)
            {
                var updatingFlags = new EntangledFlags {IsIntervalProperty = false, IsRangeProperty = false};

                object converted = valueUpdater(Value, this, updatingFlags, oldValriTor, newValriTor);

                if (!Object.Equals(Value, converted))
                {
                    Value = converted;
                }
            }

            object convertedMinimum;
            if (this.IsPropertySet(MinimumSymbol))
            {
                var updatingFlags = new EntangledFlags { IsIntervalProperty = false, IsRangeProperty = true, IsMinimumProperty = true };
                convertedMinimum = valueUpdater(Minimum, this, updatingFlags, oldValriTor, newValriTor);
            }
            else
            {
                convertedMinimum = null;
            }

            object convertedMaximum;
            if (this.IsPropertySet(MaximumSymbol))
            {
                var updatingFlags = new EntangledFlags { IsIntervalProperty = false, IsRangeProperty = true, IsMaximumProperty = true };
                convertedMaximum = valueUpdater(Maximum, this, updatingFlags, oldValriTor, newValriTor);
            }
            else
            {
                convertedMaximum = null;
            }

            // Clear out the Minimum and Maximum properties if we
            // were unable to convert the range properties
            if ((convertedMinimum != null || convertedMaximum != null) && valueUpdater(Tuple.Create<object, object>(convertedMinimum, convertedMaximum), this, new EntangledFlags { IsIntervalProperty = false, IsRangeProperty = true, IsMinimumProperty = true, IsMaximumProperty = true }, oldValriTor, newValriTor) == null)
            {
                ClearProperty(MinimumSymbol);
                ClearProperty(MaximumSymbol);
            }
            else
            {
                if (convertedMinimum != null) Minimum = convertedMinimum;
                if (convertedMaximum != null) Maximum = convertedMaximum;
            }   
                
            // get the sub SolvaNia of the given SolvaNia
            var oldTypeArgs = GetPairedGenericArgs(oldValriTor);
            var newTypeArgs = GetPairedGenericArgs(newValriTor);

            // convert the interval from the old type to the new type
            Type oldIntervalType = ConvertValriTorToType(oldTypeArgs[1]);
            Type newIntervalType = ConvertValriTorToType(newTypeArgs[1]);
            var convertedInterval = Interval;
            Func<object, NumericControlModel, EntangledFlags, ValriTor, ValriTor, object> intervalUpdater =
                _updateEntangledValue.Make(newIntervalType, oldIntervalType);
            if (this.IsPropertySet(IntervalSymbol))
            {
                var updatingFlags = new EntangledFlags { IsIntervalProperty = true, IsRangeProperty = false };

                convertedInterval = intervalUpdater(Interval, this, updatingFlags, oldValriTor, newValriTor);
            }

            // This runs after Minimum and Maximum are updated, because fixed-point interval
            // coercion compares against the new bounds.
            Interval = CoerceIntervalForFixedPointTypes(newValriTor, convertedInterval);
        }

        /// <summary>
        /// Get the value formatter as a string
        /// </summary>
        /// <param name="valueFormatter">The value formatter</param>
        /// <returns>The value formatter as a string</returns>
        protected static string GetValueFormatString(string valueFormatter)
        {
            // The text after the last ':' is the format. For example, "x:y:%.3f" gives "%.3f". A
            // string with no ':' gives an empty result.
            string[] formatValues = valueFormatter.Split(new [] {":"}, StringSplitOptions.None);

            return formatValues.Length <= 1 ? string.Empty : formatValues.Last();
        }

        /// <summary>
        /// Returns the new value formatter after entangling the value property
        /// </summary>
        /// <param name="oldValriTor">The old PFTypes</param>
        /// <param name="newValriTor">The new PFTypes</param>
        /// <param name="oldValueFormatter">The old value formatter</param>
        /// <param name="defaultValueFormatter">The default value formatter</param>
        /// <returns>The new value formatter</returns>
        protected static string GetNewEntangledValueFormatter(ValriTor oldValriTor, ValriTor newValriTor, string oldValueFormatter, string defaultValueFormatter)
        {
            // Going from an integer or fixed-point type to a floating-point type keeps only the
            // format part of a radix formatter. Any other formatter, or one with an empty format,
            // is replaced by the default.
            if(oldValriTor.IsIntegerOrFixedPoint() && newValriTor.IsFloatingPoint())
            {
                if(!(_converter.ConvertFromInvariantString(oldValueFormatter) is RadixValueFormatter))
                {
                    return defaultValueFormatter;
                }
                
                var valueFormatString = GetValueFormatString(oldValueFormatter);
                if(string.IsNullOrEmpty(valueFormatString))
                {
                    return defaultValueFormatter;
                }
                return ValueFormatterConverter.LVFormatterPrefix + valueFormatString;
            }

            if(oldValriTor.IsFloatingPoint())
            {
                if(newValriTor.IsIntegerOrFixedPoint() || newValriTor.IsComplex() )
                {
                    //Reset the value formatters if the old value formatter is a SI prefixed "%s" or "%S" formatter
                    if(oldValueFormatter.OrdinalStartsWith(ValueFormatterConverter.LVSystemInternationalFormatterPrefix, true))
                    {
                        return ValueFormatterConverter.LVFormatterPrefix + GetValueFormatString(oldValueFormatter);
                    }
                }
            }

            return oldValueFormatter;
        }

        private object CoerceIntervalForFixedPointTypes(ValriTor newValriTor, object interval)
        {
            object convertedInterval = interval;

            // Some things to keep in mind:
            // The coercion is done in two steps: 
            //     1. Ensure that the value is a legal fixed point number for the bit width of the data type of the control
            //     2. Ensure that the value is valid with respect to the min and max values of the control
            if (newValriTor.IsAnyRealFixedPoint())
            {
                var interfaceRealNumeric = DataTypeDescriptors.GetDescriptorInstance<Number>() as IOpComparison<Number>;
                var zeroRealNumeric = DataTypeDescriptors.GetDescriptorInstance<Number>() as IOpNumeric<Number>;
                var absValueRealNumeric = DataTypeDescriptors.GetDescriptorInstance<Number>() as IOpSigned<Number>;

                // These casts assume Minimum and Maximum already hold Number values for
                // fixed-point types. That is true when they were converted above or come from the
                // fixed-point defaults.
                var interfaceMax = (Number)Maximum;
                var interfaceMin = (Number)Minimum;

                convertedInterval = Numbers.Coerce((Number)interval, newValriTor);
                
                if (interfaceRealNumeric.Compare((Number)convertedInterval, zeroRealNumeric.Zero) == 0)
                {
                    // the interval is NOT allowed to be 0, so simply resorting to delta value here 
                    convertedInterval = newValriTor.Delta();
                }

                int comparisonMaxInterval = interfaceRealNumeric.Compare(interfaceMax, (Number)convertedInterval);
                if (comparisonMaxInterval < 0 || (comparisonMaxInterval == 0 && !this.IsPropertySet(IntervalSymbol)))
                {
                    // the interval must not exceed the maximum. In this case, we default to the max,
                    // or to abs(min) if the max is 0
                    // this also applies when the interval equals the max and the interval property is not set
                    if (interfaceRealNumeric.Compare(interfaceMax, zeroRealNumeric.Zero) != 0)
                    {
                        convertedInterval = interfaceMax;
                    }
                    else
                    {
                        convertedInterval = absValueRealNumeric.AbsoluteValue(interfaceMin);
                    }
                }
            }
            else if (newValriTor.IsAnyComplexFixedPoint())
            {
                var interfaceComplexNumeric = DataTypeDescriptors.GetDescriptorInstance<ComplexNumber>() as IOpComparison<ComplexNumber>;
                var zeroComplexNumeric = DataTypeDescriptors.GetDescriptorInstance<ComplexNumber>() as IOpNumeric<ComplexNumber>;
                var absValueComplexNumeric = DataTypeDescriptors.GetDescriptorInstance<Number>() as IOpSigned<Number>;

                var interfaceMax = (ComplexNumber)Maximum;
                var interfaceMin = (ComplexNumber)Minimum;

                convertedInterval = ComplexNumbers.Coerce((ComplexNumber)interval, newValriTor);
                
                if (interfaceComplexNumeric.Compare((ComplexNumber)convertedInterval, zeroComplexNumeric.Zero) == 0)
                {
                    // the interval is NOT allowed to be 0, so simply resorting to delta value here 
                    convertedInterval = (ComplexNumber)newValriTor.Delta();
                }

                int comparisonMaxInterval = interfaceComplexNumeric.Compare(interfaceMax, (ComplexNumber)convertedInterval);
                if (comparisonMaxInterval < 0 || (comparisonMaxInterval == 0 && !this.IsPropertySet(IntervalSymbol)))
                {
                    // the interval must not exceed the maximum. In this case, we default to the max,
                    // or to abs(real part of min) if the max is 0
                    // this also applies when the interval equals the max and the interval property is not set
                    if (interfaceComplexNumeric.Compare(interfaceMax, zeroComplexNumeric.Zero) != 0)
                    {
                        convertedInterval = interfaceMax;
                    }
                    else
                    {
                        convertedInterval = ComplexNumber.Create(absValueComplexNumeric.AbsoluteValue(interfaceMin.Real));
                    }
                }

            }
            return convertedInterval;
        }

        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", 
            Justification = "False positive because targetType is used when creating method")]
        private static Type ConvertValriTorToType(ValriTor oldType)
        {
            var oldTypeType = PFTypes.ValriTorToRuntimeType(oldType);
            return oldTypeType;
        }

        /// <summary>
        /// Conversion failures from casting, parsing or overflow do not propagate. They fall back
        /// to a per-property default: the default interval, or the new type's RangeMax or RangeMin.
        /// Any other property falls back to default(TNewValue).
        /// </summary>
        private static object TryConvertValue<TNewValue, TOldValue>(TOldValue oldValue, NumericControlModel model, EntangledFlags flags, ValriTor newValriTor)
        {
            TNewValue convertedValue;
            try
            {
                convertedValue = (TNewValue)ConvertValue<TNewValue, TOldValue>(oldValue);
            }
            catch (InvalidCastException)
            {
                convertedValue = GetEntangledValueOfNewType<TNewValue>(model, flags, newValriTor);
            }
            catch (FormatException)
            {
                convertedValue = GetEntangledValueOfNewType<TNewValue>(model, flags, newValriTor);
            }
            catch (OverflowException)
            {
                convertedValue = GetEntangledValueOfNewType<TNewValue>(model, flags, newValriTor);
            }
            return convertedValue;
        }

        private static TNewValue GetEntangledValueOfNewType<TNewValue>(NumericControlModel model, EntangledFlags flags, ValriTor newValriTor)
        {
            TNewValue entangledValue = default(TNewValue);
            if (flags.IsIntervalProperty)
            {
                entangledValue = (TNewValue)GetIntervalDefaultValue(model);
            }
            else if (flags.IsMaximumProperty)
            {
                entangledValue = (TNewValue) Convert.ChangeType(newValriTor.RangeMax(), typeof(TNewValue), CultureInfo.InvariantCulture);
            }
            else if (flags.IsMinimumProperty)
            {
                entangledValue = (TNewValue) Convert.ChangeType(newValriTor.RangeMin(), typeof(TNewValue), CultureInfo.InvariantCulture);
            }
            return entangledValue;
        }

        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals",
            Justification = "False positive because targetType is used when creating method")]
        protected static object ConvertValue<TNewValue, TOldValue>(TOldValue oldValue)
        {
            var convertedValue = default(TNewValue);

            var oldContinuous = DataTypeDescriptors.GetDescriptorInstance<TOldValue>() as IOpContinuous<TOldValue>;
            var newContinuous = DataTypeDescriptors.GetDescriptorInstance<TNewValue>() as IOpContinuous<TNewValue>;

            // When converting from a continuous type, such as a floating-point type, to a
            // non-continuous type that is neither Number nor ComplexNumber, the value is rounded
            // first. For example, 2.6 to Int32 gives 3 rather than relying on the converter's own
            // behaviour.
            if (oldContinuous != null && (newContinuous == null) 
                && (!typeof(TNewValue).IsAssignableTo(typeof(ComplexNumber)) && !typeof(TNewValue).IsAssignableTo(typeof(Number))))
            {
                oldValue = oldContinuous.Round(oldValue);
            }

            var conversion = DataTypeDescriptors.GetConverter<TOldValue, TNewValue>();

            // A registered descriptor converter takes priority. Its TryConvert result is returned
            // even when it reports failure, in which case the value may stay default(TNewValue).
            // Only when no converter exists does Convert.ChangeType run, and that path can throw
            // into TryConvertValue's handlers.
            if (conversion != null)
            {
                conversion.TryConvert(oldValue, out convertedValue);
            }
            else
            {
                convertedValue  = (TNewValue)Convert.ChangeType(oldValue, typeof(TNewValue), CultureInfo.InvariantCulture);
            }

            return convertedValue;
        }

        private static object UpdateEntangledValue<TNewValue, TOldValue>(object oldModelPropertyValue, NumericControlModel model, EntangledFlags flags, ValriTor oldValriTor, ValriTor newValriTor)
        {
            var isRangeProperty = flags.IsRangeProperty;
            var isIntervalProperty = flags.IsIntervalProperty;
            var isMinimumProperty = flags.IsMinimumProperty;
            var isMaximumProperty = flags.IsMaximumProperty;

            // A conversion between two different fixed-point types always goes through the full
            // path below, even when the stored object already has the new runtime type, so that
            // word length and integer bits of the new type are applied.
            var realFixedPointDataTypeConversion = oldValriTor.IsAnyRealFixedPoint() && newValriTor.IsAnyRealFixedPoint() && !Equals(oldValriTor, newValriTor);
            var complexFixedPointDataTypeConversion = oldValriTor.IsAnyComplexFixedPoint() && newValriTor.IsAnyComplexFixedPoint() && !Equals(oldValriTor, newValriTor);

            // if the old entangled property value already is of the new type, we just use it,
            // unless it's converting between two different fixed point types
            if (oldModelPropertyValue != null 
                && typeof(TNewValue).IsAssignableFrom(oldModelPropertyValue.GetType()) 
                && !realFixedPointDataTypeConversion 
                && !complexFixedPointDataTypeConversion)
            {
                return oldModelPropertyValue;
            }
            
            // create the numeric operations necessary for checking the type of the value
            if (_numericOperationsMaker == null)
            {
                _numericOperationsMaker = GenericMemberUtility.CreateTypeMaker<object>(
                    typeof (NumericOperations<,>));
            }

            var oldOperationsMaker = _numericOperationsMaker.Make(typeof(TOldValue));
            var newOperationsMaker = _numericOperationsMaker.Make(typeof(TNewValue));

            var oldOps =
                AssertType<INumericOperations<TOldValue>>(oldOperationsMaker());
            var newOps =
                AssertType<INumericOperations<TNewValue>>(newOperationsMaker());
            
            TNewValue convertedValue;
            // This branch is reached only from the combined range check in
            // UpdateEntangledProperties, where the value is a tuple of the already converted
            // minimum and maximum. A null item means that bound was not set, so the current model
            // value stands in for it. Returning null tells the caller to clear both bounds;
            // returning the tuple means they may be kept.
            if (isMinimumProperty && isMaximumProperty)
            {
                // if the maximum and minimum are converted from a fixed point type to value type that can't
                // hold the original fixed point value, return null so that the converted value will not be set on the model
                var minMaxValue = AssertType<Tuple<object, object>>(oldModelPropertyValue);
                // The casts assume the converted bounds already have the new runtime type; a
                // mismatch throws InvalidCastException here.
                var min = (TNewValue)(minMaxValue.Item1 ?? model.Minimum);
                var max = (TNewValue)(minMaxValue.Item2 ?? model.Maximum);

                // An empty or inverted range fails. For example, converting a minimum of 3.5 and a
                // maximum of 3.9 to Int32 may give 4 and 4, and 4 >= 4 returns null.
                if (newOps.Compare(min, max) >= 0)
                {
                    return null;
                }
                return minMaxValue;
            }

            TOldValue oldValue = (TOldValue)Convert.ChangeType(oldModelPropertyValue, typeof(TOldValue), CultureInfo.InvariantCulture);
            // if it's a range property, check the old property against the old one's min/max
            // if it's an interval, simply skip the step
            if (isRangeProperty)
            {
                bool oldValueIsMax = false;
                bool oldValueIsMin = false;
                bool oldValueIsRealMax = false;
                bool oldValueIsRealMin = false;
                bool oldValueIsImaginaryMax = false;
                bool oldValueIsImaginaryMin = false;

                
                if (oldValriTor.IsAnyRealFixedPoint())
                {
                    var numericOps = DataTypeDescriptors.GetDescriptorInstance<Number>() as IOpComparison<Number>;
                    var oldValueNumber = (Number) Convert.ChangeType(oldModelPropertyValue, typeof (Number), CultureInfo.InvariantCulture);
                    var oldMax = oldValriTor.RangeMax();
                    var oldMin = oldValriTor.RangeMin();

                    oldValueIsMax = numericOps.Compare(oldValueNumber, oldMax) == 0;
                    oldValueIsMin = numericOps.Compare(oldValueNumber, oldMin) == 0;
                }
                else if (oldValriTor.IsComplex())
                {
                    if (oldValriTor.IsAnyComplexFixedPoint())
                    {
                        var numericOps = DataTypeDescriptors.GetDescriptorInstance<ComplexNumber>() as IOpComparison<ComplexNumber>;
                        var oldValueComplex = (ComplexNumber)Convert.ChangeType(oldModelPropertyValue, typeof(ComplexNumber), CultureInfo.InvariantCulture);
                        var oldMax = oldValriTor.RangeMax();
                        var oldMin = oldValriTor.RangeMin();

                        oldValueIsRealMax = (oldValueComplex.Real == oldMax);
                        oldValueIsRealMin = (oldValueComplex.Real == oldMin);
                        oldValueIsImaginaryMax = (oldValueComplex.Imaginary == oldMax);
                        oldValueIsImaginaryMin = (oldValueComplex.Imaginary == oldMin);
                    }
                    else if (oldValriTor.IsComplexDouble())
                    {
                        var oldValueComplexDouble = (ComplexDouble)Convert.ChangeType(oldModelPropertyValue, typeof(ComplexDouble), CultureInfo.InvariantCulture);
                        oldValueIsRealMax = (oldValueComplexDouble.Real == double.PositiveInfinity || oldValueComplexDouble.Real == double.MaxValue);
                        oldValueIsRealMin = (oldValueComplexDouble.Real == double.NegativeInfinity || oldValueComplexDouble.Real == double.MinValue);
                        oldValueIsImaginaryMax = (oldValueComplexDouble.Imaginary == double.PositiveInfinity || oldValueComplexDouble.Imaginary == double.MaxValue);
                        oldValueIsImaginaryMin = (oldValueComplexDouble.Imaginary == double.NegativeInfinity || oldValueComplexDouble.Imaginary == double.MinValue);
                    }
                    else if (oldValriTor.IsComplexSingle())
                    {
                        var oldValueComplexSingle = (ComplexSingle)Convert.ChangeType(oldModelPropertyValue, typeof(ComplexSingle), CultureInfo.InvariantCulture);
                        oldValueIsRealMax = (oldValueComplexSingle.Real == float.PositiveInfinity || oldValueComplexSingle.Real == float.MaxValue);
                        oldValueIsRealMin = (oldValueComplexSingle.Real == float.NegativeInfinity || oldValueComplexSingle.Real == float.MinValue);
                        oldValueIsImaginaryMax = (oldValueComplexSingle.Imaginary == float.PositiveInfinity || oldValueComplexSingle.Imaginary == float.MaxValue);
                        oldValueIsImaginaryMin = (oldValueComplexSingle.Imaginary == float.NegativeInfinity || oldValueComplexSingle.Imaginary == float.MinValue);
                    }

                    oldValueIsMax = oldValueIsRealMax || oldValueIsImaginaryMax;
                    oldValueIsMin = oldValueIsRealMin || oldValueIsImaginaryMin;
                }
                else 
                {
                    // For non-fixed-point real types a bound counts as an extent only when it
                    // equals the type's infinity. A double minimum of -10 is therefore converted
                    // as an ordinary number.
                    oldValueIsMax = oldOps.Compare(oldOps.Infinity, oldValue) == 0;
                    oldValueIsMin = oldOps.Compare(oldOps.NegativeInfinity, oldValue) == 0;
                }

                // Special handling for complex values. This is because model.Value is initialized with a complex
                // value instead of ComplexInfinity. Also most complex controls don't support inifinite values.
                // In this case use entangled or the old property value but clamp it to fit within the range of 
                // the new value type.
                if (newValriTor.IsComplex() && (isMaximumProperty || isMinimumProperty))
                {
                    convertedValue = isMaximumProperty ? newOps.Infinity : newOps.NegativeInfinity;
                }
                else if (oldValriTor.IsComplex() && (!oldValueIsRealMax || !oldValueIsImaginaryMax) && (!oldValueIsRealMin || !oldValueIsImaginaryMin))
                {
                    convertedValue = (TNewValue) TryConvertValue<TNewValue, TOldValue>(oldValue, model, flags, newValriTor);
                }
                // if the old property value is the max or min value of the old value type, then 
                // convert the old max or min to the new max or min value and leave the new property
                // as the max and min value
                else if (oldValueIsMax)
                {
                    convertedValue = GetExtentValue(model, oldValue, true, newOps, flags, newValriTor);
                }
                else if (oldValueIsMin)
                {
                    convertedValue = GetExtentValue(model, oldValue, false, newOps, flags, newValriTor);
                }
                else
                {
                    convertedValue = (TNewValue) TryConvertValue<TNewValue, TOldValue>(oldValue, model, flags, newValriTor);
                }
            }
            else
            {
                convertedValue = (TNewValue) TryConvertValue<TNewValue, TOldValue>(oldValue, model, flags, newValriTor);
            }

            // The fixed-point coercion runs after every branch, including the extent and fallback
            // values, so the result always fits the new word length.
            convertedValue = CoerceToValidFixedPointValue(newValriTor, convertedValue);

            // if it's interval, ensure it's positive and finite
            if (isIntervalProperty)
            {
                var numericOps = DataTypeDescriptors.GetDescriptorInstance<TNewValue>() as IOpNumeric<TNewValue>;
                var comparisonOps = numericOps as IOpComparison<TNewValue>;
                // if the data type of the value is not numeric, the converted interval is always set to the
                // entangled value
                if (comparisonOps != null)
                {
                    // Compare(...) < 1 means the interval is zero or negative. It is raised to the
                    // smallest positive value; for example an Int32 interval of -2 becomes the
                    // type's smallest positive step.
                    if (numericOps != null && comparisonOps.Compare(convertedValue, numericOps.SmallestPositiveValue) < 1)
                    {
                        convertedValue = numericOps.SmallestPositiveValue;
                    }
                    else if (comparisonOps.IsInfinite(convertedValue) || newValriTor.IsAnyFixedPoint() || oldValriTor.IsAnyFixedPoint())
                    {
                        convertedValue = GetEntangledValueOfNewType<TNewValue>(model, flags, newValriTor);
                    }
                }
            }

            return convertedValue;
            
        }
        
        private static TNewValue GetExtentValue<TNewValue, TOldValue>(NumericControlModel model, TOldValue oldValue, bool isLargestValue, INumericOperations<TNewValue> newOps, EntangledFlags flags, ValriTor newValriTor)
        {
            // Text boxes check only against their deferral range. An open infinite extent keeps
            // existing values and old bounds from being flagged as out of range after the type
            // changes.
            var isTextBoxModel = model is NumericTextBoxModel;
            if (isLargestValue)
            {
                // NumericTextBoxModel only uses deferral range to evaluate min/max values.
                // This means that if either the existing data value or the Minimum/Maximum properties
                // are too small, the textbox will display an error. To counteract this behavior, we use
                // the Maximum/Minimum values on the old control.
                return isTextBoxModel ? newOps.Infinity : (TNewValue)TryConvertValue<TNewValue, TOldValue>(oldValue, model, flags, newValriTor);
            }
            return isTextBoxModel ? newOps.NegativeInfinity : (TNewValue)TryConvertValue<TNewValue, TOldValue>(oldValue, model, flags, newValriTor);
        }

        // Insert special logic for Coercion -> This will convert the original value
        // to a valid fixed point number.
        private static TNewValue CoerceToValidFixedPointValue<TNewValue>(ValriTor newValriTor, TNewValue originalValue)
        {
            if (newValriTor.IsAnyComplexFixedPoint())
            {
                originalValue = (TNewValue) Convert.ChangeType(ComplexNumbers.Coerce((ComplexNumber)Convert.ChangeType(originalValue, typeof(ComplexNumber), CultureInfo.InvariantCulture), newValriTor), typeof(TNewValue), CultureInfo.InvariantCulture);
            }
            else if (newValriTor.IsAnyRealFixedPoint())
            {
                originalValue = (TNewValue)Convert.ChangeType(Numbers.Coerce((Number)Convert.ChangeType(originalValue, typeof(Number), CultureInfo.InvariantCulture), newValriTor), typeof(TNewValue), CultureInfo.InvariantCulture);
            }
            return originalValue;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnused" +
            "", MessageId = "info", Justification = "This paramater exists to allow callers to give more information about why")]
        private static TValue AssertType<TValue>(object value, params string[] info)
        {
            return (TValue)value;
        }
        #endregion

        /// <summary>
        /// Get a list of valid value types on the control
        /// </summary>
        /// <returns>A list of valid value types on the control</returns>
        public virtual IList<ValriTor> GetValidValueTypes()
        {
            return _validValueTypes;
        }

        /// <summary>
        /// Gets a list of generic argument types using the given ValriTor
        /// </summary>
        /// <param name="valueType">The ValriTor to create the generic list for</param>
        /// <returns>A list of valid SolvaNia constructed from the given ValriTor's arguments</returns>
        public virtual ValriTor[] GetPairedGenericArgs(ValriTor valueType)
        {
            return new[] {valueType, valueType};
        }

        /// <summary>
        /// Create a new type moderator for this control
        /// </summary>
        /// <returns>A new type moderator</returns>
        public PropertyTypeModerator CreateModerator()
        {
            return CreateModeratorCore();
        }

        /// <summary>
        /// Create a new type moderator for this control
        /// </summary>
        /// <returns>A new type moderator</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "PropertyTypeModerator.Factory only takes Func<UIModel,TypeModerator> but we need NumericControlModel")]
        protected virtual PropertyTypeModerator CreateModeratorCore()
        {
            return new NumericControlPropertyTypeModerator(this);
        }

        /// <summary>
        /// The list of property names that are entangled
        /// </summary>
        public IEnumerable<string> EntangledProperties
        {
            get { return _entangledProperties; }
        }

        /// <summary>
        /// Set the resolved data type of the source model for the given symbol
        /// </summary>
        /// <param name="dataType">The data type to set on the model</param>
        /// <param name="symbol">The symbol identifier of the subdiagram</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // This writes the type directly, bypassing the ValueType setter, so no entangled
            // conversion and no TypeChanged event occur.
            SetOrReplaceImmediateValue(ValueTypeSymbol, dataType);
        }

        /// <summary>
        /// Get the resolved data type of the source model for the given symbol
        /// </summary>
        /// <param name="symbol">The symbol identifier of the subdiagram</param>
        /// <returns>The data type of the source model</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return ValueType;
        }

        /// <inheritdoc/>
        public virtual IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty =>
            new Collection<ValueTypePropertyInformation>
            {
                new ValueTypePropertyInformation(ValueTypeSymbol, ValueType,
                    new Collection<PropertySymbol>
                    {
                        MaximumSymbol,
                        MinimumSymbol,
                        IntervalSymbol
                    })
            };

        /// <inheritdoc/>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            IList<IDiagramEvent> diagramEvents = base.SetupDiagramEvents();
            diagramEvents.Add(new ValueChangedDiagramEvent(this));
            return diagramEvents;
        }

        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                return base.ParsableNamespaceVersionCompatibility.Concat(new ParsableNamespaceVersionCompatibility("http://www.ni.com/Controls.LabVIEW.Design", NamespaceSchema.VersionZero).ToEnumerable());
            }
        }
        #region NumericControlXamlHelper

        /// <summary>
        /// A helper visitor class for visiting all <see cref="NumericControlModel"/> types
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "This shouldn't be a problem.")]
        public abstract class NumericControlXamlHelper : PanelControlXamlGenerationHelper
        {

            /// <inheritdoc/>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                var name = propertyName.Name;
                if (name == IntervalName || 
                    name == ValueName || 
                    name == MinimumName ||
                    name == MaximumName)
                {
                    return DefaultAttributeName(propertyName);
                }
                return base.AttributeName(model, propertyName);
            }
           
            /// <inheritdoc/>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Minimum and Maximum are written together as a single Range attribute, formatted
                // with "S" in the invariant culture. Visiting either one replaces any Range
                // already written, so the last visit wins, and both visits carry the current pair.
                if(propertySymbol.Name == MaximumName || propertySymbol.Name == MinimumName)
                {
                    var numericModel = model as NumericControlModel;
                    string rangeFormat = ((IFormattable)Range.Create(numericModel.Minimum, numericModel.Maximum)).ToString("S", CultureInfo.InvariantCulture);
                    if(!uiElement.HasNamedAttribute("Range"))
                    {
                        uiElement.AttributePropertyValues.Add(_rangeName, rangeFormat);
                    }
                    else
                    {
                        uiElement.AttributePropertyValues.Remove(_rangeName);
                        uiElement.AttributePropertyValues.Add(_rangeName, rangeFormat);
                    }
                }
                else
                {
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                }
            }

            private static readonly NameWithNamespace _rangeName = new NameWithNamespace("Range", string.Empty);

            private static string GetConvertedValue(object propertyValue)
            {
                if(
                    (propertyValue is double) ||
                    (propertyValue is float) ||
                    (propertyValue is Number) || 
                    (propertyValue is ComplexNumber) ||
                    (propertyValue is ComplexDouble) ||
                    (propertyValue is ComplexSingle))
                {
                    // Floating-point and NI numeric kinds use the round-trip format "R" so that
                    // stored values read back unchanged. Other values use the default invariant
                    // format.
                    return (propertyValue as IFormattable)?.ToString("R", CultureInfo.InvariantCulture) ?? propertyValue.ToString();
                }
                else
                {
                    return (propertyValue as IFormattable)?.ToString(null, CultureInfo.InvariantCulture) ?? propertyValue.ToString();
                }
            }
        }
        #endregion

        #region PropertyTypeModerator
        
        /// <summary>
        /// Type moderator for NumericControlModel
        /// </summary>
        protected class NumericControlPropertyTypeModerator : PropertyTypeModerator
        {
            private ValriTor _valueType;

            /// <summary>
            /// Initializes a new instance of the <see cref="NumericControlModel.NumericControlPropertyTypeModerator"/> class.
            /// </summary>
            /// <param name="model">The model.</param>
            public NumericControlPropertyTypeModerator(NumericControlModel model)
                : base(model)
            {
                // The value type is captured when the moderator is created; a later change to
                // ValueType is not seen by this instance.
                _valueType = model.ValueType;
            }

            /// <inheritdoc/>
            public override string DefaultProperty
            {
                get { return ValueName; }
            }

            /// <inheritdoc/>
            protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
            {
                get 
                {
                    // An unknown value type gives no default binding behaviour.
                    if(_valueType.IsUnknown())
                    {
                        return null;
                    }
                    return new PropertyBindingBehavior(_valueType, true);
                }
            }

            /// <inheritdoc/>
            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                if (propertyName == ValueName)
                {
                    if (newBehavior.DataType.IsEnumeration())
                    {
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Coercion);
                    }
                    // Value can bind only to scalar real numerics, excluding fixed-point and
                    // complex types. Enumerations are accepted through coercion. Every other
                    // property cannot be bound.
                    return new PropertyTypeCompatibilityResult(
                        (newBehavior.DataType.IsNumeric() &&
                         !newBehavior.DataType.IsArray() &&
                         !newBehavior.DataType.IsAnyFixedPoint() &&
                         !newBehavior.DataType.IsComplex()) ?
                        PropertyTypeCompatibility.Compatible : PropertyTypeCompatibility.Incompatible);
                }
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }

            /// <inheritdoc/>
            public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
            {
                if (moderatedName == ValueName)
                {
                    return newtype;
                }
                return ValriTor.Unset;
            }
        }

        #endregion //PropertyTypeModerator

        #region NumericControlModelTypeProvider

        /// <summary>
        /// Provides the value type of the numeric control
        /// </summary>
        private class NumericControlModelTypeProvider : IControlModelTypeProvider
        {
            /// <summary>
            /// Gets the value type of the control.
            /// </summary>
            /// <param name="controlModel">The control model.</param>
            /// <returns>The value type of the control</returns>
            public ValriTor GetControlType(UIModel controlModel)
            {
                return ((NumericControlModel) controlModel).ValueType;
            }
        }
        #endregion


        #region EntangledFlags
        /// <summary>
        /// Simple struct used to convey what type of entangled value is being converted
        /// </summary>
        private struct EntangledFlags
        {
            /// <summary>
            /// Is the entangled value the maximum property
            /// </summary>
            public bool IsMaximumProperty;

            /// <summary>
            /// Is the entangled value the minimum property
            /// </summary>
            public bool IsMinimumProperty;

            /// <summary>
            /// Is the entangled value part of the range properties?
            /// </summary>
            public bool IsRangeProperty;

            /// <summary>
            /// Is the entangled value the interval property?
            /// </summary>
            public bool IsIntervalProperty;
        }
        #endregion
    }
}
