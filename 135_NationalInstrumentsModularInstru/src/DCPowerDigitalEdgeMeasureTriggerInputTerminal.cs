using System;
using System.Collections.Concurrent;
using System.Security;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerDigitalEdgeMeasureTriggerInputTerminal
    {
        /// <summary>
        /// None wraps string.Empty, so FromString(string.Empty) compares equal to it.
        /// </summary>
        private static readonly DCPowerDigitalEdgeMeasureTriggerInputTerminal _none = new DCPowerDigitalEdgeMeasureTriggerInputTerminal(string.Empty);
        private static readonly DCPowerDigitalEdgeMeasureTriggerInputTerminal _pxiTriggerLine0 = new DCPowerDigitalEdgeMeasureTriggerInputTerminal("PXI_Trig0");
        private static readonly DCPowerDigitalEdgeMeasureTriggerInputTerminal _pxiTriggerLine1 = new DCPowerDigitalEdgeMeasureTriggerInputTerminal("PXI_Trig1");
        private static readonly DCPowerDigitalEdgeMeasureTriggerInputTerminal _pxiTriggerLine2 = new DCPowerDigitalEdgeMeasureTriggerInputTerminal("PXI_Trig2");
        private static readonly DCPowerDigitalEdgeMeasureTriggerInputTerminal _pxiTriggerLine3 = new DCPowerDigitalEdgeMeasureTriggerInputTerminal("PXI_Trig3");
        private static readonly DCPowerDigitalEdgeMeasureTriggerInputTerminal _pxiTriggerLine4 = new DCPowerDigitalEdgeMeasureTriggerInputTerminal("PXI_Trig4");
        private static readonly DCPowerDigitalEdgeMeasureTriggerInputTerminal _pxiTriggerLine5 = new DCPowerDigitalEdgeMeasureTriggerInputTerminal("PXI_Trig5");
        private static readonly DCPowerDigitalEdgeMeasureTriggerInputTerminal _pxiTriggerLine6 = new DCPowerDigitalEdgeMeasureTriggerInputTerminal("PXI_Trig6");
        private static readonly DCPowerDigitalEdgeMeasureTriggerInputTerminal _pxiTriggerLine7 = new DCPowerDigitalEdgeMeasureTriggerInputTerminal("PXI_Trig7");


        /// <summary>
        /// The wrapped name is assigned only in the constructor and never changed, so an instance's
        /// hash code stays stable while it sits in a dictionary.
        /// </summary>
        private string _inputTerminal;

        /// <summary>
        /// The constructor is private, so instances come only from the static fields and
        /// FromString.
        /// </summary>
        private DCPowerDigitalEdgeMeasureTriggerInputTerminal(string inputTerminal)
        {
            _inputTerminal = inputTerminal;
        }
        internal string InputTerminal { get { return _inputTerminal; } }

        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal None
        {
            get { return _none; }
        }
        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal PxiTriggerLine0
        {
            get { return _pxiTriggerLine0; }
        }
        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal PxiTriggerLine1
        {
            get { return _pxiTriggerLine1; }
        }
        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal PxiTriggerLine2
        {
            get { return _pxiTriggerLine2; }
        }
        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal PxiTriggerLine3
        {
            get { return _pxiTriggerLine3; }
        }
        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal PxiTriggerLine4
        {
            get { return _pxiTriggerLine4; }
        }
        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal PxiTriggerLine5
        {
            get { return _pxiTriggerLine5; }
        }
        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal PxiTriggerLine6
        {
            get { return _pxiTriggerLine6; }
        }
        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal PxiTriggerLine7
        {
            get { return _pxiTriggerLine7; }
        }


        /// <summary>
        /// This always allocates a new instance, even for a name such as "PXI_Trig3" that matches a
        /// predefined one. The result equals PxiTriggerLine3 by ==, but object.ReferenceEquals
        /// reports them as different.
        /// </summary>
        public static DCPowerDigitalEdgeMeasureTriggerInputTerminal FromString(string inputTerminal)
        {
            return new DCPowerDigitalEdgeMeasureTriggerInputTerminal(inputTerminal);
        }
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The as cast yields null for a null argument or an object of another type, which
            // returns false; otherwise the comparison goes through the == operator below.
            DCPowerDigitalEdgeMeasureTriggerInputTerminal inputTerminal = obj as DCPowerDigitalEdgeMeasureTriggerInputTerminal;
            return inputTerminal != null && inputTerminal == this;
        }
        [SecurityCritical]
        public bool Equals(DCPowerDigitalEdgeMeasureTriggerInputTerminal inputTerminal)
        {
            // This goes through the overloaded ==, which returns true when the argument is null
            // through its first ReferenceEquals check.
            if (inputTerminal == null)
            {
                return false;
            }
            // The comparison is ordinal and case-insensitive: "PXI_Trig0" and "pxi_TRIG0" are
            // equal, and no culture rules apply.
            return inputTerminal._inputTerminal.Equals(_inputTerminal, StringComparison.OrdinalIgnoreCase);
        }
        public static bool operator ==(DCPowerDigitalEdgeMeasureTriggerInputTerminal inputTerminal1, DCPowerDigitalEdgeMeasureTriggerInputTerminal inputTerminal2)
        {
            // The same reference, including two nulls, counts as equal without comparing names.
            if (object.ReferenceEquals(inputTerminal1, inputTerminal2))
            {
                return true;
            }
            // If exactly one side is null, the values are unequal. ReferenceEquals is used here so
            // these checks do not call this operator again and recurse.
            if (object.ReferenceEquals(inputTerminal1, null) || object.ReferenceEquals(inputTerminal2, null))
            {
                return false;
            }
            return inputTerminal1._inputTerminal.Equals(inputTerminal2._inputTerminal, StringComparison.OrdinalIgnoreCase);
        }
        public static bool operator !=(DCPowerDigitalEdgeMeasureTriggerInputTerminal inputTerminal1, DCPowerDigitalEdgeMeasureTriggerInputTerminal inputTerminal2)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !(inputTerminal1 == inputTerminal2);
        }
        // this operator helps when formatting 
        // an InputTerminal value in a string.
        public static implicit operator string(DCPowerDigitalEdgeMeasureTriggerInputTerminal inputTerminal)
        {
            return inputTerminal._inputTerminal;
        }
        // this operator helps when passing 
        // strings to functions that expects 
        // an InputTerminal. 
        public static implicit operator DCPowerDigitalEdgeMeasureTriggerInputTerminal(string inputTerminal)
        {
            // The conversion goes through FromString, so the result is always a new instance,
            // never one of the predefined fields.
            return FromString(inputTerminal);
        }
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Uses a case-insensitive string hash to match equality, so "PXI_Trig0" and
            // "pxi_trig0" compare equal and hash the same in a dictionary.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_inputTerminal);
        }
        /// <summary>
        /// The name is returned as stored, in its original case; the trigger property setters write
        /// this string to the session.
        /// </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _inputTerminal;
        }
    }
}
