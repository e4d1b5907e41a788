using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Reflection;

using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.Core;
using System.ComponentModel;

using NationalInstruments.Data.Descriptors;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Root model element implementation for selected LabVIEW controls and indicators.
    /// </summary>
    [ExportXamlElement("System.Windows.Controls.Control")]
    public class ControlModelElement : FrontPanelModelElement, IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// The cache flag is kept apart from the moderator because a computed null moderator is
        /// also a valid cached result.
        /// </summary>
        private bool _moderatorCached = false;
        private ControlPropertyTypeModerator _moderator;

        private readonly object _lockObject = new object();

        /// <summary>
        /// Gets or sets the adaptable controls registry.
        /// </summary>
        public IAdaptableControlsRegistry Registry { get; set; }

        #region IProvidePropertyBindingBehavior

        /// <summary>
        /// Creates the property type moderator.
        /// </summary>
        /// <returns>The property type moderator.</returns>
        public virtual IPropertyTypeModerator CreateModerator()
        {
            // The lock makes the first computation and the cache writes happen once even when
            // several callers ask at the same time.
            lock (_lockObject)
            {
                if (_moderatorCached)
                {
                    return _moderator;
                }
                else if (Registry == null)
                {
                    // Returns null without caching, so a registry assigned later still gets a
                    // chance to build the moderator.
                    return null;
                }

                Type attributeKey = ReflectedType;

                // Determine default property and possibly set/replace it
                string defaultPropertyName = null;
                // Inherited attributes count, so a subclass without its own DefaultProperty takes
                // the one declared on a base control.
                var attributes = attributeKey.GetCustomAttributes(typeof(DefaultPropertyAttribute), true);
                if (attributes.Length > 0)
                {
                    DefaultPropertyAttribute defaultPropertyAttribute = (DefaultPropertyAttribute)attributes[0];
                    defaultPropertyName = defaultPropertyAttribute.Name;
                }

                var adaptableTypes = Registry.GetAdaptableTypes(ReflectedType);

                IEnumerable<string> entangledProperties = null;
                if (adaptableTypes != null)
                {
                    entangledProperties = DataTypeChangeHelper.GetEntangledProperties(adaptableTypes);
                }

                // With neither a default property nor adaptable types the moderator has nothing to
                // answer, so null is cached instead of an empty moderator.
                if (defaultPropertyName == null && adaptableTypes == null)
                {
                    _moderator = null;
                }
                else
                {
                    _moderator = new ControlPropertyTypeModerator(ReflectedType, defaultPropertyName, adaptableTypes, entangledProperties);
                }

                _moderatorCached = true;
                return _moderator;
            }
        }

        /// <summary>
        /// Gets the control type of this control's category whose property has the given data type.
        /// </summary>
        /// <param name="propertyName">The property to adapt.</param>
        /// <param name="propertyType">The new data type of the property.</param>
        /// <returns>The adapted control type, or the current type if no adaptation was found.</returns>
        public Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
        {
            // Falls back to the current type whenever the data type, its compiled type, the
            // moderator or a matching adaptation is missing.
            Type controlType = ReflectedType;
            if (propertyType != null)
            {
                Type compiledType = propertyType.CompiledType;
                if (compiledType != null)
                {
                    var moderator = CreateModerator() as ControlPropertyTypeModerator;
                    if (moderator != null)
                    {
                        Type adaptedType = moderator.FindAdaptation(propertyName.Name, compiledType);
                        controlType = adaptedType ?? controlType;
                    }
                }
            }

            return controlType;
        }

        /// <summary>
        /// Answers binding questions for one control type: its default property, which properties
        /// change type together, and which registered variant exposes a property of a given type.
        /// </summary>
        private class ControlPropertyTypeModerator : IPropertyTypeModerator
        {
            private readonly Type _typeOfTData;
            private readonly IEnumerable<Type> _adaptableTypes;
            private readonly IEnumerable<string> _entangledProperties;

            private string _defaultProperty;

            /// <summary>
            /// Gets the element's default property.
            /// </summary>       
            public string GetDefaultProperty()
            {
                return _defaultProperty;
            }

            public ControlPropertyTypeModerator(Type typeOfTData, string defaultProperty, IEnumerable<Type> adaptableTypes, IEnumerable<string> entangledProperties)
            {
                _typeOfTData = typeOfTData;
                _adaptableTypes = adaptableTypes;
                _entangledProperties = entangledProperties;
                _defaultProperty = defaultProperty;
            }

            /// <summary>
            /// Search for a property in the input type by name.
            /// </summary>
            /// <param name="type">Type to search within.</param>
            /// <param name="propertyName">Property to find.</param>
            /// <returns>The property if it exists in the type, null otherwise.</returns>
            private PropertyInfo FindPropertyByName(Type type, string propertyName)
            {
                return ReflectionHelpers.GetPropertyForType(type, propertyName);
            }

            /// <summary>
            /// Gets the default binding behavior based on the type.
            /// </summary>
            public PropertyBindingBehavior GetPreferredBehavior(string propertyName)
            {
                var propertyInfo = FindPropertyByName(_typeOfTData, propertyName);
                return propertyInfo != null ? new PropertyBindingBehavior(propertyInfo.PropertyType) : null;
            }

            public IEnumerable<string> GetEntangledProperties(string propertyName)
            {
                if (_entangledProperties != null)
                {
                    // Returns the whole entangled set only when the asked property belongs to it;
                    // any other property gets null, not an empty list.
                    if (_entangledProperties.Contains(propertyName))
                    {
                        return _entangledProperties;
                    }
                }

                return null;
            }

            /// <summary>
            /// Find an adaptation of this type that has the given property and with the given type.
            /// </summary>
            public Type FindAdaptation(string propertyName, Type newType)
            {
                if (_adaptableTypes != null)
                {
                    // The first adaptable type in registry order that matches wins, so that order
                    // decides between variants with the same property type.
                    foreach (var dataType in this._adaptableTypes)
                    {
                        var property = FindPropertyByName(dataType, propertyName);
                        // The property type must match exactly; a derived or convertible type does
                        // not count as a fit.
                        if (property != null && property.PropertyType == newType)
                        {
                            return dataType;
                        }
                    }
                }

                return null;
            }

            /// <summary>
            /// Determines if a particular type can be adapted
            /// </summary>
            /// <param name="propertyName">The property to adapt.</param>
            /// <param name="newBehavior">The new behavior of the property.</param>
            /// <returns>A enum of the possible results of the computation.</returns>
            public PropertyTypeCompatibility IsCompatibleBehavior(string propertyName, PropertyBindingBehavior newBehavior)
            {
                if (_adaptableTypes == null)
                {
                    return PropertyTypeCompatibility.NotCompatible;
                }

                // check if array and numeric value
                if (newBehavior.BufferSize > 1)
                {
                    // We do not support array resizing, returning NotEquivalent will cause the wiring to break instead of silently resizing every control on the panel!
                    return PropertyTypeCompatibility.NotEquivalent;
                }

                Type adaptedType = FindAdaptation(propertyName, newBehavior.DataType);
                if (adaptedType == null)
                {
                    return PropertyTypeCompatibility.NotCompatible;
                }

                return PropertyTypeCompatibility.Compatible;
            }

            /// <summary>
            /// Returns the entangled type for the given type
            /// </summary>
            /// <param name="propertyName">The property to adapt to a new type</param>
            /// <param name="newBehavior">The new type of the property</param>
            /// <param name="entangledPropertyName">The entangled property to find the type for</param>
            /// <returns>The entangled property type, or null if one could not be found</returns>
            public Type GetEntangledPropertyType(string propertyName, PropertyBindingBehavior newBehavior, string entangledPropertyName)
            {
                // Callers are expected to have passed IsCompatibleBehavior first; if no adaptation
                // is found, adaptedType is null and the lookup below receives a null type.
                Type adaptedType = FindAdaptation(propertyName, newBehavior.DataType);

                // The property must exist if this method is called
                PropertyInfo entangledPropertyInfo = FindPropertyByName(adaptedType, entangledPropertyName);
                if (entangledPropertyInfo == null)
                {
                    return null;
                }

                return entangledPropertyInfo.PropertyType;
            }
        }

        #endregion IProvidePropertyBindingBehavior

        /// <summary>
        /// Non-generic base so that a helper created by reflection for any source and target pair
        /// can be called without knowing its type arguments.
        /// </summary>
        private abstract class ValueHelper
        {
            public abstract Object ConvertRange(Object propertyValue, Boolean sourceAllowsInfinity, Boolean targetAllowsInfinity);
            public abstract Object ConvertValue(Object propertyValue, Boolean sourceAllowsInfinity, Boolean targetAllowsInfinity);
            public abstract Object ConvertInterval(Object propertyValue);
        }

        private class ValueHelper<TSource, TTarget> : ValueHelper
        {
            /// <summary>
            /// The static fields are per closed generic type, so each source and target pair caches
            /// its own descriptors.
            /// </summary>
            private static IDataTypeDescriptor<TSource> _descriptorSource;
            private static IDataTypeDescriptor<TTarget> _descriptorTarget;

            private static IDataTypeDescriptor<TSource> DescriptorSource
            {
                get
                {
                    if (_descriptorSource == null)
                    {
                        _descriptorSource = DataTypeDescriptors.GetDescriptorInstance<TSource>();
                    }
                    return _descriptorSource;
                }
            }

            private static IDataTypeDescriptor<TTarget> DescriptorTarget
            {
                get
                {
                    if (_descriptorTarget == null)
                    {
                        _descriptorTarget = DataTypeDescriptors.GetDescriptorInstance<TTarget>();
                    }
                    return _descriptorTarget;
                }
            }

            /// <summary>
            /// Extremes carry over as extremes: a source range from negative to positive infinity
            /// becomes the target's own infinities, or its Min and Max values when the target has
            /// no infinity.
            /// </summary>
            public override Object ConvertRange(Object propertyValue, Boolean sourceAllowsInfinity, Boolean targetAllowsInfinity)
            {
                Range<TSource> range = (Range<TSource>)propertyValue;

                IOpComparison<TSource> compareSource = DescriptorSource as IOpComparison<TSource>;
                Boolean minimumIsExtreme = IsExtremeMinimum(sourceAllowsInfinity, range.Minimum, compareSource);
                Boolean maximumIsExtreme = IsExtremeMaximum(sourceAllowsInfinity, range.Maximum, compareSource);

                var newMin = CalculateNewMinimum(targetAllowsInfinity, range.Minimum, minimumIsExtreme);
                var newMax = CalculateNewMaximum(targetAllowsInfinity, range.Maximum, maximumIsExtreme);

                IOpComparison<TTarget> compareTarget = DescriptorTarget as IOpComparison<TTarget>;
                // A range that collapses or inverts after conversion is dropped by returning null
                // rather than producing an empty or reversed range.
                if (compareTarget.Compare(newMin, newMax) >= 0)
                {
                    return null;
                }

                Range<TTarget> newRange = new Range<TTarget>(newMin, newMax);
                return newRange;
            }

            public override Object ConvertValue(Object propertyValue, Boolean sourceAllowsInfinity, Boolean targetAllowsInfinity)
            {
                TSource value = (TSource)propertyValue;

                IOpComparison<TSource> compareSource = DescriptorSource as IOpComparison<TSource>;
                Boolean minimumIsExtreme = IsExtremeMinimum(sourceAllowsInfinity, value, compareSource);
                // A value already found to be the minimum is not tested against the maximum, so
                // one value is never treated as both.
                Boolean maximumIsExtreme = !minimumIsExtreme && IsExtremeMaximum(sourceAllowsInfinity, value, compareSource);

                if (minimumIsExtreme)
                {
                    // Value has previously been set to a minimum (negative infinity). Keep this set when resizing.
                    return CalculateNewMinimum(targetAllowsInfinity, value, minimumIsExtreme);
                }
                else if (maximumIsExtreme)
                {
                    // Value has previously been set to a maximum (positive infinity). Keep this set when resizing.
                    return CalculateNewMaximum(targetAllowsInfinity, value, maximumIsExtreme);
                }

                // Ordinary values are converted directly; only the extremes are remapped.
                return Convert(value);
            }

            public override Object ConvertInterval(Object propertyValue)
            {
                TSource value = (TSource)propertyValue;
                TTarget result = Convert(value);

                var numericTarget = DescriptorTarget as IOpNumeric<TTarget>;
                var compareTarget = DescriptorTarget as IOpComparison<TTarget>;
                // An interval of zero is replaced by one, so converting 0.4 to an integer type,
                // which rounds to 0, gives an interval of 1 instead of 0.
                if (compareTarget != null && numericTarget != null
                    && compareTarget.Compare(result, numericTarget.Zero) == 0)
                {
                    return numericTarget.One;
                }

                return result;
            }

            private static TSource Round(TSource oldValue)
            {
                IOpContinuous<TSource> sourceInput = (DescriptorSource as IOpContinuous<TSource>);
                IOpContinuous<TTarget> targetInput = (DescriptorTarget as IOpContinuous<TTarget>);
                // Rounding happens only from a continuous source to a non-continuous target, so
                // 2.6 becomes 3 before an integer conversion while conversions between two
                // floating types keep their fractions.
                if ((null != sourceInput) && (null == targetInput))
                {
                    return sourceInput.Round(oldValue);
                }
                else
                {
                    return oldValue;
                }
            }

            private static TTarget Convert(TSource oldValue)
            {
                // The source descriptor's conversion is preferred and the target's is the
                // fallback; if neither exists the value goes through its string form.
                var conversionOp = (DescriptorSource as IOpConversion<TSource, TTarget>)
                    ?? (DescriptorTarget as IOpConversion<TSource, TTarget>);

                // If no conversion path applies, the result stays at the target's default value.
                var target = default(TTarget);
                if (conversionOp != null)
                {
                    conversionOp.TryConvert(Round(oldValue), out target);
                }
                else
                {
                    // Source is enum or allows conversion to some other type like another enum
                    var conversionFromStringOp = DescriptorSource as IOpConversion<TSource, string>;
                    var formatOp = DescriptorTarget as IOpFormat<TTarget>;
                    if (conversionFromStringOp != null && formatOp != null)
                    {
                        string toString;
                        conversionFromStringOp.TryConvert(Round(oldValue), out toString);
                        try
                        {
                            target = formatOp.Parse(toString, null, null);
                        }
                        catch (OverflowException)
                        {
                            var targetAsBounded = DescriptorTarget as IOpBounded<TTarget>;
                            if (targetAsBounded != null)
                            {
                                // in case of overflow, use min/max value
                                Boolean isSigned = (DescriptorSource as IOpSigned<TSource>) != null && (DescriptorSource as IOpSigned<TSource>).Sign(oldValue) < 0;
                                target = isSigned ? targetAsBounded.MinValue : targetAsBounded.MaxValue;
                            }
                        }
                    }
                }

                return target;
            }

            private static TTarget CalculateNewMinimum(Boolean targetAllowsInfinity, TSource oldMinimum, Boolean extremeMinimum)
            {
                var infinityTarget = DescriptorTarget as IOpInfinity<TTarget>;
                var annihilatorTarget = DescriptorTarget as IOpSigned<TTarget>;
                var boundedDescriptorTarget = DescriptorTarget as IOpBounded<TTarget>;

                if (extremeMinimum)
                {
                    // Negative infinity is built by negating positive infinity, so both the
                    // infinity and the sign operations are needed; without either the bounded
                    // minimum is used.
                    if (targetAllowsInfinity && (infinityTarget != null && annihilatorTarget != null))
                    {
                        // Set to negative infinity instead of TargetType.Min
                        return annihilatorTarget.Negate(infinityTarget.Infinity);
                    }
                }
                if (extremeMinimum && boundedDescriptorTarget != null)
                {
                    return boundedDescriptorTarget.MinValue;
                }

                return Convert(oldMinimum);
            }

            private static TTarget CalculateNewMaximum(Boolean targetAllowsInfinity, TSource oldMaximum, Boolean extremeMaximum)
            {
                var infinityTarget = DescriptorTarget as IOpInfinity<TTarget>;
                var boundedDescriptorTarget = DescriptorTarget as IOpBounded<TTarget>;

                if (extremeMaximum)
                {
                    if (targetAllowsInfinity && infinityTarget != null)
                    {
                        return infinityTarget.Infinity;
                    }
                }
                if (extremeMaximum && boundedDescriptorTarget != null)
                {
                    return boundedDescriptorTarget.MaxValue;
                }

                return Convert(oldMaximum);
            }

            private static Boolean IsExtremeMinimum(Boolean sourceAllowsInfinity, TSource oldMinimum, IOpComparison<TSource> compareOp)
            {
                Boolean extremeMinimum = false;
                var infinitySource = compareOp as IOpInfinity<TSource>;

                var annihilatorSource = compareOp as IOpSigned<TSource>;
                if (sourceAllowsInfinity && infinitySource != null && annihilatorSource != null)
                {
                    // When the source allows infinity, only negative infinity counts as the
                    // extreme minimum and the type's MinValue does not.
                    extremeMinimum = compareOp.Compare(oldMinimum, annihilatorSource.Negate(infinitySource.Infinity)) == 0;
                }
                else
                {
                    var boundedDescriptorSource = compareOp as IOpBounded<TSource>;
                    if (boundedDescriptorSource != null)
                    {
                        extremeMinimum = compareOp.Compare(oldMinimum, boundedDescriptorSource.MinValue) == 0;
                    }
                }
                return extremeMinimum;
            }

            private static Boolean IsExtremeMaximum(Boolean sourceAllowsInfinity, TSource oldMaximum, IOpComparison<TSource> compareOp)
            {
                Boolean extremeMaximum = false;
                var infinitySource = compareOp as IOpInfinity<TSource>;
                if (sourceAllowsInfinity && infinitySource != null)
                {
                    extremeMaximum = compareOp.Compare(oldMaximum, infinitySource.Infinity) == 0;
                }
                else
                {
                    var boundedDescriptorSource = compareOp as IOpBounded<TSource>;
                    if (boundedDescriptorSource != null)
                    {
                        extremeMaximum = compareOp.Compare(oldMaximum, boundedDescriptorSource.MaxValue) == 0;
                    }
                }
                return extremeMaximum;
            }
        }

        /// <summary>
        /// Modeling property definition for InteractionMode.
        /// </summary>
        private static readonly PropertyIdentifier _interactionModeId = new PropertyIdentifier("InteractionMode");

        /// <summary>
        /// Determines if the element is a control or if it is an indicator.
        /// </summary>
        /// <returns>True if the element is a control, false if it is an
        /// indicator or null if unable to be determined.</returns>
        public override bool? IsControl()
        {
            // Elements without an InteractionMode property are neither control nor indicator, so
            // null is returned.
            if (PropertyExists(_interactionModeId))
            {
                if (this.IsValuePropertySet(_interactionModeId))
                {
                    // Zero is the indicator mode; any nonzero flag combination counts as a
                    // control.
                    return (int)GetValueProperty(_interactionModeId) != 0;
                }
                else
                {
                    // An unset InteractionMode means the default, which is treated as a control.
                    return true;
                }
            }
            return null;
        }

        /// <summary>
        /// Switches the control to be a control or an indicator.
        /// </summary>
        /// <param name="toIndicator">If true, the property will be set to Indicator,
        /// otherwise, it will set to the LabVIEW default control mode.
        /// Additional modes need to be handled by the code based on the controls'
        /// designer capabilities.</param>
        /// <returns>True if the control could be converted, otherwise false.</returns>
        public override bool SwitchControlAndIndicator(bool toIndicator)
        {
            var enumType = GetPropertyType(_interactionModeId);
            int controlModeInts = 0;
            if (!toIndicator)
            {
                // When changing to a control, we need to find out how many
                // flags there are and include each one.  We know that the
                // last flag will be the power of 2 that is equal to the
                // count of the flags, so we find it by sucessively
                // multiplying by 2 until the value is no longer defined.
                for (int mode = 1; Enum.IsDefined(enumType, mode); mode *= 2)
                {
                    controlModeInts += mode;
                }
            }

            // Indicator mode writes zero, clearing every flag.
            SetValueProperty(_interactionModeId, Enum.ToObject(enumType, controlModeInts));
            return true;
        }

        #region IPropertyEditorConverter

        /// <summary>
        /// Converter implementation so that this proxy can participate in converting
        /// properties between controls.  Most of the adaptation is handled by
        /// the framework, this is used to convert Max/Min properties.
        /// </summary>
        /// <param name="propertyValue">Property value being converted.</param>
        /// <param name="property">Property definition being converted.</param>
        /// <param name="destinationType">Data type for the value.</param>
        /// <param name="source">Proxy being converted.</param>
        /// <param name="newValue">Converted property value.</param>
        /// <returns>True if conversion succeeded, otherwise false.</returns>
        protected override bool TryConvertPropertyValue(object propertyValue,
            PropertyIdentifier property, Type destinationType, XamlElement source,
            out object newValue)
        {
            var isMaxMin = (property.FullName == "Minimum" || property.FullName == "Maximum");
            var isInterval = property.FullName == "Interval";
            if (isMaxMin || isInterval)
            {
                // The helper is built for the runtime type of the old value and the new property
                // type, for example Double to Int32.
                Type sourceType = propertyValue.GetType();

                // Search for optimized ValueHelper for the given types of source and target
                var helperType = typeof(ValueHelper<,>).MakeGenericType(sourceType, destinationType);
                var helper = Activator.CreateInstance(helperType) as ValueHelper;
                if (helper != null)
                {
                    // A null from the helper means the conversion failed; the method then reports
                    // false instead of passing the value to the base converter.
                    newValue = null;

                    if (isMaxMin)
                    {
                        // Infinity is treated as a real limit only on NumericTextBox-based
                        // controls, checked separately for the old and the new control.
                        newValue = helper.ConvertValue(propertyValue,
                            source.ReflectedType.TypeInheritsFromAnyGenericDefinition(typeof(NumericTextBox<>)),
                            this.ReflectedType.TypeInheritsFromAnyGenericDefinition(typeof(NumericTextBox<>)));
                    }
                    else if (isInterval)
                    {
                        newValue = helper.ConvertInterval(propertyValue);
                    }

                    return newValue != null;
                }
            }

            return base.TryConvertPropertyValue(propertyValue, property,
                destinationType, source, out newValue);
        }

        #endregion
    }
}
