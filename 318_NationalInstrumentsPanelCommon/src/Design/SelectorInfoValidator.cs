/*
 * Checks a list of selector choices and returns the first problem found as a DataModelErrorInfo
 * naming the item, or NoError. A first pass flags display texts that are empty after an edit or
 * repeated, and for radio-button selectors does the same for override texts. A second pass
 * converts each value's string form, kept as is for string-typed selectors and parsed by ops
 * otherwise. It flags unparsable or repeated values, with repeats found by a HashSet using
 * ValueComparer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.PanelCommon.Design
{
    public static class SelectorInfoValidator
    {
        /// <summary>
        /// Shared success result with no item attached.
        /// </summary>
        public static readonly DataModelErrorInfo NoError = new DataModelErrorInfo(SelectorInfoError.None, null);

        public static DataModelErrorInfo ValidateDataCore(
            ISelectorModel selectorModel,
            ISelectorNumericOperations ops,
            Collection<SelectorInfoDataModel> infoItems)
        {
            // A missing list counts as valid.
            if (infoItems is null)
            {
                return NoError;
            }

            var displaySet = new HashSet<string>();
            var overrideDisplaySet = new HashSet<string>();
            var validateOverrideDisplayValues = selectorModel is IRadioButtonSelectorModel;

            foreach (var item in infoItems)
            {
                // A choice with a null Value stops validation at once with NoError, so items after
                // it are not checked in either pass.
                if (item.Value is null)
                {
                    return NoError;
                }

                var error = SelectorInfoError.None;

                var displayValue = item.DisplayValue.ToString();
                // Empty text is an error only once OldDisplayValue shows it was edited; otherwise
                // a first empty text passes and a second fails as a repeat. Example: texts "A",
                // "B", "A" flag the third item.
                if ((displayValue.IsEmpty() && item.OldDisplayValue is not null) || !displaySet.Add(displayValue))
                {
                    error |= SelectorInfoError.DuplicateDisplayValue;
                }

                if (validateOverrideDisplayValues)
                {
                    var displayValueOverride = item.DisplayValueOverride.ToString();

                    if ((displayValueOverride.IsEmpty() && item.OldDisplayValueOverride is not null) || !overrideDisplaySet.Add(displayValueOverride))
                    {
                        error |= SelectorInfoError.DuplicateDisplayValueOverride;
                    }
                }

                // Both duplicate flags can be set together for one item.
                if (error != SelectorInfoError.None)
                {
                    return new DataModelErrorInfo(error, item);
                }
            }

            var valueSet = new HashSet<object>(new ValueComparer(ops));
            // Reached only when all items passed the text checks and none had a null Value, so
            // item.Value below is never null.
            foreach (var item in infoItems)
            {
                var translated = item.Value.ToString();
                // Only an Error result is rejected; any other ConversionResult keeps the converted
                // value.
                if (TryConvertValue(selectorModel, ops, translated, out var value) == ConversionResult.Error)
                {
                    return new DataModelErrorInfo(SelectorInfoError.CannotParseValue, item);
                }

                if (!valueSet.Add(value))
                {
                    return new DataModelErrorInfo(SelectorInfoError.DuplicateValue, item);
                }
            }

            return NoError;
        }

        private static ConversionResult TryConvertValue(
            ISelectorModel selectorModel,
            ISelectorNumericOperations ops,
            string inputValue,
            out object outputValue)
        {
            var conversionResult = ConversionResult.Error;

            if (selectorModel.ValueType.IsString())
            {
                outputValue = inputValue;
                conversionResult = ConversionResult.Success;
            }
            else
            {
                conversionResult = ops.TryConvert(inputValue, out outputValue);
            }

            return conversionResult;
        }

        private sealed class ValueComparer : IEqualityComparer<object>
        {
            private readonly ISelectorNumericOperations _ops;

            public ValueComparer(ISelectorNumericOperations ops)
            {
                _ops = ops;
            }

            bool IEqualityComparer<object>.Equals(object x, object y)
            {
                // Two strings compare by current culture, so values that culture treats as equal
                // count as repeats. Any other pair, including a string against a number, goes to
                // ops.Compare.
                if (x is string && y is string)
                {
                    return StringComparer.CurrentCulture.Compare(x, y) == 0;
                }

                return _ops.Compare(x, y) == 0;
            }

            /// <summary>
            /// Strings hash under the current culture; other values share one hash code so that
            /// any values the numeric compare finds equal land in the same bucket.
            /// </summary>
            int IEqualityComparer<object>.GetHashCode(object obj)
            {
                if (obj is string text)
                {
                    return StringComparer.CurrentCulture.GetHashCode(text);
                }

                return 0;
            }
        }
    }
}
