using System;
using System.Collections.Concurrent;
using System.Security;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal
    {
        /// <summary>
        /// None stores string.Empty, so an instance created from string.Empty compares equal to
        /// None.
        /// </summary>
        private static readonly DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal _none = new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal(string.Empty);
        private static readonly DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal _pxiTriggerLine0 = new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal("PXI_Trig0");
        private static readonly DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal _pxiTriggerLine1 = new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal("PXI_Trig1");
        private static readonly DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal _pxiTriggerLine2 = new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal("PXI_Trig2");
        private static readonly DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal _pxiTriggerLine3 = new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal("PXI_Trig3");
        private static readonly DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal _pxiTriggerLine4 = new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal("PXI_Trig4");
        private static readonly DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal _pxiTriggerLine5 = new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal("PXI_Trig5");
        private static readonly DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal _pxiTriggerLine6 = new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal("PXI_Trig6");
        /// <summary>
        /// Each predefined field is created once, when the class is initialized, and is shared by
        /// every caller afterward.
        /// </summary>
        private static readonly DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal _pxiTriggerLine7 = new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal("PXI_Trig7");


        /// <summary>
        /// Only the constructor assigns this field, so an instance's name and hash code never
        /// change after creation.
        /// </summary>
        private string _inputTerminal;

        /// <summary>
        /// The private constructor means the static fields and FromString are the only sources of
        /// instances.
        /// </summary>
        private DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal(string inputTerminal)
        {
            _inputTerminal = inputTerminal;
        }
        internal string InputTerminal { get { return _inputTerminal; } }

        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal None
        {
            get { return _none; }
        }
        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal PxiTriggerLine0
        {
            get { return _pxiTriggerLine0; }
        }
        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal PxiTriggerLine1
        {
            get { return _pxiTriggerLine1; }
        }
        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal PxiTriggerLine2
        {
            get { return _pxiTriggerLine2; }
        }
        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal PxiTriggerLine3
        {
            get { return _pxiTriggerLine3; }
        }
        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal PxiTriggerLine4
        {
            get { return _pxiTriggerLine4; }
        }
        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal PxiTriggerLine5
        {
            get { return _pxiTriggerLine5; }
        }
        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal PxiTriggerLine6
        {
            get { return _pxiTriggerLine6; }
        }
        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal PxiTriggerLine7
        {
            get { return _pxiTriggerLine7; }
        }


        /// <summary>
        /// No lookup happens here: a new object is returned even for "PXI_Trig6", which equals
        /// PxiTriggerLine6 under == but is not the same reference.
        /// </summary>
        public static DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal FromString(string inputTerminal)
        {
            return new DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal(inputTerminal);
        }
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The as cast produces null for a null argument or a foreign type, which gives false;
            // a matching type is compared by the overloaded == operator.
            DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal inputTerminal = obj as DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal;
            return inputTerminal != null && inputTerminal == this;
        }
        [SecurityCritical]
        public bool Equals(DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal inputTerminal)
        {
            // The overloaded == handles this null test and returns true for a null argument
            // through its first ReferenceEquals check.
            if (inputTerminal == null)
            {
                return false;
            }
            // The comparison is ordinal and ignores case, so "PXI_Trig1" and "PXI_TRIG1" are equal
            // and culture plays no part.
            return inputTerminal._inputTerminal.Equals(_inputTerminal, StringComparison.OrdinalIgnoreCase);
        }
        public static bool operator ==(DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal inputTerminal1, DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal inputTerminal2)
        {
            // The same object, or null on both sides, is equal without any string comparison.
            if (object.ReferenceEquals(inputTerminal1, inputTerminal2))
            {
                return true;
            }
            // One null operand gives false. ReferenceEquals is used instead of == so the operator
            // does not call itself.
            if (object.ReferenceEquals(inputTerminal1, null) || object.ReferenceEquals(inputTerminal2, null))
            {
                return false;
            }
            return inputTerminal1._inputTerminal.Equals(inputTerminal2._inputTerminal, StringComparison.OrdinalIgnoreCase);
        }
        public static bool operator !=(DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal inputTerminal1, DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal inputTerminal2)
        {
            // Negating == keeps both operators in agreement for every pair, nulls included.
            return !(inputTerminal1 == inputTerminal2);
        }
        // this operator helps when formatting 
        // an InputTerminal value in a string.
        public static implicit operator string(DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal inputTerminal)
        {
            return inputTerminal._inputTerminal;
        }
        // this operator helps when passing 
        // strings to functions that expects 
        // an InputTerminal. 
        public static implicit operator DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal(string inputTerminal)
        {
            // The conversion calls FromString, so every converted string yields a new instance.
            return FromString(inputTerminal);
        }
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // The hash ignores case, matching the case-insensitive equality.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_inputTerminal);
        }
        /// <summary>
        /// The name comes back with its original case, and the sequence advance trigger setter
        /// writes this exact string.
        /// </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _inputTerminal;
        }
    }
}
