/*
 * Provides small helpers for the session code: an array comparison, two-way conversions between
 * the IVI measurement enums and the driver's own enums, and an enumerator wrapper. The converters
 * map the named members one to one and pass any other value through as its underlying number, so
 * nothing is rejected here. The enumerator obtains the wrapped sequence's enumerator once, at
 * construction, and forwards every call to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using NationalInstruments;
using NationalInstruments.ModularInstruments;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.ModularInstruments.Interop;

using Ivi.DCPwr;
using System.Security;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    internal static class DCPowerArrayUtility
    {
        internal static bool AreEqual<T>(T[] array1, T[] array2)
        {
            // The same reference, including both being null, counts as equal without looking at
            // any elements.
            if (array1 == array2)
                return true;

            if (array1 == null || array2 == null)
                return false;

            // Compares the lengths and then each element in order with the default equality
            // comparer. For example, {1, 2} against {1, 2} is true, but against {2, 1} it is
            // false.
            return array1.SequenceEqual(array2);
        }
 
    }

    internal static class DCPowerEnumConverter
    {
        internal static DCPowerMeasurementType ConvertToSpecificDriverEnum(MeasurementType source)
        {
            switch (source)
            {
                case MeasurementType.Current:
                    return DCPowerMeasurementType.Current;

                case MeasurementType.Voltage:
                    return DCPowerMeasurementType.Voltage;

                default:
                    // An unnamed value is cast by number instead of being rejected, so the result
                    // may not be a named member of the target enum.
                    return (DCPowerMeasurementType)source;
            }
        }

        internal static DCPowerMeasurementOutputState ConvertToSpecificDriverEnum(OutputState source)
        {
            switch (source)
            {
                case OutputState.ConstantVoltage:
                    return DCPowerMeasurementOutputState.ConstantVoltage;

                case OutputState.ConstantCurrent:
                    return DCPowerMeasurementOutputState.ConstantCurrent;

                default:
                    return (DCPowerMeasurementOutputState)source;
            }
        }

        internal static MeasurementType ConvertToIviEnum(DCPowerMeasurementType source)
        {
            switch (source)
            {
                case DCPowerMeasurementType.Current:
                    return MeasurementType.Current;

                case DCPowerMeasurementType.Voltage:
                    return MeasurementType.Voltage;

                default:
                    return (MeasurementType)source;
            }
        }

        internal static OutputState ConvertToIviEnum(DCPowerMeasurementOutputState source)
        {
            switch (source)
            {
                case DCPowerMeasurementOutputState.ConstantVoltage:
                    return OutputState.ConstantVoltage;

                case DCPowerMeasurementOutputState.ConstantCurrent:
                    return OutputState.ConstantCurrent;
 
                default:
                    // This uses the same numeric pass-through as the other three converters.
                    return (OutputState)source;
            }
        }
    }

    internal sealed class DCPowerEnumerator<T> : System.Collections.Generic.IEnumerator<T>
    {
        System.Collections.Generic.IEnumerator<T> _enumerator;
        System.Collections.Generic.IEnumerable<T> _source;

        internal DCPowerEnumerator(System.Collections.Generic.IEnumerable<T> source)
        {
            _source = source;
            // The sequence is only read as MoveNext is called, and Reset and Dispose act on this
            // single enumerator.
            _enumerator = source.GetEnumerator();
        }

        public Object Current
        {
            [SecuritySafeCritical]
            get
            {
                // Both Current properties return the wrapped element; this non-generic one boxes
                // value types.
                return _enumerator.Current;
            }
        }

        [SecuritySafeCritical]
        public bool MoveNext()
        {
            return _enumerator.MoveNext();
        }
        
        [SecuritySafeCritical]
        public void Reset()
        {
            // Whether Reset is supported depends on the wrapped enumerator, which may throw.
            _enumerator.Reset();
        }
        
        T System.Collections.Generic.IEnumerator<T>.Current
        {
            [SecuritySafeCritical]
            get
            {
                return _enumerator.Current;
            }
        }
                
        [SecuritySafeCritical]
        public void Dispose()
        {
            _enumerator.Dispose();
        }
    }
}
