/*
 * Maps generic, typed attribute get and set calls onto the session's DmmProperties. Each call
 * forwards the numeric identifier and the repeated-capability name to GetInternal or SetInternal
 * of the matching type. Session-handle attributes cross this boundary as IntPtr, unwrapped from or
 * wrapped in DmmHandle.
 */
using System;

using NationalInstruments.Restricted;
using NationalInstruments.ModularInstruments.SelbeDor;

namespace NationalInstruments.ModularInstruments.SelbeDor.Internal
{
    /// <summary>
    /// Gives generic access to driver attributes by their numeric identifier.
    /// </summary>
    [System.Security.SecurityCritical]
    internal class DmmAdvancedPropertyAccessServiceImpl : AdvancedPropertyAccessServiceImplBase
    {
        /// <summary>
        /// Captured at construction, so every call uses the properties object the session held at
        /// that time.
        /// </summary>
        DmmProperties _dmmProperties;

        [System.Security.SecurityCritical]
        internal DmmAdvancedPropertyAccessServiceImpl(SelbeDor selbeDor)
        {
            _dmmProperties = selbeDor.Properties;
        }

        [System.Security.SecurityCritical]
        public override string GetAttributeString(long attributeIdentifier, string repeatedCapability)
        {
            // The long identifier is narrowed to int for the properties object, as in every method
            // here; in the default unchecked context, bits above the low 32 are dropped.
            return _dmmProperties.GetInternal<string>(repeatedCapability, (int)attributeIdentifier);
        }

        [System.Security.SecurityCritical]
        public override double GetAttributeDouble(long attributeIdentifier, string repeatedCapability)
        {
            return _dmmProperties.GetInternal<double>(repeatedCapability, (int)attributeIdentifier);
        }

        [System.Security.SecurityCritical]
        public override int GetAttributeInt32(long attributeIdentifier, string repeatedCapability)
        {
            return _dmmProperties.GetInternal<int>(repeatedCapability, (int)attributeIdentifier);
        }

        [System.Security.SecurityCritical]
        public override bool GetAttributeBoolean(long attributeIdentifier, string repeatedCapability)
        {
            return _dmmProperties.GetInternal<bool>(repeatedCapability, (int)attributeIdentifier);
        }

        [System.Security.SecurityCritical]
        public override IntPtr GetAttributeSession(long attributeIdentifier, string repeatedCapability)
        {
            // Reads the attribute as a DmmHandle and returns only its raw pointer.
            return _dmmProperties.GetInternal<DmmHandle>(repeatedCapability, (int)attributeIdentifier).Handle;
        }

        [System.Security.SecurityCritical]
        public override void SetAttributeString(long attributeIdentifier, string repeatedCapability, string value)
        {
            // Null is rejected before the call; the other setters take value types and have
            // nothing to check.
            DmmParameterCheck.ValidateNotNull(value, "value");
            _dmmProperties.SetInternal<string>(repeatedCapability, (int)attributeIdentifier, value);
        }

        [System.Security.SecurityCritical]
        public override void SetAttributeDouble(long attributeIdentifier, string repeatedCapability, double value)
        {
            _dmmProperties.SetInternal<double>(repeatedCapability, (int)attributeIdentifier, value);
        }

        [System.Security.SecurityCritical]
        public override void SetAttributeBoolean(long attributeIdentifier, string repeatedCapability, bool value)
        {
            _dmmProperties.SetInternal<bool>(repeatedCapability, (int)attributeIdentifier, value);
        }

        [System.Security.SecurityCritical]
        public override void SetAttributeSession(long attributeIdentifier, string repeatedCapability, IntPtr value)
        {
            // Wraps the caller's pointer in a new DmmHandle, constructed with false as its second
            // argument, before storing it.
            _dmmProperties.SetInternal<DmmHandle>(repeatedCapability, (int)attributeIdentifier, new DmmHandle(value, false));
        }

        [System.Security.SecurityCritical]
        public override void SetAttributeInt32(long attributeIdentifier, string repeatedCapability, int value)
        {
            _dmmProperties.SetInternal<int>(repeatedCapability, (int)attributeIdentifier, value);
        }
    }
}
