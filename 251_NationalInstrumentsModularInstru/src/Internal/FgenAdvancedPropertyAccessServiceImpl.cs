/*
 * Exposes FgenImpl attributes through the generic advanced-property base class, addressed by raw
 * numeric identifier instead of typed properties. Each override casts the long identifier to
 * FgenPropertyId, puts the repeated capability first as FgenImpl expects, and forwards the call.
 * Every call goes through the Impl property, so the disposal check runs before any driver access.
 */
using System;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    internal sealed class FgenAdvancedPropertyAccessServiceImpl : Restricted.AdvancedPropertyAccessServiceImplBase
    {
        private readonly FgenImpl _impl;
        
        internal FgenAdvancedPropertyAccessServiceImpl(FgenImpl impl)
        {
            this._impl = impl;
        }

        /// <summary>
        /// All overrides read through this property rather than the field, so using the service
        /// after its FgenImpl is disposed raises FgenImpl's disposal error instead of reaching the
        /// driver.
        /// </summary>
        internal FgenImpl Impl
        {
            get 
            {
                this._impl.ThrowIfDisposed();
                return this._impl; 
            }
        }

        /// <summary>
        /// The identifier is cast to FgenPropertyId with no range check, so any long is passed
        /// through. The caller's argument order is swapped to match FgenImpl; every override below
        /// follows this pattern.
        /// </summary>
        public override bool GetAttributeBoolean(long attributeIdentifier, string repeatedCapability)
        {
            return this.Impl.GetAttributeBoolean(repeatedCapability, (FgenPropertyId)attributeIdentifier);
        }

        public override double GetAttributeDouble(long attributeIdentifier, string repeatedCapability)
        {
            return this.Impl.GetAttributeDouble(repeatedCapability, (FgenPropertyId)attributeIdentifier);
        }

        public override int GetAttributeInt32(long attributeIdentifier, string repeatedCapability)
        {
            return this.Impl.GetAttributeInt32(repeatedCapability, (FgenPropertyId)attributeIdentifier);
        }

        public override IntPtr GetAttributeSession(long attributeIdentifier, string repeatedCapability)
        {
            // The driver's session value is widened to long and wrapped in IntPtr, which is the
            // type the base class exposes for session attributes.
            return new IntPtr((long)this.Impl.GetAttributeSession(repeatedCapability, (FgenPropertyId)attributeIdentifier));
        }

        public override string GetAttributeString(long attributeIdentifier, string repeatedCapability)
        {
            return this.Impl.GetAttributeString(repeatedCapability, (FgenPropertyId)attributeIdentifier);
        }

        public override void SetAttributeBoolean(long attributeIdentifier, string repeatedCapability, bool value)
        {
            this.Impl.SetAttributeBoolean(repeatedCapability, (FgenPropertyId)attributeIdentifier, value);
        }

        public override void SetAttributeDouble(long attributeIdentifier, string repeatedCapability, double value)
        {
            this.Impl.SetAttributeDouble(repeatedCapability, (FgenPropertyId)attributeIdentifier, value);
        }

        public override void SetAttributeInt32(long attributeIdentifier, string repeatedCapability, int value)
        {
            this.Impl.SetAttributeInt32(repeatedCapability, (FgenPropertyId)attributeIdentifier, value);
        }

        public override void SetAttributeSession(long attributeIdentifier, string repeatedCapability, IntPtr value)
        {
            // Read through long so the unsigned session value returned by the getter fits on any
            // process width; the uint cast keeps the low 32 bits.
            this.Impl.SetAttributeSession(repeatedCapability, (FgenPropertyId)attributeIdentifier, (uint)value.ToInt64());
        }

        public override void SetAttributeString(long attributeIdentifier, string repeatedCapability, string value)
        {
            this.Impl.SetAttributeString(repeatedCapability, (FgenPropertyId)attributeIdentifier, value);
        }
    }
}
