using System;

namespace NationalInstruments.Config.TimeSync.Models
{
    #region Enumerations

    /// <summary>
    /// PTP attributes
    /// </summary>
    public enum PtpAttribute
    {
        /// <summary>
        /// Priority One
        /// </summary>
        PriorityOne = 222298112,
        /// <summary>
        /// Clock State
        /// </summary>
        ClockState = 222302208,
        /// <summary>
        /// Master Clock
        /// </summary>
        MasterClock = 222306304,
        /// <summary>
        /// Grandmaster Clock
        /// </summary>
        GrandmasterClock = 222310400,
        /// <summary>
        /// Clock ID
        /// </summary>
        ClockID = 222314496,
        /// <summary>
        /// IP Address
        /// </summary>
        IpAddr = 222318592
    }

    #endregion

    /// <summary>
    /// NISysCfg Time Source Attribute Tags
    /// </summary>
    internal static class TimeSourceAttribute
    {
        /// <summary>
        /// Raw numbers are cast into the SysCfg tag type, so each value must equal the tag the
        /// library expects. Adjacent tags here differ by 4096, for example 220274688 - 220270592.
        /// </summary>
        public const SystemApi.AttributeTagID Name = (SystemApi.AttributeTagID)220270592;
        public const SystemApi.AttributeTagID Enable = (SystemApi.AttributeTagID)220274688;
        public const SystemApi.AttributeTagID Priority = (SystemApi.AttributeTagID)220278784;
    }
}
