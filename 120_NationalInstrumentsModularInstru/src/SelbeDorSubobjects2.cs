using System;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using NationalInstruments.Restricted;
using System.Security;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>Represents the warnings returned by the class.</summary>
    public static class DmmWarnings
    {
        /// <summary>The session is in Simulation mode.</summary>
        public static readonly Guid Simulating = new Guid("5C83BD64-B1C3-40f2-BDEF-DFC0C1DC8DA2");
        /// <summary>The external calibration has exceeded the recommended period to be usable for the device specifications, and self calibration will be performed automatically before measuring.</summary>
        public static readonly Guid ExternalCalibrationSelfCalibrationNeeded = new Guid("F30B1084-9A42-44f3-8374-5D4DE2D026EE");
        /// <summary>The external calibration table does not have the recommended period of points.</summary>
        public static readonly Guid ExternalCalibrationBufferTruncated = new Guid("0A2CEBD2-A8E0-4d2d-A209-61DF0501F997");
        /// <summary>The Analog-to-Digital Converter (ADC) is under-range, which occurs when the ADC mins out to its negative full-scale value.</summary>
        public static readonly Guid UnderRange = new Guid("D7DBD976-DBDE-429f-9306-AA45003B502B");
        /// <summary>The Analog-to-Digital Converter (ADC) is over-range, which occurs when the ADC maxes out to its positive full-scale value.</summary>
        public static readonly Guid OverRange = new Guid("47E786BF-68B6-42AE-AB5A-8C1C0D91295E");
        /// <summary>The device does not support reset, and the operation did not take place.</summary>
        public static readonly Guid ResetNotSupported = new Guid("DA745B8F-98D4-44DE-9E03-99D9554A2440");
    }

    /// <summary>Represents the base class for the restricted classes containing subsystems.</summary>
    public abstract class DmmSubObject
    {
        /// <summary>
        /// Holds the owning session and channel name for the derived subsystem classes; neither
        /// value is checked here, so null is stored as given.
        /// </summary>
        internal DmmSubObject(SelbeDor session, string channelName)
        {
            Session = session;
            ChannelName = channelName;
        }

        internal SelbeDor Session { get; set; }
        internal string ChannelName { get; set; }

        /// <summary>
        /// Does nothing in the base class; derived classes override it to release whatever they
        /// hold.
        /// </summary>
        [SecuritySafeCritical]
        internal virtual void ReleaseResources()
        {
        }
    }
}
