using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Specifies the output terminal that exports the measure complete event.
    /// </summary>
    public sealed class DCPowerMeasureCompleteEventOutputTerminal
    {
        /// <summary>
        /// Every static instance is built through the private constructor, so these and FromString
        /// results differ only by their stored string; the empty string is the value written to the
        /// driver to mean no export.
        /// </summary>
        private static readonly DCPowerMeasureCompleteEventOutputTerminal _doNotExport = new DCPowerMeasureCompleteEventOutputTerminal(String.Empty);
        /// <summary>
        /// Lines 3 through 7 are created like 0 through 2, though their public properties are
        /// documented as not supported; the driver decides whether it accepts them.
        /// </summary>
        private static readonly DCPowerMeasureCompleteEventOutputTerminal _pxiTriggerLine0 = new DCPowerMeasureCompleteEventOutputTerminal("PXI_Trig0");
        private static readonly DCPowerMeasureCompleteEventOutputTerminal _pxiTriggerLine1 = new DCPowerMeasureCompleteEventOutputTerminal("PXI_Trig1");
        private static readonly DCPowerMeasureCompleteEventOutputTerminal _pxiTriggerLine2 = new DCPowerMeasureCompleteEventOutputTerminal("PXI_Trig2");
        private static readonly DCPowerMeasureCompleteEventOutputTerminal _pxiTriggerLine3 = new DCPowerMeasureCompleteEventOutputTerminal("PXI_Trig3");
        private static readonly DCPowerMeasureCompleteEventOutputTerminal _pxiTriggerLine4 = new DCPowerMeasureCompleteEventOutputTerminal("PXI_Trig4");
        private static readonly DCPowerMeasureCompleteEventOutputTerminal _pxiTriggerLine5 = new DCPowerMeasureCompleteEventOutputTerminal("PXI_Trig5");
        private static readonly DCPowerMeasureCompleteEventOutputTerminal _pxiTriggerLine6 = new DCPowerMeasureCompleteEventOutputTerminal("PXI_Trig6");
        private static readonly DCPowerMeasureCompleteEventOutputTerminal _pxiTriggerLine7 = new DCPowerMeasureCompleteEventOutputTerminal("PXI_Trig7");

        /// <summary>
        /// Assigned only in the constructor, so equality and hash codes stay stable while an
        /// instance is a dictionary key.
        /// </summary>
        private string _outputTerminal;

        /// <summary>
        /// Private so that callers get instances only through the static properties, FromString or
        /// the implicit string conversion.
        /// </summary>
        private DCPowerMeasureCompleteEventOutputTerminal(string outputTerminal)
        {
            _outputTerminal = outputTerminal;
        }

        internal string OutputTerminal
        {
            get
            {
                return _outputTerminal;
            }
        }

        /// <summary>
        /// Do not export. 
        /// </summary>
        public static DCPowerMeasureCompleteEventOutputTerminal DoNotExport
        {
            get
            {
                return _doNotExport;
            }
        }

        /// <summary>
        /// The PXI trigger line 0. 
        /// </summary>
        public static DCPowerMeasureCompleteEventOutputTerminal PxiTriggerLine0
        {
            get
            {
                return _pxiTriggerLine0;
            }
        }

        /// <summary>
        /// The PXI trigger line 1. 
        /// </summary>
        public static DCPowerMeasureCompleteEventOutputTerminal PxiTriggerLine1
        {
            get
            {
                return _pxiTriggerLine1;
            }
        }

        /// <summary>
        /// The PXI trigger line 2. 
        /// </summary>
        public static DCPowerMeasureCompleteEventOutputTerminal PxiTriggerLine2
        {
            get
            {
                return _pxiTriggerLine2;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureCompleteEventOutputTerminal PxiTriggerLine3
        {
            get
            {
                return _pxiTriggerLine3;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureCompleteEventOutputTerminal PxiTriggerLine4
        {
            get
            {
                return _pxiTriggerLine4;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureCompleteEventOutputTerminal PxiTriggerLine5
        {
            get
            {
                return _pxiTriggerLine5;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureCompleteEventOutputTerminal PxiTriggerLine6
        {
            get
            {
                return _pxiTriggerLine6;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureCompleteEventOutputTerminal PxiTriggerLine7
        {
            get
            {
                return _pxiTriggerLine7;
            }
        }

        /// <summary>
        /// Converts a string to a <see cref="DCPowerMeasureCompleteEventOutputTerminal"/>. 
        /// </summary>
        /// <param name="outputTerminal">The output terminal string, which can be any NI-DCPower specific output terminal which is exportable.</param>
        /// <returns>The <see cref="DCPowerMeasureCompleteEventOutputTerminal"/> object.</returns>
        public static DCPowerMeasureCompleteEventOutputTerminal FromString(string outputTerminal)
        {
            // Always allocates a new instance, even for a string that matches a predefined one, so
            // callers must compare with == or Equals and never by reference.
            return new DCPowerMeasureCompleteEventOutputTerminal(outputTerminal);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="object.Equals"]/node()' />
        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The as cast yields null for any other type, so a foreign object compares unequal
            // instead of throwing.
            DCPowerMeasureCompleteEventOutputTerminal objAsInterconnection = obj as DCPowerMeasureCompleteEventOutputTerminal;
            // This == is the overloaded operator, so it compares the strings ignoring case, not
            // the references.
            return objAsInterconnection != null && objAsInterconnection == this;
        }

        /// <summary>
        /// Determines whether two DCPowerMeasureCompleteEventOutputTerminal objects are considered to represent the same source and destination ignoring the case.
        /// <param name="outputTerminal">The output terminal to compare.</param>
        /// <returns><c>true</c> if the object is equal to the current instance; otherwise <c>false</c>.</returns>
        /// </summary>
        public bool Equals(DCPowerMeasureCompleteEventOutputTerminal outputTerminal)
        {
            // Without this check the call below would dereference a null argument.
            if (outputTerminal == null)
            {
                return false;
            }

            // Ordinal comparison ignoring case, so "pxi_trig0" equals PxiTriggerLine0.
            return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="operator_eq_eq"]/node()' />
        /// <summary>
        /// Determines whether two DCPowerMeasureCompleteEventOutputTerminal objects are considered to represent the same source and destination ignoring the case.
        /// </summary>
        /// <param name="outputTerminal1">The first output terminal to compare.</param>
        /// <param name="outputTerminal2">The second output terminal to compare.</param>
        /// <returns><c>true</c> if the objects are considered equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(DCPowerMeasureCompleteEventOutputTerminal outputTerminal1, DCPowerMeasureCompleteEventOutputTerminal outputTerminal2)
        {
            // The casts to object force reference comparison; using == on the typed operands here
            // would call this operator again without end.
            if ((object)outputTerminal1 == (object)outputTerminal2)
            {
                return true;
            }

            // Exactly one null operand is unequal, which keeps the string comparison below from
            // dereferencing null.
            if ((object)outputTerminal1 == null || (object)outputTerminal2 == null)
            {
                return false;
            }

            return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="operator_not_eq"]/node()' />
        /// <summary>
        /// Determines whether two DCPowerMeasureEventOutputTerminal objects are not considered to
        /// represent the same source and destination ignoring the case.
        /// </summary>
        /// <param name="outputTerminal1">The first output terminal to compare.</param>
        /// <param name="outputTerminal2">The second output terminal to compare.</param>
        /// <returns><c>true</c> if the objects are considered different; otherwise, <c>false</c>.</returns>
        public static bool operator !=(DCPowerMeasureCompleteEventOutputTerminal outputTerminal1, DCPowerMeasureCompleteEventOutputTerminal outputTerminal2)
        {
            return !(outputTerminal1 == outputTerminal2);
        }

        /// <summary>
        /// Converts a DCPowerMeasureCompleteEventOutputTerminal to a String.
        /// </summary>
        /// <param name="outputTerminal">The output terminal to convert to a string.</param>
        /// <returns>The output terminal as a string.</returns>
        public static implicit operator string(DCPowerMeasureCompleteEventOutputTerminal outputTerminal)
        {
            // A null instance throws here instead of converting to a null string.
            return outputTerminal._outputTerminal;
        }

        /// <summary>
        /// Converts a String to a DCPowerMeasureCompleteEventOutputTerminal.
        /// </summary>
        /// <param name="outputTerminal">The output terminal string, which can be any NI-DCPower specific output terminal which is exportable.</param>
        /// <returns>The DCPowerMeasureCompleteEventOutputTerminal object.</returns>
        public static implicit operator DCPowerMeasureCompleteEventOutputTerminal(string outputTerminal)
        {
            // Lets a plain string such as "PXI_Trig0" be assigned wherever this type is expected.
            return FromString(outputTerminal);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="object.GetHashCode"]/node()' />
        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // The hash ignores case like equality does, so two instances that are equal but
            // differ in case hash the same.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_outputTerminal);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="object.ToString"]/node()' />
        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // Returns the raw terminal string, so DoNotExport prints as an empty string.
            return _outputTerminal;
        }
    }
}
