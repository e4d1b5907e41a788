using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Helpers to assist in "offsetting" timestamps and numeric values.
    /// </summary>
    internal static class OffsetHelper
    {
        /// <summary>
        /// Gets an Op Addition descriptor that can add an offset to a time.
        /// </summary>
        public static IOpAddition<PrecisionDateTime, double> GetTimeAndDoubleAdditionDescriptor()
        {
            return new TimestampDescriptor();
        }

        /// <summary>
        /// Stateless. A new instance is returned on each request.
        /// </summary>
        private sealed class TimestampDescriptor : IOpAddition<PrecisionDateTime, double>
        {
            public PrecisionDateTime Add(PrecisionDateTime time, double offset)
            {
                // The offset is in seconds. For example, an offset of 1.5 gives a time 1.5 s after
                // the given one.
                return time.AddSeconds(offset);
            }
        }
    }
}
