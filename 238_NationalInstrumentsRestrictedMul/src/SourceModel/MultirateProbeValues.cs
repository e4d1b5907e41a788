/*
 * Gathers a probe's data as a flat list of scalar values. Each AddValue call unpacks arrays into
 * their elements. ProbeValue returns the collected values as a typed array, and FormatTextValue
 * renders them as delimited text, grouping them by the array length when the data type is a
 * one-dimensional fixed-size array. Clear empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// A class that keeps a set of values associated with a multirate probe, manages them and formats the probe data in a single readable format.
    /// </summary>
    public class MultirateProbeValues
    {
        public static readonly string DefaultFormattedText = LocalizedStrings.MultirateProbeValues_NoData;
        /// <summary>
        /// An array adds each of its elements in enumeration order, so a 3-element array adds three
        /// entries. Any other value, including null, adds one entry.
        /// </summary>
        public void AddValue(object value)
        {
            var arrayValue = value as Array;
            if (arrayValue != null)
            {
                foreach (var scalarValue in arrayValue)
                {
                    _cachedScalarValues.Add(scalarValue);
                }
            }
            else
            {
                _cachedScalarValues.Add(value);
            }
        }

        public object ProbeValue
        {
            get
            {
                // With nothing collected, returns an empty object array instead of null.
                if (!_cachedScalarValues.Any())
                {
                    return _cachedScalarValues.ToArray();
                }

                Array probeValuesArray;
                // The array's element type is chosen from the first value only. If the first value
                // is a Number, the result is a Number array; if it is a ComplexNumber, a
                // ComplexNumber array; otherwise an object array.
                if (_cachedScalarValues.First() is Number)
                {
                    probeValuesArray = new Number[_cachedScalarValues.Count];
                }
                else if (_cachedScalarValues.First() is ComplexNumber)
                {
                    probeValuesArray = new ComplexNumber[_cachedScalarValues.Count];
                }
                else
                {
                    probeValuesArray = new object[_cachedScalarValues.Count];
                }

                _cachedScalarValues.ForEach((scalarValue, i) => probeValuesArray.SetValue(scalarValue, i));

                return probeValuesArray;
            }
        }

        public void Clear()
        {
            _cachedScalarValues.Clear();
        }

        public string FormatTextValue(ValriTor dataType)
        {
            // With nothing collected, returns the localized no-data text instead of an empty
            // string.
            if (!_cachedScalarValues.Any())
            {
                return DefaultFormattedText;
            }

            bool needsDataDelimiter = false;
            var msg = new StringBuilder();
            foreach (var value in SplitValuesIntoFormattedTokens(dataType))
            {
                // The delimiter goes only between tokens, never before the first or after the
                // last.
                if (needsDataDelimiter)
                {
                    msg.Append(SharedConstants.DataDelimiter);
                }

                msg.Append(value);
                needsDataDelimiter = true;
            }

            return msg.ToString();
        }

        private IEnumerable<string> SplitValuesIntoFormattedTokens(ValriTor dataType)
        {
            // For a fixed size of 2 and values a, b, c, d, this yields "[a<delimiter>b]" and then
            // "[c<delimiter>d]".
            if (dataType.IsOneDimFixedSizeArray())
            {
                var elementsPerToken = dataType.GetOneDimFixedSize();
                int arrayElementCount = 0;
                var tokenValues = new List<string>();
                foreach (var val in _cachedScalarValues)
                {
                    tokenValues.Add(DataDisplayHelper.DataToDisplayString(val, 1000, dataType));
                    arrayElementCount++;
                    if (arrayElementCount == elementsPerToken)
                    {
                        yield return "[" + string.Join(SharedConstants.DataDelimiter, tokenValues) + "]";
                        // Counter and list are reset so the next group starts fresh.
                        arrayElementCount=0;
                        tokenValues.Clear();
                    } 
                }
            }
            else
            {
                // Any other data type yields each scalar as its own token.
                foreach (var val in _cachedScalarValues)
                {
                    yield return DataDisplayHelper.DataToDisplayString(val, 1000, dataType);
                }
            }
        }

        private readonly List<object> _cachedScalarValues = new List<object>();
    }
}
