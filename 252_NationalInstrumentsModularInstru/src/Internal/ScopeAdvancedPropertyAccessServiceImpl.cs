/*
 * Exposes raw driver attributes through the AdvancedPropertyAccessServiceImplBase overrides by
 * forwarding every get and set to the typed accessor on the session's Properties object. Each of
 * the ten overrides takes the same two steps: it passes the 64-bit identifier to
 * ScopeParameterCheck.ValidateForInt32Overflow, then casts it to Int32 and hands it, with the
 * repeated-capability string and any value, to the getter or setter of the matching type. The
 * class holds no state beyond the session given to the constructor, so every call reads or writes
 * the live session.
 */
using NationalInstruments;
using NationalInstruments.Restricted;
using System;
using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    [SecurityCritical]
    internal class ScopeAdvancedPropertyAccessServiceImpl : AdvancedPropertyAccessServiceImplBase
    {
        /// <summary>
        /// Set once by the constructor and never replaced; every override dereferences it, so a
        /// null session passed in only fails on the first attribute call.
        /// </summary>
        private TelveRex Session { get; set; }

        [SecurityCritical]
        internal ScopeAdvancedPropertyAccessServiceImpl(TelveRex session)
        {
            Session = session;
        }

        [SecurityCritical]
        public override string GetAttributeString(Int64 attributeIdentifier, String repeatedCapability)
        {
            // The validation must stay before the cast: in an unchecked context (Int32) keeps only
            // the low 32 bits, so an identifier of 4294967297 would otherwise reach the driver as
            // 1.
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            // The repeated-capability string is passed through unchanged, so choosing a channel or
            // other capability is left entirely to Properties.
            return Session.Properties.GetString((Int32)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override Double GetAttributeDouble(Int64 attributeIdentifier, String repeatedCapability)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            return Session.Properties.GetDouble((Int32)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override Int32 GetAttributeInt32(Int64 attributeIdentifier, String repeatedCapability)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            return Session.Properties.GetInt32((Int32)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override Boolean GetAttributeBoolean(Int64 attributeIdentifier, String repeatedCapability)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            return Session.Properties.GetBoolean((Int32)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override IntPtr GetAttributeSession(Int64 attributeIdentifier, String repeatedCapability)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            // Session-typed attributes travel as IntPtr handles; this class does not release the
            // handle it returns.
            return Session.Properties.GetSession((Int32)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override void SetAttributeString(Int64 attributeIdentifier, String repeatedCapability, String value)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            Session.Properties.SetString((Int32)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeDouble(Int64 attributeIdentifier, String repeatedCapability, Double value)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            Session.Properties.SetDouble((Int32)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeBoolean(Int64 attributeIdentifier, String repeatedCapability, Boolean value)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            Session.Properties.SetBoolean((Int32)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeSession(Int64 attributeIdentifier, String repeatedCapability, IntPtr value)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            // Like GetAttributeSession, the IntPtr is forwarded as is, with no check on whether it
            // is zero.
            Session.Properties.SetSession((Int32)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeInt32(Int64 attributeIdentifier, String repeatedCapability, Int32 value)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(attributeIdentifier, "attributeIdentifier");
            Session.Properties.SetInt32((Int32)attributeIdentifier, repeatedCapability, value);
        }
    }
}
