namespace NationalInstruments.Restricted
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Service for date time value with more precisions
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [CLSCompliant(false)]
    public interface IPrecisionDateTimeService
    {
        /// <summary>
        /// Gets the whole part of seconds by it's epoch
        /// </summary>
        /// <param name="epoch">Epoch type</param>
        /// <returns>The second part</returns>
        long GetWholeSecondsByEpoch(PrecisionDateTimeEpoch epoch);

        /// <summary>
        /// Gets the fractional seconds part in ticks(100-ns) by epoch
        /// </summary>
        /// <param name="epoch">Epoch type</param>
        /// <returns>Fractional seconds in ticks</returns>
        ulong GetFractionalSecondTicksByEpoch(PrecisionDateTimeEpoch epoch);
    }
}
