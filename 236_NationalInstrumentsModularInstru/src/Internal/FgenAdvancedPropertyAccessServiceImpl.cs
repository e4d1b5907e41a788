/*
 * Exposes the function generator's attributes through the generic advanced property access base,
 * where callers name an attribute by a numeric identifier and a repeated-capability string. Each
 * override casts the identifier to FgenPropertyId, puts the capability argument first and forwards
 * to the matching typed getter or setter on the wrapped FgenImpl. Every forward reads the Impl
 * property, so a call made after the implementation is disposed fails at its disposal check before
 * any attribute is touched.
 */
namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    #region Using Directives

    using Ivi.Driver;
    using Ivi.Fgen;
    using NationalInstruments;
    using NationalInstruments.Restricted;
    using System;

    #endregion

    internal sealed class FgenAdvancedPropertyAccessServiceImpl : AdvancedPropertyAccessServiceImplBase
    {
        /// <summary>
        /// Supplied by the constructor and not owned here; this class never disposes it.
        /// </summary>
        private readonly FgenImpl _impl;

        internal FgenAdvancedPropertyAccessServiceImpl(FgenImpl impl)
        {
            _impl = impl;
        }

        /// <summary>
        /// Members use this rather than _impl so the disposal check runs on every call.
        /// </summary>
        internal FgenImpl Impl
        {
            get
            {
                _impl.ThrowIfDisposed();
                return _impl;
            }
        }

        /// <summary>
        /// The identifier is not validated here; whatever value the cast to FgenPropertyId yields
        /// is passed straight to FgenImpl, which decides how unknown attributes are handled.
        /// </summary>
        public override bool GetAttributeBoolean(long attributeIdentifier, string repeatedCapability)
        {
            return Impl.GetAttributeBoolean(repeatedCapability, (FgenPropertyId)attributeIdentifier);
        }

        public override double GetAttributeDouble(long attributeIdentifier, string repeatedCapability)
        {
            return Impl.GetAttributeDouble(repeatedCapability, (FgenPropertyId)attributeIdentifier);
        }

        public override int GetAttributeInt32(long attributeIdentifier, string repeatedCapability)
        {
            return Impl.GetAttributeInt32(repeatedCapability, (FgenPropertyId)attributeIdentifier);
        }

        /// <summary>
        /// The getter's session value is wrapped in an IntPtr to match the base signature;
        /// SetAttributeSession narrows it back.
        /// </summary>
        public override IntPtr GetAttributeSession(long attributeIdentifier, string repeatedCapability)
        {
            return new IntPtr(Impl.GetAttributeSession(repeatedCapability, (FgenPropertyId)attributeIdentifier));
        }

        public override string GetAttributeString(long attributeIdentifier, string repeatedCapability)
        {
            return Impl.GetAttributeString(repeatedCapability, (FgenPropertyId)attributeIdentifier);
        }

        public override void SetAttributeBoolean(long attributeIdentifier, string repeatedCapability, bool value)
        {
            Impl.SetAttributeBoolean(repeatedCapability, (FgenPropertyId)attributeIdentifier, value);
        }

        public override void SetAttributeDouble(long attributeIdentifier, string repeatedCapability, double value)
        {
            Impl.SetAttributeDouble(repeatedCapability, (FgenPropertyId)attributeIdentifier, value);
        }

        public override void SetAttributeInt32(long attributeIdentifier, string repeatedCapability, int value)
        {
            Impl.SetAttributeInt32(repeatedCapability, (FgenPropertyId)attributeIdentifier, value);
        }

        public override void SetAttributeSession(long attributeIdentifier, string repeatedCapability, IntPtr value)
        {
            // Read through long so the unsigned session value returned by the getter fits on any
            // process width; the uint cast keeps the low 32 bits.
            Impl.SetAttributeSession(repeatedCapability, (FgenPropertyId)attributeIdentifier, (uint)value.ToInt64());
        }

        /// <summary>
        /// The string is forwarded as given, with no empty or null check here.
        /// </summary>
        public override void SetAttributeString(long attributeIdentifier, string repeatedCapability, string value)
        {
            Impl.SetAttributeString(repeatedCapability, (FgenPropertyId)attributeIdentifier, value);
        }
    }
}
