/*
 * Guards edits to the Minimum or Maximum of progress bar models in the property panel.
 * CanSetValueOnElements accepts a new bound only when every selected model would keep minimum
 * strictly below maximum. Each model's stored bounds are converted to the edited value's runtime
 * type with ConvertValue and then compared through Compare, both reached through the static
 * _compare and _convert makers. No setter is overridden, so the base class writes the accepted
 * value and the progress bar's current value is not adjusted here.
 * ProgressBarMinMaxPropertySymbolModelCreator builds instances.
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
    /// <summary>Property data model for the minimum and maximum of progress bar models.
    /// The minimum can only be set below the maximum and the maximum only above the minimum.</summary>
    public class ProgressBarMinMaxPropertySymbolDataModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// Gets an instance of <see cref="PropertySymbolDataModelCreator"/>.
        /// </summary>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            // All callers share the single creator held in _creator.
            return _creator;
        }

        private static readonly ProgressBarMinMaxPropertySymbolModelCreator _creator = new ProgressBarMinMaxPropertySymbolModelCreator();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="models">UI models to attach to this property data model</param>
        /// <param name="property">Property symbol to attach to this property data model</param>
        public ProgressBarMinMaxPropertySymbolDataModel(
            IEnumerable<Element> models,
            PropertySymbol property)
            : base(models, property)
        {
        }

        /// <inheritdoc/>
        protected override bool CanSetValueOnElements(object value)
        {
            // One failing model, including any model that is not a progress bar, rejects the edit;
            // an empty selection accepts it.
            return Models.All(model => CanSetValueOnElement(model, value));
        }

        private static int Compare<TValue>(TValue left, TValue right)
        {
            // Requires the descriptor for TValue to support comparison; there is no
            // undefined-value check, so the descriptor's result is returned as is.
            var descriptor = DataTypeDescriptors.GetDescriptorInstance<TValue>() as IOpComparison<TValue>;
            return descriptor.Compare(left, right);
        }

        private bool CanSetValueOnElement(Element model, object value)
        {
            var progressBarModel = model as LVProgressBarModel;
            if (progressBarModel != null)
            {
                var valueType = value.GetType();
                var comparison = _compare.Make(valueType);
                // The bounds are boxed so they can be converted and passed to the object-typed
                // delegates.
                var max = (object)progressBarModel.Maximum;
                var min = (object)progressBarModel.Minimum;

                var maxType = max.GetType();
                var minType = min.GetType();

                if (max.GetType() != valueType)
                {
                    max = _convert.Make(valueType, maxType)(max);
                }

                if (min.GetType() != valueType)
                {
                    min = _convert.Make(valueType, minType)(min);
                }

                // Example: with a Maximum of 100, a new Minimum of 20 compares negative and is
                // accepted, while 100 or 150 is rejected because the test is strict.
                if (Identifier == LVProgressBarModel.MinimumSymbol)
                {
                    if (comparison(value, max) < 0)
                    {
                        return true;
                    }
                }
                else if (Identifier == LVProgressBarModel.MaximumSymbol)
                {
                    // With a Minimum of 0, a new Maximum of 0 is rejected and 1 is accepted.
                    if (comparison(value, min) > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Make(type) yields a delegate for Compare on that runtime type; _convert takes the target
        /// type first and the source type second.
        /// </summary>
        private static readonly IGenericMaker<Func<object, object, int>> _compare =
        GenericMemberUtility.CreateMethodMaker<object, object, int>(
            () => Compare<object>(null, null));
        private static readonly IGenericMaker<Func<object, object>> _convert =
        GenericMemberUtility.CreateMethodMaker<object, object>(
            () => ConvertValue<object, object>(null));

        private static object ConvertValue<TNewValue, TOldValue>(TOldValue oldValue)
        {
            TNewValue newValue = default(TNewValue);

            var oldContinuousDescriptor = DataTypeDescriptors.GetDescriptorInstance<TOldValue>() as IOpContinuous<TOldValue>;
            var newContinuousDescriptor = DataTypeDescriptors.GetDescriptorInstance<TNewValue>() as IOpContinuous<TNewValue>;

            // Values of a continuous type are rounded with their own descriptor before conversion
            // to a non-continuous type.
            if (oldContinuousDescriptor != null && newContinuousDescriptor == null)
            {
                oldValue = oldContinuousDescriptor.Round(oldValue);
            }

            var converter = DataTypeDescriptors.GetConverter<TOldValue, TNewValue>();

            if (converter != null)
            {
                // Any result but Unsupported counts as success; the assert fires only in debug
                // builds, and newValue is returned either way.
                var success = converter.TryConvert(oldValue, out newValue) != ConversionResult.Unsupported;
                Debug.Assert(success, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Unable to perform conversion"));
            }
            else
            {
                // Convert.ChangeType with invariant culture is the fallback when no descriptor
                // converter exists.
                newValue = (TNewValue)Convert.ChangeType(oldValue, typeof(TNewValue), CultureInfo.InvariantCulture);
            }
            return newValue;
        }
    }

    /// <summary>
    /// Interface for ProgressBarMinMaxPropertySymbolDataModel creation.
    /// </summary>
    public class ProgressBarMinMaxPropertySymbolModelCreator : PropertySymbolDataModelCreator
    {
        /// <inheritdoc />
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            // The type and transaction arguments are unused.
            return new ProgressBarMinMaxPropertySymbolDataModel(models, property);
        }
    }
}
