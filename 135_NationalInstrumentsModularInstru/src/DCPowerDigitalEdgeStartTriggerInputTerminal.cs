using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <include file="DCPowerDocComments.xml" path="doc/class[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal']/*" />
    public sealed class DCPowerDigitalEdgeStartTriggerInputTerminal
    {
        /// <summary>
        /// Holds the name exactly as given and is set only by the constructor; comparisons ignore
        /// its case, but the stored value keeps it.
        /// </summary>
        private string _inputTerminal;

        /// <summary>
        /// Private, so new instances come only from FromString, the string conversion and the
        /// static fields below.
        /// </summary>
        private DCPowerDigitalEdgeStartTriggerInputTerminal(string inputTerminal)
        {
            _inputTerminal = inputTerminal;
        }

        /// <summary>
        /// Lets assembly-internal code read the name directly.
        /// </summary>
        internal string InputTerminal => _inputTerminal;

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.None']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal None => _none;
        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.PxiTriggerLine0']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal PxiTriggerLine0 => _pxiTriggerLine0;
        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.PxiTriggerLine1']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal PxiTriggerLine1 => _pxiTriggerLine1;
        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.PxiTriggerLine2']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal PxiTriggerLine2 => _pxiTriggerLine2;
        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.PxiTriggerLine3']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal PxiTriggerLine3 => _pxiTriggerLine3;
        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.PxiTriggerLine4']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal PxiTriggerLine4 => _pxiTriggerLine4;
        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.PxiTriggerLine5']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal PxiTriggerLine5 => _pxiTriggerLine5;
        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.PxiTriggerLine6']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal PxiTriggerLine6 => _pxiTriggerLine6;
        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.PxiTriggerLine7']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal PxiTriggerLine7 => _pxiTriggerLine7;

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.FromString']/*" />
        public static DCPowerDigitalEdgeStartTriggerInputTerminal FromString(string inputTerminal)
        {
            // Creates a new object on every call, even for a name matching a predefined terminal,
            // so reference equality between such objects is always false while == reports true.
            return new DCPowerDigitalEdgeStartTriggerInputTerminal(inputTerminal);
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.Equals(System.Object)']/*" />
        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The as cast yields null for null or for a different type, and either case ends in
            // false.
            DCPowerDigitalEdgeStartTriggerInputTerminal objAsEnum = obj as DCPowerDigitalEdgeStartTriggerInputTerminal;
            // The == here is the type's own operator, so equality depends on the names, not on
            // object identity.
            return (objAsEnum != null) && (objAsEnum == this);
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.Equals(NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal)']/*" />
        [System.Security.SecurityCritical]
        public bool Equals(DCPowerDigitalEdgeStartTriggerInputTerminal inputTerminal)
        {
            // The overloaded == tests for null through object casts, so this check does not
            // recurse.
            if (inputTerminal == null)
            {
                return false;
            }

            // Example: PxiTriggerLine5.Equals(FromString("pxi_TRIG5")) is true, since the ordinal
            // comparison ignores case.
            return inputTerminal._inputTerminal.Equals(_inputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.op_Equality']/*" />
        public static bool operator ==(DCPowerDigitalEdgeStartTriggerInputTerminal inputTerminal1, DCPowerDigitalEdgeStartTriggerInputTerminal inputTerminal2)
        {
            // The same reference, including both operands null, is equal at once, before any name
            // is read.
            if ((object)inputTerminal1 == (object)inputTerminal2)
            {
                return true;
            }

            // Only one operand can be null here; the object casts keep this check from calling the
            // operator again.
            if ((object)inputTerminal1 == null || (object)inputTerminal2 == null)
            {
                return false;
            }

            // Compares the raw characters ordinally with case ignored, so "PXI_Trig7" equals
            // "pxi_trig7" but not "PXI_Trig 7".
            return inputTerminal1._inputTerminal.Equals(inputTerminal2._inputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.op_Inequality']/*" />
        public static bool operator !=(DCPowerDigitalEdgeStartTriggerInputTerminal inputTerminal1, DCPowerDigitalEdgeStartTriggerInputTerminal inputTerminal2)
        {
            // Implemented through == so that != is always its exact opposite.
            return !(inputTerminal1 == inputTerminal2);
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.op_StringCast']/*" />
        public static implicit operator string(DCPowerDigitalEdgeStartTriggerInputTerminal inputTerminal)
        {
            // Gives back the stored name, so an instance can be used directly as a string
            // argument.
            return inputTerminal._inputTerminal;
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.op_Implicit']/*" />
        public static implicit operator DCPowerDigitalEdgeStartTriggerInputTerminal(string inputTerminal)
        {
            // Allows a string literal to be assigned to a property of this type; the result is a
            // new instance, as from FromString.
            return FromString(inputTerminal);
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.GetHashCode']/*" />
        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Hashes with the same ordinal, case-insensitive comparer used by ==, so equal names
            // such as "PXI_Trig4" and "pxi_trig4" always give equal hashes and dictionary lookups
            // agree with equality.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_inputTerminal);
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal.ToString']/*" />
        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            return _inputTerminal;
        }

        /// <summary>
        /// Created once when static fields are initialized and shared by every read of the matching
        /// static property.
        /// </summary>
        private static readonly DCPowerDigitalEdgeStartTriggerInputTerminal _none = new DCPowerDigitalEdgeStartTriggerInputTerminal(string.Empty);
        private static readonly DCPowerDigitalEdgeStartTriggerInputTerminal _pxiTriggerLine0 = new DCPowerDigitalEdgeStartTriggerInputTerminal(@"PXI_Trig0");
        private static readonly DCPowerDigitalEdgeStartTriggerInputTerminal _pxiTriggerLine1 = new DCPowerDigitalEdgeStartTriggerInputTerminal(@"PXI_Trig1");
        private static readonly DCPowerDigitalEdgeStartTriggerInputTerminal _pxiTriggerLine2 = new DCPowerDigitalEdgeStartTriggerInputTerminal(@"PXI_Trig2");
        private static readonly DCPowerDigitalEdgeStartTriggerInputTerminal _pxiTriggerLine3 = new DCPowerDigitalEdgeStartTriggerInputTerminal(@"PXI_Trig3");
        private static readonly DCPowerDigitalEdgeStartTriggerInputTerminal _pxiTriggerLine4 = new DCPowerDigitalEdgeStartTriggerInputTerminal(@"PXI_Trig4");
        private static readonly DCPowerDigitalEdgeStartTriggerInputTerminal _pxiTriggerLine5 = new DCPowerDigitalEdgeStartTriggerInputTerminal(@"PXI_Trig5");
        private static readonly DCPowerDigitalEdgeStartTriggerInputTerminal _pxiTriggerLine6 = new DCPowerDigitalEdgeStartTriggerInputTerminal(@"PXI_Trig6");
        private static readonly DCPowerDigitalEdgeStartTriggerInputTerminal _pxiTriggerLine7 = new DCPowerDigitalEdgeStartTriggerInputTerminal(@"PXI_Trig7");
    }
}
