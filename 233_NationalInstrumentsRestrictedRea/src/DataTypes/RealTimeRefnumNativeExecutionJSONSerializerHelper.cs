using System;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.RealTime.DataTypes
{
    /// <summary>
    /// Aggregate NativeExecutionRefnumSerializer to provide refnum support for RealTime refnums.
    /// </summary>
    [Export(typeof(IRefnumNativeExecutionJsonSerializerHelper))]
    public sealed class RealTimeRefnumNativeExecutionJSONSerializerHelper : IRefnumNativeExecutionJsonSerializerHelper
    {
        /// <summary>
        /// Does the converter handle this refnum type?
        /// </summary>
        /// <param name="refnumType"> instance of a refnum type </param>
        /// <returns> if the refnum is supported </returns>
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            // This matches the FIFO refnum type itself or any type that implements it.
            return refnumType.IsOrImplements(RTFIFO.RTFifoRefnum);
        }

        /// <summary>
        /// Gets the native execution information specific to a refnum type data
        /// </summary>
        /// <param name="refnumType"> instance of a refnum data type. </param>
        /// <returns> The native execution information for the given refnum </returns>
        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            // This uses the same test as HandlesRefnumType. Callers should check that first,
            // because any other type throws ArgumentException.
            if (refnumType.IsOrImplements(RTFIFO.RTFifoRefnum))
            {
                return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.FifoRefnum);
            }
            // The message is formatted with the invariant culture and marked as not localized.
            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Cannot find NativeExecutionInformation for {0} refnumType"), refnumType));
        }
    }
}
