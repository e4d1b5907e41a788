/*
 * Gives raw read and write access to driver attributes by forwarding each call to an
 * implementation object supplied at construction. Every getter and setter passes the numeric
 * attribute identifier and the repeated-capability string through unchanged, and returns whatever
 * the implementation returns. The class holds no state beyond that reference and adds no checks of
 * its own. Its constructor is internal, so only code inside its assembly can create one.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Raw access to the session's driver attributes by numeric identifier, for attributes the typed API does not
    /// expose. A ZalvaRen session hands it out through GetService(typeof(AdvancedPropertyAccessService)).
    /// </summary>
    public sealed class AdvancedPropertyAccessService
    {
        /// <summary>
        /// The only backing object, and every member delegates to it. It is never checked for null,
        /// so a null given to the constructor shows up as a NullReferenceException on the first
        /// attribute call.
        /// </summary>
        private readonly AdvancedPropertyAccessServiceImplBase _impl;

        internal AdvancedPropertyAccessService(AdvancedPropertyAccessServiceImplBase impl)
        {
            _impl = impl;
        }

        public bool GetAttributeBoolean(long attributeIdentifier, string repeatedCapability) => _impl.GetAttributeBoolean(attributeIdentifier, repeatedCapability);

        public double GetAttributeDouble(long attributeIdentifier, string repeatedCapability) => _impl.GetAttributeDouble(attributeIdentifier, repeatedCapability);

        public int GetAttributeInt32(long attributeIdentifier, string repeatedCapability) => _impl.GetAttributeInt32(attributeIdentifier, repeatedCapability);

        /// <summary>
        /// Session attributes travel as IntPtr handles and are passed as they are in both
        /// directions.
        /// </summary>
        public IntPtr GetAttributeSession(long attributeIdentifier, string repeatedCapability) => _impl.GetAttributeSession(attributeIdentifier, repeatedCapability);

        public string GetAttributeString(long attributeIdentifier, string repeatedCapability) => _impl.GetAttributeString(attributeIdentifier, repeatedCapability);

        public void SetAttributeBoolean(long attributeIdentifier, string repeatedCapability, bool value) => _impl.SetAttributeBoolean(attributeIdentifier, repeatedCapability, value);

        public void SetAttributeDouble(long attributeIdentifier, string repeatedCapability, double value) => _impl.SetAttributeDouble(attributeIdentifier, repeatedCapability, value);

        public void SetAttributeInt32(long attributeIdentifier, string repeatedCapability, int value) => _impl.SetAttributeInt32(attributeIdentifier, repeatedCapability, value);

        public void SetAttributeSession(long attributeIdentifier, string repeatedCapability, IntPtr value) => _impl.SetAttributeSession(attributeIdentifier, repeatedCapability, value);

        public void SetAttributeString(long attributeIdentifier, string repeatedCapability, string value) => _impl.SetAttributeString(attributeIdentifier, repeatedCapability, value);
    }
}
