/*
 * Translates between the driver's own DMM enumerations (Auto, measurement function, slope,
 * aperture time units, thermocouple type, reference junction type, transducer type) and the
 * matching Ivi.Dmm enumerations, in both directions. A static table keyed by (source type, target
 * type) holds one private converter per direction, and the public Convert methods look the pair up
 * and run that converter. Each converter matches enum members by name in a switch and throws for
 * any value without a case. A separate method turns Auto-like values and booleans into the
 * negative integer codes the driver takes.
 */
using NationalInstruments.Restricted;
using System;
using System.Security;

namespace NationalInstruments.ModularInstruments.SelbeDor.Internal
{
    /// <summary>
    /// Contains methods for converting Ivi.Dmm datatypes to their equivalent
    /// driver datatypes and vice versa.
    /// </summary>
    [SecuritySafeCritical]
    internal static class DmmEnumConverter
    {
        /// <summary>
        /// Lookup table filled once by the static constructor with fourteen entries, one for each
        /// direction of the seven enum pairs; nothing else in this class writes to it, so the set
        /// of supported conversions is fixed at type initialization.
        /// </summary>
        static readonly TypeConversionMap ConversionMap;

        #region Construction

        /// <summary>
        /// Runs once before the first use of the class, so Convert never sees an empty map; adding
        /// a new enum pair means registering both directions here, or Convert throws an invalid
        /// cast for the unregistered direction.
        /// </summary>
        static DmmEnumConverter()
        {
            ConversionMap = new TypeConversionMap();
            // Each registration pairs the exact runtime type of the boxed source with the
            // requested target type; the converter delegate receives the source object and the
            // target type, which it passes on only for building a cast error.
            ConversionMap.AddEntry(typeof(DmmAuto), typeof(Ivi.Dmm.Auto), ConvertToIviAuto);
            ConversionMap.AddEntry(typeof(Ivi.Dmm.Auto), typeof(DmmAuto), ConvertToDmmAuto);
            ConversionMap.AddEntry(typeof(DmmMeasurementFunction), typeof(Ivi.Dmm.MeasurementFunction), ConvertToIviMeasurementFunction);
            ConversionMap.AddEntry(typeof(Ivi.Dmm.MeasurementFunction), typeof(DmmMeasurementFunction), ConvertToDmmMeasurementFunction);
            ConversionMap.AddEntry(typeof(DmmSlope), typeof(Ivi.Dmm.Slope), ConvertToIviSlope);
            ConversionMap.AddEntry(typeof(Ivi.Dmm.Slope), typeof(DmmSlope), ConvertToDmmSlope);
            ConversionMap.AddEntry(typeof(DmmApertureTimeUnits), typeof(Ivi.Dmm.ApertureTimeUnits), ConvertToIviApertureTimeUnits);
            ConversionMap.AddEntry(typeof(Ivi.Dmm.ApertureTimeUnits), typeof(DmmApertureTimeUnits), ConvertToDmmApertureTimeUnits);
            ConversionMap.AddEntry(typeof(DmmThermocoupleType), typeof(Ivi.Dmm.ThermocoupleType), ConvertToIviThermocoupleType);
            ConversionMap.AddEntry(typeof(Ivi.Dmm.ThermocoupleType), typeof(DmmThermocoupleType), ConvertToDmmThermocoupleType);
            ConversionMap.AddEntry(typeof(DmmReferenceJunctionType), typeof(Ivi.Dmm.ReferenceJunctionType), ConvertToIviReferenceJunctionType);
            ConversionMap.AddEntry(typeof(Ivi.Dmm.ReferenceJunctionType), typeof(DmmReferenceJunctionType), ConvertToDmmReferenceJunctionType);
            ConversionMap.AddEntry(typeof(DmmTransducerType), typeof(Ivi.Dmm.TransducerType), ConvertToIviTransducerType);
            ConversionMap.AddEntry(typeof(Ivi.Dmm.TransducerType), typeof(DmmTransducerType), ConvertToDmmTransducerType);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Converts the input value to the target type.
        /// </summary>
        /// <param name="source">The value to convert.</param>
        /// <param name="targetType">The type to which to convert the value.</param>
        /// <returns>The converted value.</returns>
        public static Object Convert(Object source, Type targetType)
        {
            // Null is rejected before GetType is called, because the lookup below needs the
            // runtime type of the source.
            if (source == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("source");
            }

            if (targetType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("targetType");
            }

            // For a boxed enum, GetType yields the enum type itself, which is what the map entries
            // were registered under.
            Type sourceType = source.GetType();

            // Equal types short-circuit and return the same object unchanged, so converting a
            // DmmSlope to DmmSlope needs no map entry; the test is exact equality, so asking for a
            // base type such as Object or Enum does not take this path.
            if (sourceType == targetType)
            {
                return source;
            }

            // Lookup uses the exact (sourceType, targetType) pair; for example a DmmAuto source
            // with target Ivi.Dmm.Auto finds ConvertToIviAuto, while a DmmAuto source with target
            // Ivi.Dmm.Slope finds no entry and falls through to the invalid-cast exception.
            if (ConversionMap.HasEntry(sourceType, targetType))
            {
                // The converter found in the map produces a boxed value of the target type, or
                // throws if the particular member has no counterpart.
                return ConversionMap[sourceType, targetType](source, targetType);
            }

            // Reached both for unregistered type pairs and for base-type targets such as Object,
            // since neither matches an entry nor the equality check above.
            throw ExceptionBuilderBase.InvalidCast(source.ToString(), sourceType, targetType);
        }

        /// <summary>
        /// Converts the input value to the specified type.
        /// </summary>
        /// <typeparam name="TData">The type to which to convert the value.</typeparam>
        /// <param name="source">The value to convert.</param>
        /// <returns>The converted value.</returns>
        public static TData Convert<TData>(Object source)
        {
            // The cast succeeds whenever the inner call returns, because that call returns either
            // the source itself when its type equals TData or a value produced by the converter
            // registered for exactly TData.
            return (TData)Convert(source, typeof(TData));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Converts the specified value to the format that the driver expects.
        /// </summary>
        /// <param name="source">The value to convert.</param>
        /// <returns>The converted value.</returns>
        public static int ConvertToDriverValue(Object source)
        {
            // IsInstanceOfType returns false for null, so a null source is reported through this
            // invalid-argument exception rather than a null reference; an Int32 or any other enum
            // is rejected here as well.
            if (!(typeof(DmmAuto).IsInstanceOfType(source) ||
                  typeof(Ivi.Dmm.Auto).IsInstanceOfType(source) ||
                  typeof(bool).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidArgument("source", "The source must be an instance of type DmmAuto, Auto, or bool.");
            }

            // The code is chosen from the member name text, not the numeric value, so DmmAuto.On
            // and Ivi.Dmm.Auto.On give the same result even if their underlying numbers differ;
            // renaming a member changes the result.
            string strValue = source.ToString();
            switch (strValue)
            {
                // Traced examples: DmmAuto.On gives "On" and returns -1, Ivi.Dmm.Auto.Once gives
                // "Once" and returns -3, and a boxed false gives "False" and returns -2.
                case "On":
                    return -1;
                case "Off":
                    return -2;
                case "Once":
                    return -3;
                // Boolean.ToString yields "True" or "False", so true shares the code of On and
                // false shares the code of Off.
                case "True":
                    return -1;
                case "False":
                    return -2;
                // Only an enum value with no named member gets here, for example (DmmAuto)42,
                // whose ToString is "42"; every valid bool has a case above.
                default:
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(strValue + " is not supported");
            }
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Converts a DmmTransducerType to Ivi.Dmm.TransducerType; registered in the map and
        /// reached only through Convert.
        /// </summary>
        private static Object ConvertToIviTransducerType(Object source, Type targetType)
        {
            // Guards the unboxing cast below; through Convert the map key already guarantees this
            // type, so this branch matters only if the method is called some other way.
            if (!(typeof(DmmTransducerType).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            Ivi.Dmm.TransducerType dValue;
            DmmTransducerType uValue = (DmmTransducerType)source;
            // Four members are mapped by name; any other value, including an undefined numeric
            // cast, goes to the default branch.
            switch (uValue)
            {
                case DmmTransducerType.FourWireRtd:
                    dValue = Ivi.Dmm.TransducerType.FourWireRtd;
                    break;
                case DmmTransducerType.Thermistor:
                    dValue = Ivi.Dmm.TransducerType.Thermistor;
                    break;
                case DmmTransducerType.Thermocouple:
                    dValue = Ivi.Dmm.TransducerType.Thermocouple;
                    break;
                case DmmTransducerType.TwoWireRtd:
                    dValue = Ivi.Dmm.TransducerType.TwoWireRtd;
                    break;
                // The message uses the enum's ToString, which is the member name for a defined
                // value or the bare number for an undefined one, followed by the "is not
                // supported" suffix.
                default:
                    uValue = (DmmTransducerType)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(uValue.ToString() + " is not supported");
            }

            return dValue;
        }

        /// <summary>
        /// Converts an Ivi.Dmm.TransducerType back to DmmTransducerType, the inverse of the method
        /// above with the same four members.
        /// </summary>
        private static Object ConvertToDmmTransducerType(Object source, Type targetType)
        {
            if (!(typeof(Ivi.Dmm.TransducerType).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            DmmTransducerType uValue;
            Ivi.Dmm.TransducerType dValue = (Ivi.Dmm.TransducerType)source;
            // Any Ivi member other than the four named ones throws; the message here is only the
            // value's ToString, with no suffix.
            switch (dValue)
            {
                case Ivi.Dmm.TransducerType.FourWireRtd:
                    uValue = DmmTransducerType.FourWireRtd;
                    break;
                case Ivi.Dmm.TransducerType.Thermistor:
                    uValue = DmmTransducerType.Thermistor;
                    break;
                case Ivi.Dmm.TransducerType.Thermocouple:
                    uValue = DmmTransducerType.Thermocouple;
                    break;
                case Ivi.Dmm.TransducerType.TwoWireRtd:
                    uValue = DmmTransducerType.TwoWireRtd;
                    break;
                default:
                    dValue = (Ivi.Dmm.TransducerType)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(dValue.ToString());
            }

            return uValue;
        }

        /// <summary>
        /// Converts a DmmAuto to Ivi.Dmm.Auto, covering Off, On and Once.
        /// </summary>
        private static Object ConvertToIviAuto(Object source, Type targetType)
        {
            if (!(typeof(DmmAuto).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            Ivi.Dmm.Auto dValue;
            DmmAuto uValue = (DmmAuto)source;
            // Off, On and Once map by name; ConvertToDriverValue relies on the same three names
            // when it builds driver codes.
            switch (uValue)
            {
                case DmmAuto.Off:
                    dValue = Ivi.Dmm.Auto.Off;
                    break;
                case DmmAuto.On:
                    dValue = Ivi.Dmm.Auto.On;
                    break;
                case DmmAuto.Once:
                    dValue = Ivi.Dmm.Auto.Once;
                    break;
                default:
                    uValue = (DmmAuto)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(uValue.ToString() + " is not supported");
            }

            return dValue;
        }

        /// <summary>
        /// Converts an Ivi.Dmm.Auto to DmmAuto for the same three members; other values throw with
        /// the value's ToString as message.
        /// </summary>
        private static Object ConvertToDmmAuto(Object source, Type targetType)
        {
            if (!(typeof(Ivi.Dmm.Auto).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            DmmAuto uValue;
            Ivi.Dmm.Auto dValue = (Ivi.Dmm.Auto)source;
            switch (dValue)
            {
                case Ivi.Dmm.Auto.Off:
                    uValue = DmmAuto.Off;
                    break;
                case Ivi.Dmm.Auto.On:
                    uValue = DmmAuto.On;
                    break;
                case Ivi.Dmm.Auto.Once:
                    uValue = DmmAuto.Once;
                    break;
                default:
                    dValue = (Ivi.Dmm.Auto)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(dValue.ToString());
            }

            return uValue;
        }

        /// <summary>
        /// Converts a DmmThermocoupleType to Ivi.Dmm.ThermocoupleType.
        /// </summary>
        private static Object ConvertToIviThermocoupleType(Object source, Type targetType)
        {
            if (!(typeof(DmmThermocoupleType).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            Ivi.Dmm.ThermocoupleType dValue;
            DmmThermocoupleType uValue = (DmmThermocoupleType)source;
            // Eight letter types B, E, J, K, N, R, S and T are mapped one to one; a value outside
            // these cases throws rather than being passed through.
            switch (uValue)
            {
                case DmmThermocoupleType.B:
                    dValue = Ivi.Dmm.ThermocoupleType.B;
                    break;
                case DmmThermocoupleType.E:
                    dValue = Ivi.Dmm.ThermocoupleType.E;
                    break;
                case DmmThermocoupleType.J:
                    dValue = Ivi.Dmm.ThermocoupleType.J;
                    break;
                case DmmThermocoupleType.K:
                    dValue = Ivi.Dmm.ThermocoupleType.K;
                    break;
                case DmmThermocoupleType.N:
                    dValue = Ivi.Dmm.ThermocoupleType.N;
                    break;
                case DmmThermocoupleType.R:
                    dValue = Ivi.Dmm.ThermocoupleType.R;
                    break;
                case DmmThermocoupleType.S:
                    dValue = Ivi.Dmm.ThermocoupleType.S;
                    break;
                case DmmThermocoupleType.T:
                    dValue = Ivi.Dmm.ThermocoupleType.T;
                    break;
                default:
                    uValue = (DmmThermocoupleType)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(uValue.ToString() + " is not supported");
            }

            return dValue;
        }

        /// <summary>
        /// Converts an Ivi.Dmm.ThermocoupleType to DmmThermocoupleType for the same eight letter
        /// types; an Ivi value with no case here throws, so a round trip works only for these
        /// eight.
        /// </summary>
        private static Object ConvertToDmmThermocoupleType(Object source, Type targetType)
        {
            if (!(typeof(Ivi.Dmm.ThermocoupleType).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            DmmThermocoupleType uValue;
            Ivi.Dmm.ThermocoupleType dValue = (Ivi.Dmm.ThermocoupleType)source;
            switch (dValue)
            {
                case Ivi.Dmm.ThermocoupleType.B:
                    uValue = DmmThermocoupleType.B;
                    break;
                case Ivi.Dmm.ThermocoupleType.E:
                    uValue = DmmThermocoupleType.E;
                    break;
                case Ivi.Dmm.ThermocoupleType.J:
                    uValue = DmmThermocoupleType.J;
                    break;
                case Ivi.Dmm.ThermocoupleType.K:
                    uValue = DmmThermocoupleType.K;
                    break;
                case Ivi.Dmm.ThermocoupleType.N:
                    uValue = DmmThermocoupleType.N;
                    break;
                case Ivi.Dmm.ThermocoupleType.R:
                    uValue = DmmThermocoupleType.R;
                    break;
                case Ivi.Dmm.ThermocoupleType.S:
                    uValue = DmmThermocoupleType.S;
                    break;
                case Ivi.Dmm.ThermocoupleType.T:
                    uValue = DmmThermocoupleType.T;
                    break;
                default:
                    dValue = (Ivi.Dmm.ThermocoupleType)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(dValue.ToString());
            }

            return uValue;
        }

        /// <summary>
        /// Converts a DmmReferenceJunctionType to Ivi.Dmm.ReferenceJunctionType.
        /// </summary>
        private static Object ConvertToIviReferenceJunctionType(Object source, Type targetType)
        {
            if (!(typeof(DmmReferenceJunctionType).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            Ivi.Dmm.ReferenceJunctionType dValue;
            DmmReferenceJunctionType uValue = (DmmReferenceJunctionType)source;
            // Fixed is the only member translated; every other value takes the else branch and
            // throws, so this direction succeeds for exactly one input.
            if (uValue == DmmReferenceJunctionType.Fixed)
            {
                dValue = Ivi.Dmm.ReferenceJunctionType.Fixed;
            }
            else
            {
                uValue = (DmmReferenceJunctionType)source;
                throw DmmExceptionBuilder.IviDriverValueNotSupportedException(uValue.ToString() + " is not supported");
            }

            return dValue;
        }

        /// <summary>
        /// Converts an Ivi.Dmm.ReferenceJunctionType to DmmReferenceJunctionType, again accepting
        /// only Fixed.
        /// </summary>
        private static Object ConvertToDmmReferenceJunctionType(Object source, Type targetType)
        {
            if (!(typeof(Ivi.Dmm.ReferenceJunctionType).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            DmmReferenceJunctionType uValue;
            Ivi.Dmm.ReferenceJunctionType dValue = (Ivi.Dmm.ReferenceJunctionType)source;
            // Any Ivi reference junction type other than Fixed throws, with the value's ToString
            // as message.
            if (dValue == Ivi.Dmm.ReferenceJunctionType.Fixed)
            {
                uValue = DmmReferenceJunctionType.Fixed;
            }
            else
            {
                dValue = (Ivi.Dmm.ReferenceJunctionType)source;
                throw DmmExceptionBuilder.IviDriverValueNotSupportedException(dValue.ToString());
            }

            return uValue;
        }

        /// <summary>
        /// Converts a DmmMeasurementFunction to Ivi.Dmm.MeasurementFunction.
        /// </summary>
        private static Object ConvertToIviMeasurementFunction(Object source, Type targetType)
        {
            if (!(typeof(DmmMeasurementFunction).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            Ivi.Dmm.MeasurementFunction dValue;
            DmmMeasurementFunction uValue = (DmmMeasurementFunction)source;
            // Eight functions are mapped: two- and four-wire resistance, AC and DC current, AC and
            // DC volts, frequency and period; anything else goes to the default branch.
            switch (uValue)
            {
                case DmmMeasurementFunction.TwoWireResistance:
                    dValue = Ivi.Dmm.MeasurementFunction.TwoWireResistance;
                    break;
                case DmmMeasurementFunction.FourWireResistance:
                    dValue = Ivi.Dmm.MeasurementFunction.FourWireResistance;
                    break;
                case DmmMeasurementFunction.ACCurrent:
                    dValue = Ivi.Dmm.MeasurementFunction.ACCurrent;
                    break;
                case DmmMeasurementFunction.ACVolts:
                    dValue = Ivi.Dmm.MeasurementFunction.ACVolts;
                    break;
                case DmmMeasurementFunction.DCCurrent:
                    dValue = Ivi.Dmm.MeasurementFunction.DCCurrent;
                    break;
                case DmmMeasurementFunction.DCVolts:
                    dValue = Ivi.Dmm.MeasurementFunction.DCVolts;
                    break;
                case DmmMeasurementFunction.Frequency:
                    dValue = Ivi.Dmm.MeasurementFunction.Frequency;
                    break;
                case DmmMeasurementFunction.Period:
                    dValue = Ivi.Dmm.MeasurementFunction.Period;
                    break;
                // The message here is the value's ToString alone, without the suffix used by the
                // transducer, Auto and thermocouple converters.
                default:
                    uValue = (DmmMeasurementFunction)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(uValue.ToString());
            }

            return dValue;
        }

        /// <summary>
        /// Converts an Ivi.Dmm.MeasurementFunction to DmmMeasurementFunction; the cases are ordered
        /// differently from the method above but cover the same eight members.
        /// </summary>
        private static Object ConvertToDmmMeasurementFunction(Object source, Type targetType)
        {
            if (!(typeof(Ivi.Dmm.MeasurementFunction).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            DmmMeasurementFunction uValue;
            Ivi.Dmm.MeasurementFunction dValue = (Ivi.Dmm.MeasurementFunction)source;
            // An Ivi measurement function outside these eight cases throws instead of mapping to
            // some default DMM value.
            switch (dValue)
            {
                case Ivi.Dmm.MeasurementFunction.ACCurrent:
                    uValue = DmmMeasurementFunction.ACCurrent;
                    break;
                case Ivi.Dmm.MeasurementFunction.ACVolts:
                    uValue = DmmMeasurementFunction.ACVolts;
                    break;
                case Ivi.Dmm.MeasurementFunction.DCCurrent:
                    uValue = DmmMeasurementFunction.DCCurrent;
                    break;
                case Ivi.Dmm.MeasurementFunction.DCVolts:
                    uValue = DmmMeasurementFunction.DCVolts;
                    break;
                case Ivi.Dmm.MeasurementFunction.FourWireResistance:
                    uValue = DmmMeasurementFunction.FourWireResistance;
                    break;
                case Ivi.Dmm.MeasurementFunction.Frequency:
                    uValue = DmmMeasurementFunction.Frequency;
                    break;
                case Ivi.Dmm.MeasurementFunction.Period:
                    uValue = DmmMeasurementFunction.Period;
                    break;
                case Ivi.Dmm.MeasurementFunction.TwoWireResistance:
                    uValue = DmmMeasurementFunction.TwoWireResistance;
                    break;
                default:
                    dValue = (Ivi.Dmm.MeasurementFunction)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(dValue.ToString());
            }

            return uValue;
        }

        /// <summary>
        /// Converts a DmmSlope to Ivi.Dmm.Slope; only Positive and Negative are handled.
        /// </summary>
        private static Object ConvertToIviSlope(Object source, Type targetType)
        {
            if (!(typeof(DmmSlope).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            Ivi.Dmm.Slope dValue;
            DmmSlope uValue = (DmmSlope)source;
            switch (uValue)
            {
                case DmmSlope.Positive:
                    dValue = Ivi.Dmm.Slope.Positive;
                    break;
                case DmmSlope.Negative:
                    dValue = Ivi.Dmm.Slope.Negative;
                    break;
                default:
                    uValue = (DmmSlope)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(uValue.ToString());
            }

            return dValue;
        }

        /// <summary>
        /// Converts an Ivi.Dmm.Slope to DmmSlope; any value other than Positive or Negative throws.
        /// </summary>
        private static Object ConvertToDmmSlope(Object source, Type targetType)
        {
            if (!(typeof(Ivi.Dmm.Slope).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            DmmSlope uValue;
            Ivi.Dmm.Slope dValue = (Ivi.Dmm.Slope)source;
            switch (dValue)
            {
                case Ivi.Dmm.Slope.Positive:
                    uValue = DmmSlope.Positive;
                    break;
                case Ivi.Dmm.Slope.Negative:
                    uValue = DmmSlope.Negative;
                    break;
                default:
                    dValue = (Ivi.Dmm.Slope)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(dValue.ToString());
            }

            return uValue;
        }

        /// <summary>
        /// Converts DmmApertureTimeUnits to Ivi.Dmm.ApertureTimeUnits, mapping Seconds and
        /// PowerLineCycles by name.
        /// </summary>
        private static Object ConvertToIviApertureTimeUnits(Object source, Type targetType)
        {
            if (!(typeof(DmmApertureTimeUnits).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            Ivi.Dmm.ApertureTimeUnits dValue;
            DmmApertureTimeUnits uValue = (DmmApertureTimeUnits)source;
            switch (uValue)
            {
                case DmmApertureTimeUnits.Seconds:
                    dValue = Ivi.Dmm.ApertureTimeUnits.Seconds;
                    break;
                case DmmApertureTimeUnits.PowerLineCycles:
                    dValue = Ivi.Dmm.ApertureTimeUnits.PowerLineCycles;
                    break;
                default:
                    uValue = (DmmApertureTimeUnits)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(uValue.ToString());
            }

            return dValue;
        }

        /// <summary>
        /// Converts Ivi.Dmm.ApertureTimeUnits to DmmApertureTimeUnits, the inverse mapping; other
        /// values throw.
        /// </summary>
        private static Object ConvertToDmmApertureTimeUnits(Object source, Type targetType)
        {
            if (!(typeof(Ivi.Dmm.ApertureTimeUnits).IsInstanceOfType(source)))
            {
                throw ExceptionBuilderBase.InvalidCast(source.ToString(), source.GetType(), targetType);
            }

            DmmApertureTimeUnits uValue;
            Ivi.Dmm.ApertureTimeUnits dValue = (Ivi.Dmm.ApertureTimeUnits)source;
            switch (dValue)
            {
                case Ivi.Dmm.ApertureTimeUnits.Seconds:
                    uValue = DmmApertureTimeUnits.Seconds;
                    break;
                case Ivi.Dmm.ApertureTimeUnits.PowerLineCycles:
                    uValue = DmmApertureTimeUnits.PowerLineCycles;
                    break;
                default:
                    dValue = (Ivi.Dmm.ApertureTimeUnits)source;
                    throw DmmExceptionBuilder.IviDriverValueNotSupportedException(dValue.ToString());
            }
            // Returned boxed as Object, so Convert<DmmApertureTimeUnits> unboxes it directly to
            // the enum type.
            return uValue;
        }
        #endregion
    }
}
