/*
 * Reads and writes driver attributes of one session through that session's Impl object. Each
 * getter and setter comes in three forms: a ScopePropertyId without a channel, which passes
 * string.Empty as the channel string; a ScopePropertyId with a channel string; and a raw int id.
 * Only the int-id form calls Impl, and the other forms cast the id and forward to it. Enum values
 * are read and written as Int32 attributes, so GetEnum and SetEnum behave exactly like GetInt32
 * and SetInt32.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using System;

    internal sealed class ScopeProperties
    {
        /// <summary>
        /// Set once in the constructor and never checked there. A null session therefore surfaces
        /// at the first attribute access, not at construction.
        /// </summary>
        private TelveRex _session;

        internal ScopeProperties(TelveRex session)
        {
            _session = session;
        }

        #region Getters

        internal int GetInt32(ScopePropertyId propertyId)
        {
            return GetInt32((int)propertyId, string.Empty);
        }

        internal int GetEnum(ScopePropertyId propertyId)
        {
            return GetInt32((int)propertyId, string.Empty);
        }

        internal double GetDouble(ScopePropertyId propertyId)
        {
            return GetDouble((int)propertyId, string.Empty);
        }

        internal bool GetBoolean(ScopePropertyId propertyId)
        {
            return GetBoolean((int)propertyId, string.Empty);
        }

        internal string GetString(ScopePropertyId propertyId)
        {
            return GetString((int)propertyId, string.Empty);
        }

        internal IntPtr GetSession(ScopePropertyId propertyId)
        {
            return GetSession((int)propertyId, string.Empty);
        }

        internal int GetInt32(ScopePropertyId propertyId, string channelString)
        {
            return GetInt32((int)propertyId, channelString);
        }

        internal int GetEnum(ScopePropertyId propertyId, string channelString)
        {
            return GetInt32((int)propertyId, channelString);
        }

        internal double GetDouble(ScopePropertyId propertyId, string channelString)
        {
            return GetDouble((int)propertyId, channelString);
        }

        internal bool GetBoolean(ScopePropertyId propertyId, string channelString)
        {
            return GetBoolean((int)propertyId, channelString);
        }

        internal string GetString(ScopePropertyId propertyId, string channelString)
        {
            return GetString((int)propertyId, channelString);
        }

        internal IntPtr GetSession(ScopePropertyId propertyId, string channelString)
        {
            return GetSession((int)propertyId, channelString);
        }

        /// <summary>
        /// These int-id overloads are the only getters that reach Impl, so a new attribute type
        /// needs one method here plus its forwarding overloads.
        /// </summary>
        internal int GetInt32(int propertyId, string channelString)
        {
            return _session.Impl.GetAttributeInt32(propertyId, channelString);
        }

        internal int GetEnum(int propertyId, string channelString)
        {
            // Reads through GetAttributeInt32, exactly as GetInt32 does.
            return _session.Impl.GetAttributeInt32(propertyId, channelString);
        }

        internal double GetDouble(int propertyId, string channelString)
        {
            return _session.Impl.GetAttributeDouble(propertyId, channelString);
        }

        internal bool GetBoolean(int propertyId, string channelString)
        {
            return _session.Impl.GetAttributeBoolean(propertyId, channelString);
        }

        internal string GetString(int propertyId, string channelString)
        {
            return _session.Impl.GetAttributeString(propertyId, channelString);
        }

        internal IntPtr GetSession(int propertyId, string channelString)
        {
            return _session.Impl.GetAttributeSession(propertyId, channelString);
        }

        internal string[] GetStringArray(ScopePropertyId propertyId)
        {
            // Splits on ", " and drops empty entries. "CH0, CH1" gives two entries, an empty
            // string gives an empty array, and "CH0,CH1" without the space stays a single entry.
            return this.GetString(propertyId).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion

        #region Setters

        internal void SetInt32(ScopePropertyId propertyId, int value)
        {
            SetInt32((int)propertyId, string.Empty, value);
        }

        /// <summary>
        /// The name argument comes first and is used only in the overflow message.
        /// </summary>
        internal void SetInt32FromLong(String valueName, ScopePropertyId propertyId, long value)
        {
            SetInt32FromLong(valueName, (int)propertyId, string.Empty, value);
        }

        internal void SetEnum(ScopePropertyId propertyId, int value)
        {
            SetInt32((int)propertyId, string.Empty, value);
        }

        internal void SetDouble(ScopePropertyId propertyId, double value)
        {
            SetDouble((int)propertyId, string.Empty, value);
        }

        internal void SetBoolean(ScopePropertyId propertyId, bool value)
        {
            SetBoolean((int)propertyId, string.Empty, value);
        }

        internal void SetString(ScopePropertyId propertyId, string value)
        {
            SetString((int)propertyId, string.Empty, value);
        }

        internal void SetSession(ScopePropertyId propertyId, IntPtr value)
        {
            SetSession((int)propertyId, string.Empty, value);
        }

        internal void SetInt32(ScopePropertyId propertyId, string channelString, int value)
        {
            SetInt32((int)propertyId, channelString, value);
        }

        internal void SetInt32FromLong(string parameterName, ScopePropertyId propertyId, string channelString, long value)
        {
            SetInt32FromLong(parameterName, (int)propertyId, channelString, value);
        }

        internal void SetEnum(ScopePropertyId propertyId, string channelString, int value)
        {
            SetInt32((int)propertyId, channelString, value);
        }

        internal void SetDouble(ScopePropertyId propertyId, string channelString, double value)
        {
            SetDouble((int)propertyId, channelString, value);
        }

        internal void SetBoolean(ScopePropertyId propertyId, string channelString, bool value)
        {
            SetBoolean((int)propertyId, channelString, value);
        }

        internal void SetString(ScopePropertyId propertyId, string channelString, string value)
        {
            SetString((int)propertyId, channelString, value);
        }

        internal void SetSession(ScopePropertyId propertyId, string channelString, IntPtr value)
        {
            SetSession((int)propertyId, channelString, value);
        }

        /// <summary>
        /// This and the other int-id setters are the only setters that write through Impl; the
        /// ScopePropertyId overloads above just cast and forward.
        /// </summary>
        internal void SetInt32(int propertyId, string channelString, int value)
        {
            _session.Impl.SetAttributeInt32(propertyId, channelString, value);
        }

        internal void SetInt32FromLong(String valueName, int propertyId, string channelString, long value)
        {
            // Checks before casting, so an out-of-range long throws instead of being truncated.
            // For example, 3000000000 throws here, whereas a bare cast would wrap it to a negative
            // Int32.
            ScopeParameterCheck.ValidateForInt32Overflow(value, valueName);
            SetInt32(propertyId, channelString, (Int32)value);
        }

        internal void SetEnum(int propertyId, string channelString, int value)
        {
            // Writes through SetAttributeInt32, the same call SetInt32 uses.
            _session.Impl.SetAttributeInt32(propertyId, channelString, value);
        }

        internal void SetDouble(int propertyId, string channelString, double value)
        {
            _session.Impl.SetAttributeDouble(propertyId, channelString, value);
        }

        internal void SetBoolean(int propertyId, string channelString, bool value)
        {
            _session.Impl.SetAttributeBoolean(propertyId, channelString, value);
        }

        internal void SetString(int propertyId, string channelString, string value)
        {
            _session.Impl.SetAttributeString(propertyId, channelString, value);
        }

        internal void SetSession(int propertyId, string channelString, IntPtr value)
        {
            _session.Impl.SetAttributeSession(propertyId, channelString, value);
        }      

        #endregion
    }
}
