/*
 * Exposes the switch session's attribute store through the AdvancedPropertyAccessServiceImplBase
 * contract, so generic callers can read and write attributes by numeric identifier. The
 * constructor captures session.Properties once. Every Get and Set override then forwards to the
 * SwitchProperties overload that takes an int identifier and a channel string, passing
 * repeatedCapability as that channel string. No method here checks or transforms values itself;
 * checks and errors come from SwitchProperties and the session behind it.
 */
using NationalInstruments.Restricted;
using System.Security;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    [SecurityCritical]
    internal class SwitchAdvancedPropertyAccessServiceImpl : AdvancedPropertyAccessServiceImplBase
    {
        /// <summary>
        /// Assigned once in the constructor, so a later change to the session's Properties
        /// reference is not seen here.
        /// </summary>
        private SwitchProperties _switchProperties;

        [SecurityCritical]
        internal SwitchAdvancedPropertyAccessServiceImpl(GaldaLor session)
        {
            _switchProperties = session.Properties;
        }

        [SecurityCritical]
        public override string GetAttributeString(long attributeIdentifier, string repeatedCapability)
        {
            // The long identifier is narrowed to int, so callers must keep identifiers within
            // Int32 range; a larger value does not reach the driver unchanged.
            return _switchProperties.GetString((int)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override double GetAttributeDouble(long attributeIdentifier, string repeatedCapability)
        {
            return _switchProperties.GetDouble((int)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override int GetAttributeInt32(long attributeIdentifier, string repeatedCapability)
        {
            return _switchProperties.GetInt((int)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override bool GetAttributeBoolean(long attributeIdentifier, string repeatedCapability)
        {
            return _switchProperties.GetBool((int)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override System.IntPtr GetAttributeSession(long attributeIdentifier, string repeatedCapability)
        {
            return _switchProperties.GetSession((int)attributeIdentifier, repeatedCapability);
        }

        [SecurityCritical]
        public override void SetAttributeString(long attributeIdentifier, string repeatedCapability, string value)
        {
            // Setters mirror the getters: the same narrowing cast and channel pass-through, with
            // the value forwarded last.
            _switchProperties.SetString((int)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeDouble(long attributeIdentifier, string repeatedCapability, double value)
        {
            _switchProperties.SetDouble((int)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeBoolean(long attributeIdentifier, string repeatedCapability, bool value)
        {
            _switchProperties.SetBool((int)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeSession(long attributeIdentifier, string repeatedCapability, System.IntPtr value)
        {
            _switchProperties.SetSession((int)attributeIdentifier, repeatedCapability, value);
        }

        [SecurityCritical]
        public override void SetAttributeInt32(long attributeIdentifier, string repeatedCapability, int value)
        {
            _switchProperties.SetInt((int)attributeIdentifier, repeatedCapability, value);
        }
    }
}
