using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Specifies the output terminal that exports the measure trigger.
    /// </summary>
    public sealed class DCPowerMeasureTriggerExportedOutputTerminal
    {
        /// <summary>
        /// This mirrors the measure complete terminal type: the empty string means no export and is
        /// what gets written to the driver.
        /// </summary>
        private static readonly DCPowerMeasureTriggerExportedOutputTerminal _doNotExport = new DCPowerMeasureTriggerExportedOutputTerminal(String.Empty);
        /// <summary>
        /// Lines 3 through 7 are built like the others, though their properties are documented as
        /// not supported; the driver decides whether it accepts them.
        /// </summary>
        private static readonly DCPowerMeasureTriggerExportedOutputTerminal _pxiTriggerLine0 = new DCPowerMeasureTriggerExportedOutputTerminal("PXI_Trig0");
        private static readonly DCPowerMeasureTriggerExportedOutputTerminal _pxiTriggerLine1 = new DCPowerMeasureTriggerExportedOutputTerminal("PXI_Trig1");
        private static readonly DCPowerMeasureTriggerExportedOutputTerminal _pxiTriggerLine2 = new DCPowerMeasureTriggerExportedOutputTerminal("PXI_Trig2");
        private static readonly DCPowerMeasureTriggerExportedOutputTerminal _pxiTriggerLine3 = new DCPowerMeasureTriggerExportedOutputTerminal("PXI_Trig3");
        private static readonly DCPowerMeasureTriggerExportedOutputTerminal _pxiTriggerLine4 = new DCPowerMeasureTriggerExportedOutputTerminal("PXI_Trig4");
        private static readonly DCPowerMeasureTriggerExportedOutputTerminal _pxiTriggerLine5 = new DCPowerMeasureTriggerExportedOutputTerminal("PXI_Trig5");
        private static readonly DCPowerMeasureTriggerExportedOutputTerminal _pxiTriggerLine6 = new DCPowerMeasureTriggerExportedOutputTerminal("PXI_Trig6");
        private static readonly DCPowerMeasureTriggerExportedOutputTerminal _pxiTriggerLine7 = new DCPowerMeasureTriggerExportedOutputTerminal("PXI_Trig7");

        /// <summary>
        /// Set only in the constructor, which keeps equality and hash codes stable.
        /// </summary>
        private string _outputTerminal;

        /// <summary>
        /// Private, so instances come only from the static properties, FromString or the implicit
        /// string conversion.
        /// </summary>
        private DCPowerMeasureTriggerExportedOutputTerminal(string outputTerminal)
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
        public static DCPowerMeasureTriggerExportedOutputTerminal DoNotExport
        {
            get
            {
                return _doNotExport;
            }
        }

        /// <summary>
        /// The PXI trigger line 0. 
        /// </summary>
        public static DCPowerMeasureTriggerExportedOutputTerminal PxiTriggerLine0
        {
            get
            {
                return _pxiTriggerLine0;
            }
        }

        /// <summary>
        /// The PXI trigger line 1. 
        /// </summary>
        public static DCPowerMeasureTriggerExportedOutputTerminal PxiTriggerLine1
        {
            get
            {
                return _pxiTriggerLine1;
            }
        }

        /// <summary>
        /// The PXI trigger line 2. 
        /// </summary>
        public static DCPowerMeasureTriggerExportedOutputTerminal PxiTriggerLine2
        {
            get
            {
                return _pxiTriggerLine2;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureTriggerExportedOutputTerminal PxiTriggerLine3
        {
            get
            {
                return _pxiTriggerLine3;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureTriggerExportedOutputTerminal PxiTriggerLine4
        {
            get
            {
                return _pxiTriggerLine4;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureTriggerExportedOutputTerminal PxiTriggerLine5
        {
            get
            {
                return _pxiTriggerLine5;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureTriggerExportedOutputTerminal PxiTriggerLine6
        {
            get
            {
                return _pxiTriggerLine6;
            }
        }

        /// <summary>
        /// Not supported. 
        /// </summary>
        public static DCPowerMeasureTriggerExportedOutputTerminal PxiTriggerLine7
        {
            get
            {
                return _pxiTriggerLine7;
            }
        }

        /// <summary>
        /// Converts a string to a <see cref="DCPowerMeasureTriggerExportedOutputTerminal"/>. 
        /// </summary>
        /// <param name="outputTerminal">The output terminal string, which can be any NI-DCPower specific output terminal which is exportable.</param>
        /// <returns>The <see cref="DCPowerMeasureTriggerExportedOutputTerminal"/> object.</returns>
        public static DCPowerMeasureTriggerExportedOutputTerminal FromString(string outputTerminal)
        {
            // Always makes a new instance; a null string is kept and makes later equality, hashing
            // or conversion throw.
            return new DCPowerMeasureTriggerExportedOutputTerminal(outputTerminal);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="object.Equals"]/node()' />
        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // A foreign type casts to null and compares unequal; otherwise the overloaded ==
            // compares the strings ignoring case.
            DCPowerMeasureTriggerExportedOutputTerminal objAsInterconnection = obj as DCPowerMeasureTriggerExportedOutputTerminal;
            return objAsInterconnection != null && objAsInterconnection == this;
        }

        /// <summary>
        /// Determines whether two DCPowerMeasureTriggerExportedOutputTerminal objects are considered to represent the same source and destination ignoring the case.
        /// <param name="outputTerminal">The output terminal to compare.</param>
        /// <returns><c>true</c> if the object is equal to the current instance; otherwise <c>false</c>.</returns>
        /// </summary>
        public bool Equals(DCPowerMeasureTriggerExportedOutputTerminal outputTerminal)
        {
            // Guards the dereference of the argument's string below.
            if (outputTerminal == null)
            {
                return false;
            }

            // Ordinal comparison ignoring case, so spelling differences in case still match the
            // predefined terminals.
            return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="operator_eq_eq"]/node()' />
        /// <summary>
        /// Determines whether two DCPowerMeasureoTriggerExportedOutputTerminal objects are considered to represent the same source and destination ignoring the case.
        /// </summary>
        /// <param name="outputTerminal1">The first output terminal to compare.</param>
        /// <param name="outputTerminal2">The second output terminal to compare.</param>
        /// <returns><c>true</c> if the objects are considered equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(DCPowerMeasureTriggerExportedOutputTerminal outputTerminal1, DCPowerMeasureTriggerExportedOutputTerminal outputTerminal2)
        {
            // The object casts keep this a reference comparison; without them the operator would
            // call itself without end. Two nulls count as equal.
            if ((object)outputTerminal1 == (object)outputTerminal2)
            {
                return true;
            }

            // A single null operand is unequal and never reaches the string comparison.
            if ((object)outputTerminal1 == null || (object)outputTerminal2 == null)
            {
                return false;
            }

            return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="operator_not_eq"]/node()' />
        /// <summary>
        /// Determines whether two DCPowerMeasureoTriggerExportedOutputTerminal objects are not considered to
        /// represent the same source and destination ignoring the case.
        /// </summary>
        /// <param name="outputTerminal1">The first output terminal to compare.</param>
        /// <param name="outputTerminal2">The second output terminal to compare.</param>
        /// <returns><c>true</c> if the objects are considered different; otherwise, <c>false</c>.</returns>
        public static bool operator !=(DCPowerMeasureTriggerExportedOutputTerminal outputTerminal1, DCPowerMeasureTriggerExportedOutputTerminal outputTerminal2)
        {
            return !(outputTerminal1 == outputTerminal2);
        }

        /// <summary>
        /// Converts a DCPowerMeasureTriggerExportedOutputTerminal to a String.
        /// </summary>
        /// <param name="outputTerminal">The output terminal to convert to a string.</param>
        /// <returns>The output terminal as a string.</returns>
        public static implicit operator string(DCPowerMeasureTriggerExportedOutputTerminal outputTerminal)
        {
            // Converting a null instance throws.
            return outputTerminal._outputTerminal;
        }

        /// <summary>
        /// Converts a String to a DCPowerMeasureTriggerExportedOutputTerminal.
        /// </summary>
        /// <param name="outputTerminal">The output terminal string, which can be any NI-DCPower specific output terminal which is exportable.</param>
        /// <returns>The DCPowerMeasureTriggerExportedOutputTerminal object.</returns>
        public static implicit operator DCPowerMeasureTriggerExportedOutputTerminal(string outputTerminal)
        {
            // Lets the setter take a plain string, as in the documented "PXI_Trig0" example.
            return FromString(outputTerminal);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="object.GetHashCode"]/node()' />
        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // The hash ignores case like equality does, so equal instances that differ in case
            // land in the same hash bucket.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_outputTerminal);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="object.ToString"]/node()' />
        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            // This is the exact string the trigger setter writes to the driver.
            return _outputTerminal;
        }
    }
}
