/*
 * Typed attribute access for a switch session, arranged in three tiers of overloads for each value
 * type. Calls with a SwitchPropertyId and no channel pass an empty channel string. Calls with a
 * SwitchPropertyId and a channel cast the id to Int32. Only the int-id overloads touch the driver,
 * through the Session.Impl accessor inherited from SwitchSubObject, and they pass the channel
 * string before the id. Errors and range checks come from that implementation, not from this
 * class.
 */
using System;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    internal sealed class SwitchProperties : SwitchSubObject
    {
        /// <summary>
        /// The base keeps the session that every driver call below reaches through Session.Impl.
        /// </summary>
        public SwitchProperties(GaldaLor session)
            : base(session)
        {
        }

        internal Int32 GetInt(SwitchPropertyId propertyId)
        {      
            // GetInt(id) becomes GetInt((Int32)id, ""), which calls
            // Session.Impl.GetAttributeViInt32("", (Int32)id).
            return this.GetInt((Int32)propertyId, "");
        }

        internal double GetDouble(SwitchPropertyId propertyId)
        {
            return this.GetDouble((Int32)propertyId, "");
        }

        internal bool GetBool(SwitchPropertyId propertyId)
        {
            return this.GetBool((Int32)propertyId, "");
        }

        internal string GetString(SwitchPropertyId propertyId)
        {
            // String results come straight from the driver; nothing here trims them or handles
            // null.
            return this.GetString((Int32)propertyId, "");
        }

        internal IntPtr GetSession(SwitchPropertyId propertyId)
        {
            return this.GetSession((Int32)propertyId, "");
        }

        /// <summary>
        /// The explicit (Int32) cast is needed: without it, this call would bind to this same
        /// overload and recurse without end.
        /// </summary>
        internal int GetInt(SwitchPropertyId propertyId, string channelString)
        {      
            return this.GetInt((Int32)propertyId, channelString);
        }

        internal double GetDouble(SwitchPropertyId propertyId, string channelString)
        {
            return this.GetDouble((Int32)propertyId, channelString);
        }

        internal bool GetBool(SwitchPropertyId propertyId, string channelString)
        {
            return this.GetBool((Int32)propertyId, channelString);
        }

        internal string GetString(SwitchPropertyId propertyId, string channelString)
        {
            return this.GetString((Int32)propertyId, channelString);
        }

        internal IntPtr GetSession(SwitchPropertyId propertyId, string channelString)
        {
            return this.GetSession((Int32)propertyId, channelString);
        }

        internal int GetInt(int propertyId, string channelString)
        {      
            // Only this tier reaches the driver, and the argument order flips so that
            // channelString comes before propertyId.
            return this.Session.Impl.GetAttributeViInt32(channelString, propertyId);
        }

        internal double GetDouble(int propertyId, string channelString)
        {
            return this.Session.Impl.GetAttributeViReal64(channelString, propertyId);
        }

        internal bool GetBool(int propertyId, string channelString)
        {
            return this.Session.Impl.GetAttributeViBoolean(channelString, propertyId);
        }

        internal string GetString(int propertyId, string channelString)
        {
            return this.Session.Impl.GetAttributeViString(channelString, propertyId);
        }

        internal IntPtr GetSession(int propertyId, string channelString)
        {
            return this.Session.Impl.GetAttributeViSession(channelString, propertyId);
        }

        internal void SetInt(SwitchPropertyId propertyId, int value)
        {
            // Unlike SetBool below, this call has no cast, so it binds to the
            // SwitchPropertyId-with-channel overload, which then casts. The result is the same,
            // with one extra hop.
            this.SetInt(propertyId, "", value);
        }

        internal void SetDouble(SwitchPropertyId propertyId, double value)
        {
            this.SetDouble(propertyId, "", value);
        }

        internal void SetBool(SwitchPropertyId propertyId, bool value)
        {
            this.SetBool((Int32)propertyId, "", value);
        }

        internal void SetString(SwitchPropertyId propertyId, string value)
        {
            this.SetString((Int32)propertyId, "", value);
        }

        internal void SetSession(SwitchPropertyId propertyId, IntPtr value)
        {
            this.SetSession((Int32)propertyId, "", value);
        }

        internal void SetInt(SwitchPropertyId propertyId, string channelString, int value)
        {
            // The same cast rule as the getters applies: without it, these methods would call
            // themselves.
            this.SetInt((Int32)propertyId, channelString, value);
        }

        internal void SetDouble(SwitchPropertyId propertyId, string channelString, double value)
        {
            this.SetDouble((Int32)propertyId, channelString, value);
        }

        internal void SetBool(SwitchPropertyId propertyId, string channelString, bool value)
        {
            this.SetBool((Int32)propertyId, channelString, value);
        }

        internal void SetString(SwitchPropertyId propertyId, string channelString, string value)
        {
            this.SetString((Int32)propertyId, channelString, value);
        }

        internal void SetSession(SwitchPropertyId propertyId, string channelString, IntPtr value)
        {
            this.SetSession((Int32)propertyId, channelString, value);
        }

        internal void SetInt(int propertyId, string channelString, int value)
        {
            // The value is passed last, after the channel and the id, to match the Impl setter
            // signature.
            this.Session.Impl.SetAttributeViInt32(channelString, propertyId, value);
        }

        internal void SetDouble(int propertyId, string channelString, double value)
        {
            this.Session.Impl.SetAttributeViReal64(channelString, propertyId, value);
        }

        internal void SetBool(int propertyId, string channelString, bool value)
        {
            this.Session.Impl.SetAttributeViBoolean(channelString, propertyId, value);
        }

        internal void SetString(int propertyId, string channelString, string value)
        {
            this.Session.Impl.SetAttributeViString(channelString, propertyId, value);
        }

        internal void SetSession(int propertyId, string channelString, IntPtr value)
        {
            this.Session.Impl.SetAttributeViSession(channelString, propertyId, value);
        }
    }
}
