/*
 * Guards and applies edits to the Minimum or Maximum property of numeric control models in the
 * property panel. CanSetValueOnElements accepts a new bound only when every selected model would
 * keep minimum strictly below maximum. SetValueOnOneElement stores the bound and then pulls the
 * control's current Value inside it. Both paths compare through Compare, and when a stored value's
 * runtime type differs from the edited value's type they first convert it with ConvertValue. The
 * static _compare and _convert makers supply these generic methods on runtime types, and
 * MinMaxPropertySymbolModelCreator builds the instances.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Property data model for the minimum and maximum of numeric control models
    /// </summary>
    public class MinMaxPropertySymbolDataModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="models">UI models to attach to this property data model</param>
        /// <param name="property">Property symbol to attach to this property data model</param>
        public MinMaxPropertySymbolDataModel(
            IEnumerable<Element> models,
            PropertySymbol property)
            : base(models, property)
        {
        }
        
        /// <summary>
        /// Gets an instance of <see cref="PropertySymbolDataModelCreator"/>.
        /// </summary>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            // Every caller gets the same creator instance held in _creator.
            return _creator;
        }

        private static readonly MinMaxPropertySymbolModelCreator _creator = new MinMaxPropertySymbolModelCreator();

        /// <summary>
        /// Gets a value indicating whether all the elements can be set to this value
        /// </summary>
        /// <param name="value">The value being set</param>
        protected override bool CanSetValueOnElements(object value)
        {
            // All selected models must accept the value: one non-numeric model, or one whose
            // bounds would break the ordering, rejects the whole edit, while an empty selection
            // accepts it.
            return Models.All(model => CanSetValueOnElement(model, value));
        }

        /// <summary>
        /// Sets the value on the <paramref name="model"/>
        /// </summary>
        /// <param name="model">The model to set the value on</param>
        /// <param name="value">The value to set</param>
        protected override void SetValueOnOneElement(Element model, object value)
        {
            // The base stores the bound itself first; the clamp below only adjusts Value and runs
            // only for numeric control models.
            base.SetValueOnOneElement(model, value);
            var numericModel = model as NumericControlModel;
            if (numericModel != null)
            {
                var valueType = value.GetType();
                var comparison = _compare.Make(valueType);
                var currentValue = numericModel.Value;
                var currentValueType = currentValue.GetType();

                // Value is converted to the edited type so both comparison arguments share one
                // type, for example an integer Value against a double bound.
                if (currentValueType != valueType)
                {
                    currentValue = _convert.Make(valueType, currentValueType)(currentValue);
                }
                int result;

                if (Identifier == NumericControlModel.MaximumSymbol)
                {
                    // Example: a new Maximum of 10 with Value 12 compares as positive, so Value
                    // drops to 10; a null result from Compare counts as 0 and leaves Value
                    // untouched.
                    result = comparison(currentValue, value).GetValueOrDefault();
                    if (result > 0)
                    {
                        numericModel.Value = value;
                    }
                }
                if (Identifier == NumericControlModel.MinimumSymbol)
                {
                    // Example: a new Minimum of 5 with Value 3 compares as negative, so Value
                    // rises to 5.
                    result = comparison(currentValue, value).GetValueOrDefault();
                    if (result < 0)
                    {
                        numericModel.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Make(type) yields a delegate for Compare on that runtime type, so boxed values can be
        /// compared without knowing their type at compile time; _convert does the same for
        /// ConvertValue, taking the target type first and the source type second.
        /// </summary>
        private static readonly IGenericMaker<Func<object, object, int?>> _compare =
            GenericMemberUtility.CreateMethodMaker<object, object, int?>(
                () => Compare<object>(null, null));
        private static readonly IGenericMaker<Func<object, object>> _convert =
            GenericMemberUtility.CreateMethodMaker<object, object>(
                () => ConvertValue<object, object>(null));

        private static int? Compare<TValue>(TValue left, TValue right)
        {
            var descriptor = (IOpComparison<TValue>)DataTypeDescriptors.GetDescriptorInstance<TValue>();
            // Returns null when the left value is not defined for its type; callers turn null into
            // 0, which neither clamps Value nor permits an edit.
            if (!descriptor.IsDefined(left))
            {
                return null; // error condition (can occur if the old value is no longer a valid option)
            }
            return descriptor.Compare(left, right);
        }

        private bool CanSetValueOnElement(Element model, object value)
        {
            var numericModel = model as NumericControlModel;
            if (numericModel != null)
            {
                var valueType = value.GetType();
                var comparison = _compare.Make(valueType);
                var max = numericModel.Maximum;
                var min = numericModel.Minimum;

                var maxType = max.GetType();
                var minType = min.GetType();

                // Both stored bounds are converted to the edited value's type before they are
                // compared.
                if (max.GetType() != valueType)
                {
                    max = _convert.Make(valueType, maxType)(max);
                }

                if (min.GetType() != valueType)
                {
                    min = _convert.Make(valueType, minType)(min);
                }

                int result;
                if (Identifier == NumericControlModel.MinimumSymbol)
                {
                    // The comparison is strict, so a Minimum equal to the current Maximum is
                    // rejected, as is a Minimum of 20 against a Maximum of 10.
                    result = comparison(value, max).GetValueOrDefault();
                    if (result < 0)
                    {
                        return true;
                    }
                }
                if (Identifier == NumericControlModel.MaximumSymbol)
                {
                    result = comparison(value, min).GetValueOrDefault();
                    if (result > 0)
                    {
                        return true;
                    }
                }
            }
            // Non-numeric models, and values that fail their check, end here.
            return false;
        }

        private static object ConvertValue<TNewValue, TOldValue>(TOldValue oldValue)
        {
            TNewValue newValue;

            var oldContinuousDescriptor = DataTypeDescriptors.GetDescriptorInstance<TOldValue>() as IOpContinuous<TOldValue>;
            var newContinuousDescriptor = DataTypeDescriptors.GetDescriptorInstance<TNewValue>() as IOpContinuous<TNewValue>;

            // A value of a continuous type is rounded with its own descriptor before it becomes a
            // non-continuous type, for example a double bound converted for an integer edit.
            if (oldContinuousDescriptor != null && newContinuousDescriptor == null)
            {
                oldValue = oldContinuousDescriptor.Round(oldValue);
            }

            var converter = DataTypeDescriptors.GetConverter<TOldValue, TNewValue>();

            if (converter != null)
            {
                // Any result other than Unsupported counts as success; the assert fires only in
                // debug builds, and whatever TryConvert produced is returned either way.
                var success = converter.TryConvert(oldValue, out newValue) != ConversionResult.Unsupported;
                Debug.Assert(success, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Unable to perform conversion"));
            }
            else
            {
                // Without a registered converter, Convert.ChangeType does the conversion with
                // invariant culture and throws if the types cannot be converted.
                newValue = (TNewValue)Convert.ChangeType(oldValue, typeof(TNewValue), CultureInfo.InvariantCulture);
            }
            return newValue;
        }
    }

    /// <summary>
    /// Interface for MinMaxPropertySymbolDataModel creation.
    /// </summary>
    public class MinMaxPropertySymbolModelCreator : PropertySymbolDataModelCreator
    {
        /// <inheritdoc />
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            // The type and transaction arguments are not used here.
            return new MinMaxPropertySymbolDataModel(models, property);
        }
    }
}
