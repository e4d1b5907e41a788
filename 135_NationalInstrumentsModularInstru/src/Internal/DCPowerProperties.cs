using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    /// <summary>
    /// Typed access to the session's driver attributes. Overloads without a channel string act on the whole session
    /// (string.Empty). Every call reads the session's Impl at call time, so a closed session throws and nothing is
    /// cached here.
    /// </summary>
    internal sealed class DCPowerProperties
    {
        private readonly ZalvaRen _session;

        internal DCPowerProperties(ZalvaRen session)
        {
            _session = session;
        }

        internal bool GetBoolean(DCPowerPropertyId propertyId) => GetBoolean(propertyId, string.Empty);

        internal bool GetBoolean(DCPowerPropertyId propertyId, string channelString) => _session.Impl.GetAttributeViBoolean(channelString, propertyId);

        internal double GetDouble(DCPowerPropertyId propertyId) => GetDouble(propertyId, string.Empty);

        internal double GetDouble(DCPowerPropertyId propertyId, string channelString) => _session.Impl.GetAttributeViReal64(channelString, propertyId);

        /// <summary>The raw integer; the caller casts it to the enum type, and membership is not checked.</summary>
        internal int GetEnum(DCPowerPropertyId propertyId) => GetInt32(propertyId, string.Empty);

        internal int GetEnum(DCPowerPropertyId propertyId, string channelString) => GetInt32(propertyId, channelString);

        internal int GetInt32(DCPowerPropertyId propertyId) => GetInt32(propertyId, string.Empty);

        internal int GetInt32(DCPowerPropertyId propertyId, string channelString) => _session.Impl.GetAttributeViInt32(channelString, propertyId);

        internal long GetInt64(DCPowerPropertyId propertyId, string channelString) => _session.Impl.GetAttributeViInt64(channelString, propertyId);

        internal uint GetSession(DCPowerPropertyId propertyId, string channelString) => _session.Impl.GetAttributeViSession(channelString, propertyId);

        internal string GetString(DCPowerPropertyId propertyId) => GetString(propertyId, string.Empty);

        internal string GetString(DCPowerPropertyId propertyId, string channelString) => _session.Impl.GetAttributeViString(channelString, propertyId);

        /// <summary>
        /// The driver lists the values in one string, separated by a comma and a space: "a, b, c" gives three items and
        /// an empty attribute an empty array.
        /// </summary>
        internal string[] GetStringArray(DCPowerPropertyId propertyId) => GetString(propertyId).Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);

        internal void SetBoolean(DCPowerPropertyId propertyId, bool value) => SetBoolean(propertyId, string.Empty, value);

        internal void SetBoolean(DCPowerPropertyId propertyId, string channelString, bool value) => _session.Impl.SetAttributeViBoolean(channelString, propertyId, value);

        internal void SetDouble(DCPowerPropertyId propertyId, double value) => SetDouble(propertyId, string.Empty, value);

        internal void SetDouble(DCPowerPropertyId propertyId, string channelString, double value) => _session.Impl.SetAttributeViReal64(channelString, propertyId, value);

        internal void SetEnum(DCPowerPropertyId propertyId, int value) => SetInt32(propertyId, string.Empty, value);

        internal void SetEnum(DCPowerPropertyId propertyId, string channelString, int value) => SetInt32(propertyId, channelString, value);

        internal void SetInt32(DCPowerPropertyId propertyId, int value) => SetInt32(propertyId, string.Empty, value);

        internal void SetInt32(DCPowerPropertyId propertyId, string channelString, int value) => _session.Impl.SetAttributeViInt32(channelString, propertyId, value);

        internal void SetInt64(DCPowerPropertyId propertyId, string channelString, long value) => _session.Impl.SetAttributeViInt64(channelString, propertyId, value);

        /// <summary>The native session value is 32 bits wide; the pointer's low 32 bits are passed.</summary>
        internal void SetSession(DCPowerPropertyId propertyId, string channelString, IntPtr value) => _session.Impl.SetAttributeViSession(channelString, propertyId, unchecked((uint)value.ToInt64()));

        internal void SetString(DCPowerPropertyId propertyId, string value) => SetString(propertyId, string.Empty, value);

        internal void SetString(DCPowerPropertyId propertyId, string channelString, string value) => _session.Impl.SetAttributeViString(channelString, propertyId, value);
    }
}
