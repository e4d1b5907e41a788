using System;
using System.Collections.Concurrent;
using System.Security;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerDigitalEdgePulseTriggerInputTerminal
    {
        /// <summary>
        /// None holds string.Empty, so any instance built from string.Empty is equal to it.
        /// </summary>
        private static readonly DCPowerDigitalEdgePulseTriggerInputTerminal _none = new DCPowerDigitalEdgePulseTriggerInputTerminal(string.Empty);
        private static readonly DCPowerDigitalEdgePulseTriggerInputTerminal _pxiTriggerLine0 = new DCPowerDigitalEdgePulseTriggerInputTerminal("PXI_Trig0");
        private static readonly DCPowerDigitalEdgePulseTriggerInputTerminal _pxiTriggerLine1 = new DCPowerDigitalEdgePulseTriggerInputTerminal("PXI_Trig1");
        private static readonly DCPowerDigitalEdgePulseTriggerInputTerminal _pxiTriggerLine2 = new DCPowerDigitalEdgePulseTriggerInputTerminal("PXI_Trig2");
        private static readonly DCPowerDigitalEdgePulseTriggerInputTerminal _pxiTriggerLine3 = new DCPowerDigitalEdgePulseTriggerInputTerminal("PXI_Trig3");
        private static readonly DCPowerDigitalEdgePulseTriggerInputTerminal _pxiTriggerLine4 = new DCPowerDigitalEdgePulseTriggerInputTerminal("PXI_Trig4");
        private static readonly DCPowerDigitalEdgePulseTriggerInputTerminal _pxiTriggerLine5 = new DCPowerDigitalEdgePulseTriggerInputTerminal("PXI_Trig5");
        private static readonly DCPowerDigitalEdgePulseTriggerInputTerminal _pxiTriggerLine6 = new DCPowerDigitalEdgePulseTriggerInputTerminal("PXI_Trig6");
        private static readonly DCPowerDigitalEdgePulseTriggerInputTerminal _pxiTriggerLine7 = new DCPowerDigitalEdgePulseTriggerInputTerminal("PXI_Trig7");


        /// <summary>
        /// The field is written only by the constructor, so the name and its hash code stay fixed
        /// for the instance's lifetime.
        /// </summary>
        private string _inputTerminal;

        /// <summary>
        /// Because the constructor is private, callers get instances only from the static
        /// properties or FromString.
        /// </summary>
        private DCPowerDigitalEdgePulseTriggerInputTerminal(string inputTerminal)
        {
            _inputTerminal = inputTerminal;
        }
        internal string InputTerminal { get { return _inputTerminal; } }

        public static DCPowerDigitalEdgePulseTriggerInputTerminal None
        {
            get { return _none; }
        }
        public static DCPowerDigitalEdgePulseTriggerInputTerminal PxiTriggerLine0
        {
            get { return _pxiTriggerLine0; }
        }
        public static DCPowerDigitalEdgePulseTriggerInputTerminal PxiTriggerLine1
        {
            get { return _pxiTriggerLine1; }
        }
        public static DCPowerDigitalEdgePulseTriggerInputTerminal PxiTriggerLine2
        {
            get { return _pxiTriggerLine2; }
        }
        public static DCPowerDigitalEdgePulseTriggerInputTerminal PxiTriggerLine3
        {
            get { return _pxiTriggerLine3; }
        }
        public static DCPowerDigitalEdgePulseTriggerInputTerminal PxiTriggerLine4
        {
            get { return _pxiTriggerLine4; }
        }
        public static DCPowerDigitalEdgePulseTriggerInputTerminal PxiTriggerLine5
        {
            get { return _pxiTriggerLine5; }
        }
        public static DCPowerDigitalEdgePulseTriggerInputTerminal PxiTriggerLine6
        {
            get { return _pxiTriggerLine6; }
        }
        public static DCPowerDigitalEdgePulseTriggerInputTerminal PxiTriggerLine7
        {
            get { return _pxiTriggerLine7; }
        }


        /// <summary>
        /// A fresh instance is created on every call; FromString("PXI_Trig5") equals
        /// PxiTriggerLine5 under ==, yet it is a different object.
        /// </summary>
        public static DCPowerDigitalEdgePulseTriggerInputTerminal FromString(string inputTerminal)
        {
            return new DCPowerDigitalEdgePulseTriggerInputTerminal(inputTerminal);
        }
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The as cast turns a null argument or one of another type into null, which makes the
            // result false. Otherwise the overloaded == decides.
            DCPowerDigitalEdgePulseTriggerInputTerminal inputTerminal = obj as DCPowerDigitalEdgePulseTriggerInputTerminal;
            return inputTerminal != null && inputTerminal == this;
        }
        [SecurityCritical]
        public bool Equals(DCPowerDigitalEdgePulseTriggerInputTerminal inputTerminal)
        {
            // This null test itself uses the overloaded ==, which treats two null references as
            // equal.
            if (inputTerminal == null)
            {
                return false;
            }
            // The names are compared ordinally, ignoring case, so "PXI_Trig7" equals "pxi_trig7"
            // under any culture.
            return inputTerminal._inputTerminal.Equals(_inputTerminal, StringComparison.OrdinalIgnoreCase);
        }
        public static bool operator ==(DCPowerDigitalEdgePulseTriggerInputTerminal inputTerminal1, DCPowerDigitalEdgePulseTriggerInputTerminal inputTerminal2)
        {
            // Two references to the same object, or two nulls, are equal at once.
            if (object.ReferenceEquals(inputTerminal1, inputTerminal2))
            {
                return true;
            }
            // A single null operand makes the result false. ReferenceEquals avoids re-entering
            // this operator, which would recurse.
            if (object.ReferenceEquals(inputTerminal1, null) || object.ReferenceEquals(inputTerminal2, null))
            {
                return false;
            }
            return inputTerminal1._inputTerminal.Equals(inputTerminal2._inputTerminal, StringComparison.OrdinalIgnoreCase);
        }
        public static bool operator !=(DCPowerDigitalEdgePulseTriggerInputTerminal inputTerminal1, DCPowerDigitalEdgePulseTriggerInputTerminal inputTerminal2)
        {
            // != simply negates ==, so the two stay consistent.
            return !(inputTerminal1 == inputTerminal2);
        }
        // this operator helps when formatting 
        // an InputTerminal value in a string.
        public static implicit operator string(DCPowerDigitalEdgePulseTriggerInputTerminal inputTerminal)
        {
            return inputTerminal._inputTerminal;
        }
        // this operator helps when passing 
        // strings to functions that expects 
        // an InputTerminal. 
        public static implicit operator DCPowerDigitalEdgePulseTriggerInputTerminal(string inputTerminal)
        {
            // FromString is used here, so the converted value is a new instance, not a predefined
            // field.
            return FromString(inputTerminal);
        }
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Hash ignores case, like equality, so values that differ only in case
            // land in the same bucket.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_inputTerminal);
        }
        /// <summary>
        /// The stored name is returned with its case preserved, and that string is what the pulse
        /// trigger property setter writes.
        /// </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _inputTerminal;
        }
    }
}
