/*
 * Supplies comparison, numeric constants, formatting and parsing for Mirror<TData> by passing the
 * wrapped Value to the TOperations descriptor. Compare is the only member that reads IsMirrored:
 * mirrored values order in reverse among themselves, and all of them sort below unmirrored ones.
 * The constants and parse results wrap the inner value with false as the flag argument. Formatting
 * writes only Value, so a value's IsMirrored state is not carried through text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines a set of operations on the Mirror type.
    /// </summary>
    /// <typeparam name="TData">Underlying data type.</typeparam>
    /// <typeparam name="TOperations">Type of the descriptor of <typeparamref name="TData"/>.</typeparam>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes",
        Justification = "Internal type")]
    [StructLayout(LayoutKind.Sequential)]
    internal struct MirrorDescriptor<TData, TOperations> :
        IOpComparison<Mirror<TData>>,
        IOpNumeric<Mirror<TData>>,
        IOpFormat<Mirror<TData>>,
        IDataTypeDescriptor<Mirror<TData>>, IOpConversion<string, Mirror<TData>>
        where TOperations : struct, 
          IDataTypeDescriptor<TData>,
          IOpComparison<TData>,
          IOpNumeric<TData>,
          IOpFormat<TData>
    {
        /// <summary>
        /// Never assigned, so each call runs on the default value of TOperations, copied into a
        /// local first.
        /// </summary>
        private static readonly TOperations _ops;

        #region IOpNumeric Members

        /// <summary>
        /// Wraps the inner One with false as the second constructor argument; Zero and
        /// SmallestPositiveValue follow the same pattern.
        /// </summary>
        public Mirror<TData> One
        {
            get
            {
                var ops = MirrorDescriptor<TData, TOperations>._ops;
                return new Mirror<TData>(ops.One, false); 
            }
        }

        public Mirror<TData> SmallestPositiveValue
        {
            get
            {
                var ops = MirrorDescriptor<TData, TOperations>._ops;
                return new Mirror<TData>(ops.SmallestPositiveValue, false); 
            }
        }

        public Mirror<TData> Zero
        {
            get
            {
                var ops = MirrorDescriptor<TData, TOperations>._ops;
                return new Mirror<TData>(ops.Zero, false); 
            }
        }

        #endregion

        #region IOpComparison Members

        public int Compare(Mirror<TData> left, Mirror<TData> right)
        {
            // When both are mirrored the arguments are swapped, so inner values 1 and 2 give a
            // positive result instead of a negative one.
            if(left.IsMirrored && right.IsMirrored)
            {
                var ops = MirrorDescriptor<TData, TOperations>._ops;
                return ops.Compare(right.Value, left.Value);
            }
            if(!left.IsMirrored && !right.IsMirrored)
            {
                var ops = MirrorDescriptor<TData, TOperations>._ops;
                return ops.Compare(left.Value, right.Value);
            }
            // With mixed flags the unmirrored side is always greater, whatever the inner values,
            // so mirrored values sort first.
            if(!left.IsMirrored)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// IsDefined and IsInfinite ignore the flag and test only Value.
        /// </summary>
        public bool IsDefined(Mirror<TData> value)
        {
            var ops = MirrorDescriptor<TData, TOperations>._ops;
            return ops.IsDefined(value.Value);
        }

        public bool IsInfinite(Mirror<TData> value)
        {
            var ops = MirrorDescriptor<TData, TOperations>._ops;
            return ops.IsInfinite(value.Value);
        }

        /// <summary>
        /// Only Value is formatted; IsMirrored is not written.
        /// </summary>
        public string ToString(Mirror<TData> value, string format, IFormatProvider formatProvider)
        {
            var ops = MirrorDescriptor<TData, TOperations>._ops;
            return ops.ToString(value.Value, format, formatProvider);
        }

        /// <summary>
        /// Parses an instance from a string.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>The output.</returns>
        public Mirror<TData> Parse(string input, string format, IFormatProvider formatProvider)
        {
            TData result;
            TOperations ops = MirrorDescriptor<TData, TOperations>._ops;
            result = ops.Parse(input, format, formatProvider);
            // Text carries no flag, so the result is always built with false.
            return new Mirror<TData>(result, false);
        }

        public string RoundTripFormat
        {
            get
            {
                var ops = MirrorDescriptor<TData, TOperations>._ops;
                return ops.RoundTripFormat;
            }
        }

        public bool TryParse(string input, string format, IFormatProvider formatProvider, out Mirror<TData> result)
        {
            TData internalResult;
            bool toReturn;
            TOperations ops = MirrorDescriptor<TData, TOperations>._ops;
            toReturn = ops.TryParse(input, format, formatProvider, out internalResult);
            // The wrapper is built even when parsing fails, from whatever the inner TryParse left
            // in internalResult, so callers must check the return value.
            result = new Mirror<TData>(internalResult, false);
            return toReturn;
        }
    }
}
