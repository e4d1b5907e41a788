/*
 * Declares a static library of entry points for brick operations: timers, sensor input and
 * calibration, display drawing, buttons and LEDs, motor outputs, sound, files and data logs,
 * arrays, strings, named globals, math, mailboxes and communication. Each method body only assigns
 * constant defaults (zero, false, String.Empty or null) to its parameters and reads none of its
 * inputs, so a direct managed call returns nothing beyond those defaults. Most methods are tied to
 * a target operation by an attribute: PBrickOpCodeId names a PBrickOpCode value, and
 * CustomTargetMnemonic names a mnemonic string such as PBrickDatalog, Global or StartBlock.
 * Several methods share one opcode and differ only in their parameter lists, while
 * SetInterruptGlobal, GetInterruptGlobal and ConfigurableMegaAccessor carry neither attribute. The
 * class holds no fields, so there is no shared state and no required order of calls.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.X3.Runtime.PBrick
{
#pragma warning disable 1591

    /// <summary>
    /// Calls to the Ev3 OpCodes
    /// </summary>
    [Library(@"X3\.Lib")]
    public static class BrickPrimitives
    {
        /// <summary>
        /// Tagged with opTIMERWAIT; takes timeToWait as an Int32 and reports timer through an out
        /// Int32, which is the same type as the single parameter of PBrickTimerReady below. The
        /// SuppressMessage attributes silence the analysis rules that the unread timeToWait and the
        /// lone out parameter would otherwise raise.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opTIMERWAIT)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "timeToWait", Justification = "TODO")]
        public static void PBrickTimerWait(Int32 timeToWait, out Int32 timer)
        {
            // C# requires every out parameter to be definitely assigned before return, so timer
            // gets 0; that is the only value a managed caller ever receives from this body.
            timer = 0;
        }

        /// <summary>
        /// Tagged with opTIMERREADY; takes one Int32 timer and has an empty body with no outputs,
        /// so a direct call has no observable effect.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opTIMERREADY)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "timer", Justification = "TODO")]
        public static void PBrickTimerReady(Int32 timer)
        {
        }

        /// <summary>
        /// Tagged with opTIMERREAD; has no inputs and a single out Int32 time.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opTIMERREAD)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickTimerRead(out Int32 time)
        {
            // Assigning 0 satisfies the definite-assignment rule for the out parameter; the method
            // never returns any other value.
            time = 0;
        }

        /// <summary>
        /// Tagged with opTimerReadMicroseconds; same shape as PBrickTimerRead (no inputs, one out
        /// Int32) but bound to a different opcode, so the two cannot be swapped without changing
        /// which operation is named.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opTimerReadMicroseconds)]
        public static void PBrickTimerMicroseconds(out Int32 time)
        {
            // Set to 0 for the same definite-assignment reason; every call yields 0.
            time = 0;
        }

        /// <summary>
        /// Tagged with opINPUTREAD (the attribute sits among the suppressions below); takes four
        /// Byte inputs layer, port, type and Mode, each limited to 0 through 255, and gives back
        /// one out Byte pct. Mode keeps its capital letter, which is why a naming suppression is
        /// attached.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "type", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Mode", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Mode", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opINPUTREAD)]
        public static void PBrickInputRead(Byte layer, Byte port, Byte type, Byte Mode, out Byte pct)
        {
            // pct is a Byte, so the literal 0 fits without a cast; it is the only value this body
            // returns.
            pct = 0;
        }

        /// <summary>
        /// Tagged with opINPUTREADSI; takes the same four Byte inputs in the same order as
        /// PBrickInputRead but returns an out Single instead of an out Byte, and names a different
        /// opcode.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "type", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Mode", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Mode", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opINPUTREADSI)]
        public static void PBrickInputReadSI(Byte layer, Byte port, Byte type, Byte Mode, out Single value)
        {
            // The integer literal 0 converts implicitly to the Single 0.0, which is what every
            // call returns.
            value = 0;
        }


        /// <summary>
        /// Tagged with opINPUTDEVICE, unlike the similarly named PBrickInputReadyPct below, which
        /// is tagged opInputDeviceReadyPct. All six inputs here are SByte, each limited to -128
        /// through 127, and include CMD, Type and ValuesCount; the result is an out Int32.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "CMD", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opINPUTDEVICE)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CMD", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        public static void PBrickInputDeviceReadyPct(SByte layer, SByte port, SByte CMD, SByte Type, SByte Mode, SByte ValuesCount, out Int32 Value)
        {
            // Value is set to 0 to satisfy definite assignment; CMD, Type and ValuesCount are
            // never read.
            Value = 0;
        }

        /// <summary>
        /// Tagged with opINPUTWRITE; takes layer, port, a separate Byte length and an In-marked
        /// Byte array data. Nothing in the body compares length with data.Length or checks data for
        /// null, so any such rule has to hold at the call site.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opINPUTWRITE)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "length", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "data", Justification = "TODO")]
        public static void PBrickInputWrite(Byte layer, Byte port, Byte length, [In()] Byte[] data)
        {
        }

        /// <summary>
        /// Also tagged with opINPUTWRITE, with the same parameter order as PBrickInputWrite except
        /// that data is a single Byte rather than an array; the two differ only in that last
        /// parameter's type.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "length", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "data", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opINPUTWRITE)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        public static void PBrickInputWriteOneByte(Byte layer, Byte port, Byte length, Byte data)
        {
        }

        /// <summary>
        /// Tagged with opInputDeviceReadyPct; takes SByte layer, port, type, Mode and ValueCount
        /// and returns one out Int32.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceReadyPct)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickInputReadyPct(SByte layer, SByte port, SByte type, SByte Mode, SByte ValueCount, out Int32 Value)
        {
            // Always returns 0 through Value, whatever ValueCount holds.
            Value = 0;
        }

        /// <summary>
        /// Tagged with opInputDeviceReadyRaw; has exactly the same signature as
        /// PBrickInputReadyPct, so only the name and the opcode tell the two apart.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceReadyRaw)]
        public static void PBrickInputReadyRaw(SByte layer, SByte port, SByte type, SByte Mode, SByte ValueCount, out Int32 Value)
        {
            // Value is 0 on every call, meeting the out-parameter assignment rule.
            Value = 0;
        }

        /// <summary>
        /// First of five methods tagged with opInputDeviceReadySI (SI, SI2, SI3, SI4 and SI8),
        /// which share the SByte inputs and differ only in how many out Single values they declare:
        /// one, two, three, four or eight. ValueCount is a separate input that the code never
        /// compares with the number of outputs.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceReadySI)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickInputReadySI(SByte layer, SByte port, SByte type, SByte Mode, SByte ValueCount, out Single Value)
        {
            // Value becomes 0.0 through implicit conversion of the int literal.
            Value = 0;
        }

        /// <summary>
        /// Variant of the opInputDeviceReadySI group with two out Single values, Value1 and Value2.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceReadySI)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickInputReadySI2(SByte layer, SByte port, SByte type, SByte Mode, SByte ValueCount, out Single Value1, out Single Value2)
        {
            // Both outputs must be assigned before return or the method does not compile, so each
            // is set to 0.
            Value1 = 0;
            Value2 = 0;
        }


        /// <summary>
        /// Variant of the opInputDeviceReadySI group with three out Single values.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceReadySI)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickInputReadySI3(SByte layer, SByte port, SByte type, SByte Mode, SByte ValueCount, out Single Value1, out Single Value2, out Single Value3)
        {
            // Each of the three outputs is assigned 0; removing any one of these lines breaks
            // compilation.
            Value1 = 0;
            Value2 = 0;
            Value3 = 0;
        }

        /// <summary>
        /// Variant of the opInputDeviceReadySI group with four out Single values.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceReadySI)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickInputReadySI4(SByte layer, SByte port, SByte type, SByte Mode, SByte ValueCount, out Single Value1, out Single Value2, out Single Value3, out Single Value4)
        {
            // All four outputs receive 0 in declaration order, though the order of assignment has
            // no effect on the result.
            Value1 = 0;
            Value2 = 0;
            Value3 = 0;
            Value4 = 0;
        }



        /// <summary>
        /// Largest variant of the opInputDeviceReadySI group, with eight out Single values; this
        /// class declares no variant with five, six or seven outputs, so a caller needing that many
        /// has to use this one.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceReadySI)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickInputReadySI8(SByte layer, SByte port, SByte type, SByte Mode, SByte ValueCount, out Single Value1, out Single Value2, out Single Value3, out Single Value4, out Single Value5, out Single Value6, out Single Value7, out Single Value8)
        {
            // All eight outputs are set to 0; every out parameter must be assigned, so adding a
            // ninth output means adding a ninth assignment here.
            Value1 = 0;
            Value2 = 0;
            Value3 = 0;
            Value4 = 0;
            Value5 = 0;
            Value6 = 0;
            Value7 = 0;
            Value8 = 0;
        }

        /// <summary>
        /// Tagged with opINPUTREADY; takes only SByte layer and port and returns nothing.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opINPUTREADY)]
        public static void PBrickInputReadyWait(SByte layer, SByte port)
        {
        }


        /// <summary>
        /// Tagged with opInputDeviceCalDefault; takes a Byte type and mode and, unlike the read
        /// methods, no layer or port.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceCalDefault)]
        public static void PBrickInputCalibrateDefault(Byte type, Byte mode)
        {
        }

        /// <summary>
        /// Tagged with opInputDeviceCalMinMax; takes Int32 min and max with no check that min is at
        /// most max, and returns nothing.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceCalMinMax)]
        public static void PBrickInputCalibrateMinMax(Byte type, Byte mode, Int32 min, Int32 max)
        {
        }

        /// <summary>
        /// Tagged with opInputDeviceCalMin; the single-bound companion of
        /// PBrickInputCalibrateMinMax taking only min.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceCalMin)]
        public static void PBrickInputCalibrateMin(Byte type, Byte mode, Int32 min)
        {
        }

        /// <summary>
        /// Tagged with opInputDeviceCalMax; the single-bound companion taking only max.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceCalMax)]
        public static void PBrickInputCalibrateMax(Byte type, Byte mode, Int32 max)
        {
        }

        /// <summary>
        /// Tagged with opInputDeviceSetup; takes Byte layer, port, repeat and time, an explicit
        /// writeLength alongside the In-marked writeData array, and a readLength for the out array
        /// readData. The lengths are separate Byte values (0 through 255) that the body never
        /// checks against the arrays.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceSetup)]
        public static void PBrickInputSetupI2C(Byte layer, Byte port, Byte repeat, Byte time, Byte writeLength, [In()] Byte[] writeData, Byte readLength, out Byte[] readData)
        {
            // readData is null rather than an empty array, so a managed caller that reads
            // readData.Length without a null check throws NullReferenceException.
            readData = null;
        }


        /// <summary>
        /// Tagged with opInputDeviceClrAll; takes no parameters.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceClrAll)]
        public static void PBrickInputClearAll()
        {
        }


        /// <summary>
        /// Tagged with opInputDeviceGetChanges; takes Byte layer and port and returns one out
        /// Single.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceGetChanges)]
        public static void PBrickInputGetChanges(Byte layer, Byte port, out Single value)
        {
            // value is 0.0 on every call.
            value = 0;
        }


        /// <summary>
        /// Tagged with opInputDeviceClrChanges; the write-side counterpart of
        /// PBrickInputGetChanges, with the same layer and port parameters and no output.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceClrChanges)]
        public static void PBrickInputClearChanges(Byte layer, Byte port)
        {
        }


        /// <summary>
        /// Tagged with opInputDeviceGetName; takes SByte layer, port and length and returns the
        /// name through an out String.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceGetName)]
        public static void PBrickInputGetSensorName(SByte layer, SByte port, SByte length, out String name)
        {
            // Uses String.Empty rather than null, so a managed caller can read Length or
            // concatenate the result without a null check.
            name = String.Empty;
        }

        /// <summary>
        /// Tagged with opInputDeviceGetSymbol; identical in shape to PBrickInputGetSensorName.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceGetSymbol)]
        public static void PBrickInputGetSymbol(SByte layer, SByte port, SByte length, out String symbol)
        {
            // Returns String.Empty, never null.
            symbol = String.Empty;
        }

        /// <summary>
        /// Tagged with opInputDeviceGetModeName; here layer and port are Byte while mode and length
        /// are SByte, unlike PBrickInputGetSensorName where all are SByte, so argument types must
        /// match exactly per method.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceGetModeName)]
        public static void PBrickInputGetModeName(Byte layer, Byte port, SByte mode, SByte length, out String name)
        {
            // name is String.Empty on every call.
            name = String.Empty;
        }

        /// <summary>
        /// Tagged with opInputDeviceGetFigures; takes Byte layer and port and returns two out SByte
        /// values, totalDigits and decimalDigits.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputDeviceGetFigures)]
        public static void PBrickInputGetDeviceFigures(Byte layer, Byte port, out SByte totalDigits, out SByte decimalDigits)
        {
            // Both outputs are 0, so a caller that derives a width from them gets 0 total and 0
            // decimal digits.
            totalDigits = 0;
            decimalDigits = 0;
        }


        /// <summary>
        /// Tagged with opInputSample; takes an Int32 time, an Int16 numberOfSamples (at most
        /// 32767), five In-marked arrays (init as Int16, devices, types, modes and dataSets as
        /// SByte) and returns values as an out Single array. Nothing here checks that the arrays
        /// have matching lengths or are non-null.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInputSample)]
        public static void PBrickInputSample(Int32 time, Int16 numberOfSamples, [In()] Int16[] init, [In()] SByte[] devices, [In()] SByte[] types, [In()] SByte[] modes, [In()] SByte[] dataSets, out Single[] values)
        {
            // values is null, not an empty array.
            values = null;
        }

        /// <summary>
        /// Tagged with opUIWRITE and shared with PBrickUIWriteF; takes a Byte code and a String
        /// value and returns nothing.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opUIWRITE)]
        public static void PBrickUIWrite(Byte code, String value)
        {
        }

        /// <summary>
        /// Also tagged with opUIWRITE; same Byte code first parameter as PBrickUIWrite but the
        /// value is a Single rather than a String.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIWRITE)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        public static void PBrickUIWriteF(Byte code, Single value)
        {
        }

        /// <summary>
        /// Tagged with opUIFLUSH; takes no parameters.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIFLUSH)]
        public static void PBrickUIFlush()
        {
        }

        /// <summary>
        /// First of the methods tagged with opUIDRAW (Clean, Update, Pixel, Text, Rect, Line,
        /// Circle, Picture, Text_ArrayHandleTest and Value), which share that opcode and differ
        /// only in their parameter lists; this one takes a single Byte code.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "UILF", Justification = "TODO")]
        public static void PBrickUIDrawClean(Byte code)
        {
        }

        /// <summary>
        /// Tagged with opUIDRAW and has exactly the same signature as PBrickUIDrawClean, a single
        /// Byte code, so only the method name distinguishes the two.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        public static void PBrickUIDrawUpdate(Byte code)
        {
        }

        /// <summary>
        /// Tagged with opUIDRAW; takes Byte code and color and UInt16 x and y, so each coordinate
        /// is limited to 0 through 65535 and negative positions cannot be expressed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "color", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "y", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "x", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Color", Justification = "No")]
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        public static void PBrickUIDrawPixel(Byte code, Byte color, UInt16 x, UInt16 y)
        {
        }

        /// <summary>
        /// Tagged with opUIDRAW; extends the PBrickUIDrawPixel parameter list with a trailing
        /// String text.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "text", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "color", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "y", Justification = "TODO")]
        public static void PBrickUIDrawText(Byte code, Byte color, UInt16 x, UInt16 y, String text)
        {
        }

        /// <summary>
        /// Tagged with opUIDRAW; takes a start corner plus width and height, all UInt16, with no
        /// bounds check on the area they describe.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "color", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "height", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "width", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "xStart", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "yStart", Justification = "TODO")]
        public static void PBrickUIDrawRect(Byte code, Byte color, UInt16 xStart, UInt16 yStart, UInt16 width, UInt16 height)
        {
        }

        /// <summary>
        /// Tagged with opUIDRAW; takes start and end points as UInt16 pairs rather than a width and
        /// height, unlike PBrickUIDrawRect.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "color", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "yEnd", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "xEnd", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "xStart", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "yStart", Justification = "TODO")]
        public static void PBrickUIDrawLine(Byte code, Byte color, UInt16 xStart, UInt16 yStart, UInt16 xEnd, UInt16 yEnd)
        {
        }

        /// <summary>
        /// Tagged with opUIDRAW; takes a centre or start point named xStart and yStart and a UInt16
        /// radius.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "color", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "radius", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "xStart", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "yStart", Justification = "TODO")]
        public static void PBrickUIDrawCircle(Byte code, Byte color, UInt16 xStart, UInt16 yStart, UInt16 radius)
        {
        }


        /// <summary>
        /// Tagged with opUIDRAW; its first parameter is named cmd7 rather than code, followed by
        /// color, a UInt16 start point and a UInt32 handle.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd7", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "color", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "xStart", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "yStart", Justification = "TODO")]
        public static void PBrickUIDrawPicture(Byte cmd7, Byte color, UInt16 xStart, UInt16 yStart, UInt32 handle)
        {
        }

        /// <summary>
        /// Tagged with its own opcode opUIDrawBmpFile rather than opUIDRAW, so it has no leading
        /// code parameter; takes color, a UInt16 start point and a filename string.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDrawBmpFile)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "filename", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filename", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "color", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "xStart", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "yStart", Justification = "TODO")]
        public static void PBrickUIDrawBitmap(Byte color, UInt16 xStart, UInt16 yStart, String filename)
        {
        }

        /// <summary>
        /// Tagged with opUIDRAW; same parameter list as PBrickUIDrawText except that text is an
        /// Int32 instead of a String, so callers pick between them by the type they hold.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "color", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "text", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "TODO")]
        public static void PBrickUIDrawText_ArrayHandleTest(Byte code, Byte color, UInt16 x, UInt16 y, Int32 text)
        {
        }

        /// <summary>
        /// Tagged with opUIDRAW; takes a Single value with Byte figures and decimals after the
        /// position, matching the figures and decimals pair used by PBrickWriteNumber and
        /// PBrickValueToString.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDRAW)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "color", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "decimals", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "figures", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        public static void PBrickUIDrawValue(Byte code, Byte color, UInt16 x, UInt16 y, Single value, Byte figures, Byte decimals)
        {
        }

        /// <summary>
        /// Tagged with opUIREAD; takes a Byte code and returns one out Byte pressed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "code", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opUIREAD)]
        public static void PBrickUIReadButton(Byte code, out Byte pressed)
        {
            // pressed is 0 on every call.
            pressed = 0;
        }

        /// <summary>
        /// Tagged with opUIButtonPressed; takes a Byte button and returns an out Byte state rather
        /// than a Boolean.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIButtonPressed)]
        public static void PBrickUIButton(Byte button, out Byte state)
        {
            // state is 0 on every call.
            state = 0;
        }

        /// <summary>
        /// Tagged with opUIButtonGetBumped; same signature as PBrickUIButton but a different
        /// opcode.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIButtonGetBumped)]
        public static void PBrickUIButtonBumped(Byte button, out Byte state)
        {
            // state is 0 on every call.
            state = 0;
        }

        /// <summary>
        /// Tagged with opUIWriteLed; takes one Byte pattern, so only values 0 through 255 can be
        /// passed.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIWriteLed)]
        public static void PBrickUILed(Byte pattern)
        {
        }


        /// <summary>
        /// Tagged with opUIDrawTopLine; takes one Boolean enabled.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDrawTopLine)]
        public static void PBrickUITopLine(Boolean enabled)
        {
        }


        /// <summary>
        /// Tagged with opUIDrawSelectFont; takes one SByte type.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDrawSelectFont)]
        public static void PBrickUISelectFont(SByte type)
        {
        }


        /// <summary>
        /// Tagged with opUIDrawRestore; takes one SByte levelNumber.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIDrawRestore)]
        public static void PBrickUIRestore(SByte levelNumber)
        {
        }


        /// <summary>
        /// Tagged with opUIWriteInitRun; takes no parameters.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opUIWriteInitRun)]
        public static void PBrickUIInitRun()
        {
        }


        /// <summary>
        /// Tagged with opKeepAlive; time is an SByte passed by value and marked with the interop
        /// Out attribute rather than the out keyword, so C# imposes no assignment and a managed
        /// caller sees no value come back through it.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opKeepAlive)]
        public static void PBrickKeepAlive([Out()] SByte time)
        {
        }


        /// <summary>
        /// Tagged with opInfoGetMinutes; minutes follows the same by-value, Out-attribute pattern
        /// as PBrickKeepAlive, so a direct managed call returns nothing through it.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInfoGetMinutes)]
        public static void PBrickGetSleepMinutes([Out()] SByte minutes)
        {
        }


        /// <summary>
        /// Tagged with opInfoSetMinutes; takes a plain by-value SByte minutes, limited to -128
        /// through 127.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opInfoSetMinutes)]
        public static void PBrickSetSleepMinutes(SByte minutes)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTPOWER; takes Byte layer and nos and a signed SByte power, so both
        /// negative and positive values from -128 through 127 can be passed.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTPOWER)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "power", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        public static void PBrickOutputPower(Byte layer, Byte nos, SByte power)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTSPEED; same shape as PBrickOutputPower with speed in place of power.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTSPEED)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "speed", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        public static void PBrickOutputSpeed(Byte layer, Byte nos, SByte speed)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTSTART; takes only Byte layer and nos.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTSTART)]
        public static void PBrickOutputStart(Byte layer, Byte nos)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTSTOP; brake is a Boolean here, whereas the step and time methods
        /// below take brake as a Byte.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTSTOP)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "brake", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        public static void PBrickOutputStop(Byte layer, Byte nos, Boolean brake)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTSTEPPOWER; takes layer, nos, a signed power, three UInt32 step
        /// counts and a Byte brake; UInt32 keeps the steps non-negative up to about 4.29 billion.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "step1", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "power", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "step2", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "step3", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTSTEPPOWER)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "brake", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        public static void PBrickOutputStepPower(Byte layer, Byte nos, SByte power, UInt32 step1, UInt32 step2, UInt32 step3, Byte brake)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTSTEPSPEED; identical parameter list to PBrickOutputStepPower with
        /// speed in place of power.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "step1", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "brake", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "speed", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "step2", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "step3", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTSTEPSPEED)]
        public static void PBrickOutputStepSpeed(Byte layer, Byte nos, SByte speed, UInt32 step1, UInt32 step2, UInt32 step3, Byte brake)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTSTEPSYNC; takes a signed speed, an Int16 turn (-32768 through
        /// 32767), a signed Int32 steps rather than three UInt32 values, and a Byte brake.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "speed", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "brake", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "steps", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "turn", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTSTEPSYNC)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        public static void PBrickOutputStepSync(Byte layer, Byte nos, SByte speed, Int16 turn, Int32 steps, Byte brake)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTTIMESYNC; same shape as PBrickOutputStepSync with time in place of
        /// steps.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "brake", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "speed", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "time", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "turn", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTTIMESYNC)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        public static void PBrickOutputTimeSync(Byte layer, Byte nos, SByte speed, Int16 turn, Int32 time, Byte brake)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTTIMEPOWER; mirrors PBrickOutputStepPower with three UInt32 time
        /// values instead of step counts.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTTIMEPOWER)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "power", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "brake", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "time1", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "time2", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "time3", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        public static void PBrickOutputTimePower(Byte layer, Byte nos, SByte power, UInt32 time1, UInt32 time2, UInt32 time3, Byte brake)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTTIMESPEED; mirrors PBrickOutputStepSpeed with three UInt32 time
        /// values.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTTIMESPEED)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "time3", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "brake", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "speed", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "time1", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "time2", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        public static void PBrickOutputTimeSpeed(Byte layer, Byte nos, SByte speed, UInt32 time1, UInt32 time2, UInt32 time3, Byte brake)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTREAD; takes layer and nos and returns two outputs, a signed SByte
        /// speed and an unsigned UInt32 pulses.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTREAD)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        public static void PBrickOutputRead(Byte layer, Byte nos, out SByte speed, out UInt32 pulses)
        {
            // Both outputs must be assigned before return, so speed and pulses are each set to 0.
            speed = 0;
            pulses = 0;
        }

        /// <summary>
        /// Tagged with opOUTPUTREADY; its first parameter is named later, and it takes Byte nos
        /// with no outputs.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTREADY)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "later", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        public static void PBrickOutputReady(Byte later, Byte nos)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTTEST; returns an out Byte busy rather than a Boolean.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "nos", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTTEST)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "nos", Justification = "TODO")]
        public static void PBrickOutputTest(Byte layer, Byte nos, out Byte busy)
        {
            // busy is 0 on every call.
            busy = 0;
        }


        /// <summary>
        /// Tagged with opOUTPUTGETCOUNT; takes port instead of nos and returns a signed Int32
        /// tachoCount.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tacho", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTGETCOUNT)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickOutputGetCount(Byte layer, Byte port, out Int32 tachoCount)
        {
            // tachoCount is 0 on every call.
            tachoCount = 0;
        }

        /// <summary>
        /// Tagged with opOUTPUTCLRCOUNT; takes the same layer and port as PBrickOutputGetCount and
        /// returns nothing.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTCLRCOUNT)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        public static void PBrickOutputClearCount(Byte layer, Byte port)
        {
        }

        /// <summary>
        /// Tagged with opOUTPUTPOLARITY; all three parameters are SByte, unlike the Byte layer and
        /// port of the other output methods.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "polarity", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "layer", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opOUTPUTPOLARITY)]
        public static void PBrickOutputPolarity(SByte layer, SByte port, SByte polarity)
        {
        }

        /// <summary>
        /// Tagged with opPortConverOutput; takes an Int32 port and three by-value parameters marked
        /// with the interop Out attribute, so no value reaches a managed caller through them.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opPortConverOutput)]
        public static void PBrickPortConvertMotor(Int32 port, [Out()] SByte layer, [Out()] SByte bitfield, [Out()] Boolean inverted)
        {
        }

        /// <summary>
        /// Tagged with opPortConverInput; same pattern as PBrickPortConvertMotor with two
        /// Out-attributed by-value SByte parameters.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opPortConverInput)]
        public static void PBrickPortConvertInput(Int32 port, [Out()] SByte layer, [Out()] SByte portOut)
        {
        }

        /// <summary>
        /// Tagged with opNoteToFrequency; takes an In-marked String note and returns an out Int16
        /// frequency.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opNoteToFrequency)]
        public static void PBrickNoteToFrequency([In()] String note, out Int16 frequency)
        {
            // frequency is 0 on every call, whatever note holds.
            frequency = 0;
        }

        /// <summary>
        /// Tagged with opSoundTone; takes a Byte volume and UInt16 frequency and duration_ms, so
        /// duration is limited to 0 through 65535.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opSoundTone)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ms", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "volume", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "frequency", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "duration_ms", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "TODO")]
        public static void PBrickSoundTone(Byte volume, UInt16 frequency, UInt16 duration_ms)
        {
        }

        /// <summary>
        /// Tagged with opSoundPlayFile; takes a Byte volume and a filename string and returns
        /// nothing.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opSoundPlayFile)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "filename", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filename", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "volume", Justification = "TODO")]
        public static void PBrickSoundFile(Byte volume, String filename)
        {
        }

        /// <summary>
        /// Tagged with opSOUND; takes only a Byte cmd.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opSOUND)]
        public static void PBrickSoundBreak(Byte cmd)
        {
        }

        /// <summary>
        /// Tagged with opSOUNDREADY; takes no parameters.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opSOUNDREADY)]
        public static void PBrickSoundReady()
        {
        }

        /// <summary>
        /// Tagged with opSOUNDTEST; returns an out Byte busy, as PBrickOutputTest does.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opSOUNDTEST)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickSoundTest(out Byte busy)
        {
            // busy is 0 on every call.
            busy = 0;
        }

        /// <summary>
        /// Tagged with opSoundRepeat; same parameters as PBrickSoundFile but spells the string
        /// parameter fileName.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opSoundRepeat)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "volume", Justification = "TODO")]
        public static void PBrickSoundRepeat(Byte volume, String fileName)
        {
        }

        /// <summary>
        /// Tagged with opFileLoadSound; takes a name and returns an out Int16 handle.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opFileLoadSound)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickLoadSound(String name, out Int16 handle)
        {
            // handle is 0 on every call.
            handle = 0;
        }

        /// <summary>
        /// Tagged with opFileLoadImage; same signature as PBrickLoadSound with a different opcode.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileLoadImage)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd10", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickLoadPicture(String name, out Int16 handle)
        {
            // handle is 0 on every call.
            handle = 0;
        }

        /// <summary>
        /// Tagged with opFileClose; takes an Int16 handle by value and returns nothing, the same
        /// handle type that the file-opening methods return.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileClose)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        public static void PBrickCloseFile(Int16 handle)
        {
            handle = 0;
        }

        /// <summary>
        /// Tagged with opFileOpenRead; returns both an Int16 handle and an Int32 size through out
        /// parameters.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "size", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opFileOpenRead)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        public static void PBrickOpenForRead(String name, out Int16 handle, out Int32 size)
        {
            // handle and size are both assigned 0 so that each out parameter is set before return.
            handle = 0;
            size = 0;
        }

        /// <summary>
        /// Tagged with opFileOpenWrite; returns only an Int16 handle, with no size.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opFileOpenWrite)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickOpenForWrite(String name, out Int16 handle)
        {
            // handle is 0 on every call.
            handle = 0;
        }

        /// <summary>
        /// Tagged with opFileWriteText; takes a by-value Int16 handle, a Byte delimiterCode and the
        /// text.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "text", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opFileWriteText)]
        public static void PBrickWriteText(Int16 handle, Byte delimiterCode, String text)
        {
            handle = 0;
        }

        /// <summary>
        /// Tagged with opFileWriteValue; takes the handle, a delimiterCode, a Single number and
        /// Byte figures and decimals for its formatting.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "figures", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "decimals", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "number", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opFileWriteValue)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        public static void PBrickWriteNumber(Int16 handle, Byte delimiterCode, Single number, Byte figures, Byte decimals)
        {
            handle = 0;
        }

        /// <summary>
        /// Tagged with opFileReadText; takes a handle, delimiterCode and a Byte length, so at most
        /// 255 is expressible, and returns the text through an out String.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opFileReadText)]
        public static void PBrickReadText(Int16 handle, Byte delimiterCode, Byte length, out String text)
        {
            // text is String.Empty rather than null.
            text = String.Empty;
        }

        /// <summary>
        /// Tagged with opFileReadValue; the numeric read counterpart of PBrickReadText, without a
        /// length.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileReadValue)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickReadNumber(Int16 handle, Byte delimiterCode, out Single value)
        {
            // value is 0.0 on every call.
            value = 0;
        }

        /// <summary>
        /// Tagged with opFileRemove; takes a name and returns nothing.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileRemove)]
        public static void PBrickRemoveFile(String name)
        {
        }

        /// <summary>
        /// Tagged with opFileNameExist; reports existence through an out Byte flag rather than a
        /// Boolean.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileNameExist)]
        public static void PBrickFileNameExist(String name, out Byte flag)
        {
            // flag is 0 on every call.
            flag = 0;
        }

        /// <summary>
        /// First of five overloads of PBrickWriteLog, all carrying
        /// CustomTargetMnemonic("PBrickDatalog") instead of an opcode; they share handle, time,
        /// itemCount and values and add zero to four trailing Single iic values, so C# overload
        /// resolution selects one by argument count.
        /// </summary>
        [CustomTargetMnemonic("PBrickDatalog")]
        public static void PBrickWriteLog(Int16 handle, Int32 time, Byte itemCount, [In()] Single[] values)
        {
        }

        /// <summary>
        /// Overload with one extra Single, iic1.
        /// </summary>
        [CustomTargetMnemonic("PBrickDatalog")]
        public static void PBrickWriteLog(Int16 handle, Int32 time, Byte itemCount, [In()] Single[] values, Single iic1)
        {
        }

        /// <summary>
        /// Overload with two extra Single values, iic1 and iic2.
        /// </summary>
        [CustomTargetMnemonic("PBrickDatalog")]
        public static void PBrickWriteLog(Int16 handle, Int32 time, Byte itemCount, [In()] Single[] values, Single iic1, Single iic2)
        {
        }

        /// <summary>
        /// Overload with three extra Single values.
        /// </summary>
        [CustomTargetMnemonic("PBrickDatalog")]
        public static void PBrickWriteLog(Int16 handle, Int32 time, Byte itemCount, [In()] Single[] values, Single iic1, Single iic2, Single iic3)
        {
        }

        /// <summary>
        /// Overload with four extra Single values, the most any overload accepts; passing a fifth
        /// does not compile.
        /// </summary>
        [CustomTargetMnemonic("PBrickDatalog")]
        public static void PBrickWriteLog(Int16 handle, Int32 time, Byte itemCount, [In()] Single[] values, Single iic1, Single iic2, Single iic3, Single iic4)
        {
        }

        /// <summary>
        /// Tagged with opFileOpenLog; takes a filename, four Int32 timing values and a duration, a
        /// sensorData string, and returns an Int16 handleOut of the same type PBrickWriteLog and
        /// PBrickCloseLog take.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileOpenLog)]
        public static void PBrickOpenLog(String filename, Int32 synchedTime, Int32 syncedTick, Int32 nowTick, Int32 sampleIntervalMS, Int32 durationMS, String sensorData, out Int16 handleOut)
        {
            // handleOut is 0 on every call.
            handleOut = 0;
        }

        /// <summary>
        /// Tagged with opFileCloseLog; takes the Int16 handle together with a name.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileCloseLog)]
        public static void PBrickCloseLog(Int16 handle, String name)
        {
        }

        /// <summary>
        /// Tagged with opFileGetLogSyncTime; returns two Int32 values, syncTime and syncTick.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileGetLogSyncTime)]
        public static void PBrickGetLogSyncTime(out Int32 syncTime, out Int32 syncTick)
        {
            // Both outputs are assigned 0 to satisfy definite assignment.
            syncTime = 0;
            syncTick = 0;
        }

        /// <summary>
        /// Tagged with opFileSetLogSyncTime; takes the same syncTime and syncTick pair that
        /// PBrickGetLogSyncTime returns.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileSetLogSyncTime)]
        public static void PBrickSetLogSyncTime(Int32 syncTime, Int32 syncTick)
        {
        }

        /// <summary>
        /// Tagged with opFileOpenAppend; same signature as PBrickOpenForWrite with a different
        /// opcode.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileOpenAppend)]
        public static void PBrickOpenAppend(String name, out Int16 handle)
        {
            // handle is 0 on every call.
            handle = 0;
        }

        /// <summary>
        /// Tagged with opFileGetHandle; returns an Int16 handle and a Boolean openForWrite.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opFileGetHandle)]
        public static void PBrickGetHandle(String name, out Int16 handle, out Boolean openForWrite)
        {
            // Both outputs get their type defaults, 0 and false.
            handle = 0;
            openForWrite = false;
        }


        /// <summary>
        /// Tagged with opARRAY; takes a Byte cmd and a UInt32 element count and returns an out
        /// UInt16 handle; array handles here are UInt16, while file handles in this class are
        /// Int16.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "elements", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opARRAY)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickArray(Byte cmd, UInt32 elements, out UInt16 handle)
        {
            // handle is 0 on every call.
            handle = 0;
        }

        /// <summary>
        /// First of four methods tagged with opARRAYWRITE (Write8, Write16, Write32 and WriteF);
        /// each takes a UInt16 handle and UInt32 index and differs only in the value type, here
        /// SByte.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opARRAYWRITE)]
        public static void PBrickArrayWrite8(UInt16 handle, UInt32 index, SByte value)
        {
        }

        /// <summary>
        /// Tagged with opARRAYWRITE; the Int16 variant.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opARRAYWRITE)]
        public static void PBrickArrayWrite16(UInt16 handle, UInt32 index, Int16 value)
        {
        }

        /// <summary>
        /// Tagged with opARRAYWRITE; the Int32 variant.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opARRAYWRITE)]
        public static void PBrickArrayWrite32(UInt16 handle, UInt32 index, Int32 value)
        {
        }

        /// <summary>
        /// Tagged with opARRAYWRITE; the Single variant.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opARRAYWRITE)]
        public static void PBrickArrayWriteF(UInt16 handle, UInt32 index, Single value)
        {
        }

        /// <summary>
        /// First of four methods tagged with opARRAYREAD (Read8, Read16, Read32 and ReadF) that
        /// mirror the write methods, returning the element through an out parameter; this one
        /// returns SByte.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opARRAYREAD)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        public static void PBrickArrayRead8(UInt16 handle, UInt32 index, out SByte value)
        {
            // value is 0 on every call.
            value = 0;
        }

        /// <summary>
        /// Tagged with opARRAYREAD; returns an Int16.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opARRAYREAD)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        public static void PBrickArrayRead16(UInt16 handle, UInt32 index, out Int16 value)
        {
            // value is 0 on every call.
            value = 0;
        }

        /// <summary>
        /// Tagged with opARRAYREAD; returns an Int32.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opARRAYREAD)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "No")]
        public static void PBrickArrayRead32(UInt16 handle, UInt32 index, out Int32 value)
        {
            // value is 0 on every call.
            value = 0;
        }

        /// <summary>
        /// Tagged with opARRAYREAD; returns a Single.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opARRAYREAD)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        public static void PBrickArrayReadF(UInt16 handle, UInt32 index, out Single value)
        {
            // value is 0.0 on every call.
            value = 0;
        }

        /// <summary>
        /// Tagged with opArrayCopy; takes a UInt16 source handle and returns a UInt16 dest.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "No")]
        [PBrickOpCodeId(PBrickOpCode.opArrayCopy)]
        public static void PBrickArrayCopy(UInt16 source, out UInt16 dest)
        {
            // dest is 0 on every call.
            dest = 0;
        }

        /// <summary>
        /// Tagged with opArrayInitF; handle here is an In-marked Single array rather than a UInt16,
        /// and values is a params array, so callers may list the numbers inline. numberOfElements
        /// is separate from values.Length and is never compared with it.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opArrayInitF)]
        public static void PBrickArrayInitF([In()] Single[] handle, Int32 index, Int32 numberOfElements, params Single[] values)
        {
        }

        /// <summary>
        /// Tagged with opSTRING, which PBrickValueToString and PBrickStringToValue also use; takes
        /// a Byte cmd and two strings and returns the result through an out String.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opSTRING)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "first", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "second", Justification = "TODO")]
        public static void PBrickStringConcat(Byte cmd, String first, String second, out String result)
        {
            // result is String.Empty on every call, not the joined strings.
            result = String.Empty;
        }

        /// <summary>
        /// Tagged with opARRAYREAD, the opcode of the array read methods, even though its handle
        /// parameter is a String; takes an Int32 index and returns an out Byte.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opARRAYREAD)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickStringIndex(String handle, Int32 index, out Byte value)
        {
            // value is 0 on every call.
            value = 0;
        }

        /// <summary>
        /// Tagged with opSTRING; its first parameter is named cmd6, and it takes a Single value
        /// with Byte figures and decimals and returns an out String.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd6", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opSTRING)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "decimals", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "figures", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickValueToString(Byte cmd6, Single value, Byte figures, Byte decimals, out String result)
        {
            // result is String.Empty on every call.
            result = String.Empty;
        }

        /// <summary>
        /// Tagged with opSTRING; its first parameter is named cmd7, and it takes an input string
        /// and returns an out Single.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opSTRING)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "cmd7", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "input", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickStringToValue(Byte cmd7, String input, out Single value)
        {
            // value is 0.0 on every call.
            value = 0;
        }

        /// <summary>
        /// Tagged with opStringGetSize; returns the size as an out Int16, so it can hold at most
        /// 32767.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opStringGetSize)]
        public static void PBrickStringLength(String value, out Int16 size)
        {
            // size is 0 on every call, whatever value holds.
            size = 0;
        }

        /// <summary>
        /// Carries CustomTargetMnemonic("Global") rather than an opcode; takes a variable name and
        /// an Int32 value and returns nothing.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pbr", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "COMPILER", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "INTERNAL", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SET", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "VARIABLE", Justification = "TODO")]
        public static void PbrCompilerInternalSetVariable(String name, Int32 value)
        {
        }

        /// <summary>
        /// Carries CustomTargetMnemonic("Global"); the read counterpart of
        /// PbrCompilerInternalSetVariable, with an In-marked name and an out Int32 value.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pbr", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "COMPILER", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GET", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "INTERNAL", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "VARIABLE", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PbrCompilerInternalGetVariable([In()] String name, out Int32 value)
        {
            // value is 0 on every call.
            value = 0;
        }

        /// <summary>
        /// First of five GlobalConst methods under CustomTargetMnemonic("Global"), for Single,
        /// String, Boolean, Single array and Boolean array; each puts valueOut first, then an
        /// In-marked SequenceIn, an out SequenceOut and valueIn last, and none of them has a name
        /// parameter despite the suppressions mentioning one.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "valueIn", Justification = "No")]
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SequenceIn", Justification = "TODO")]
        public static void GlobalConstSingle(out Single valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] Single valueIn)
        {
            // SequenceOut is null on every call; the value and sequence outputs are both required
            // assignments.
            SequenceOut = null;
            valueOut = 0;
        }

        /// <summary>
        /// String variant of the GlobalConst methods.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "valueIn", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SequenceIn", Justification = "TODO")]
        public static void GlobalConstString(out String valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String valueIn)
        {
            // SequenceOut is null and valueOut is String.Empty, not null.
            SequenceOut = null;
            valueOut = String.Empty;
        }

        /// <summary>
        /// Boolean variant of the GlobalConst methods.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SequenceIn", Justification = "TODO")]
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "valueIn", Justification = "No")]
        public static void GlobalConstBoolean(out Boolean valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] Boolean valueIn)
        {
            // SequenceOut is null and valueOut is false.
            SequenceOut = null;
            valueOut = false;
        }

        /// <summary>
        /// Single array variant of the GlobalConst methods.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "valueIn", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SequenceIn", Justification = "TODO")]
        public static void GlobalConstNumericArray(out Single[] valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] Single[] valueIn)
        {
            // SequenceOut and the array output are both null, so a managed caller must null-check
            // valueOut before using it.
            SequenceOut = null;
            valueOut = null;
        }


        /// <summary>
        /// Boolean array variant of the GlobalConst methods; unlike the other four, its valueIn
        /// carries no In attribute.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "valueIn", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SequenceIn", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "No")]
        [CustomTargetMnemonic("Global")]
        public static void GlobalConstBooleanArray(out Boolean[] valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, Boolean[] valueIn)
        {
            // Both outputs are null on every call.
            SequenceOut = null;
            valueOut = null;
        }

        /// <summary>
        /// First of the GlobalSet methods under CustomTargetMnemonic("Global"), for Single,
        /// Boolean, String, Single array and Boolean array; each takes SequenceIn, out SequenceOut,
        /// an In-marked name, valueIn and the Int32
        /// InterruptsToListenFor_16B03592_CD76_4D58_8DC3_E3C3091E327A, and none has a value output.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SequenceIn", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "valueIn", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "No")]
        public static void GlobalSetSingle([In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name, Single valueIn, Int32 InterruptsToListenFor_16B03592_CD76_4D58_8DC3_E3C3091E327A)
        {
            // Only SequenceOut needs assigning here, since valueIn and the Int32 are inputs.
            SequenceOut = null;
        }

        /// <summary>
        /// First of the GlobalGet methods, which mirror the GlobalSet ones: valueOut first, then
        /// SequenceIn, SequenceOut and an In-marked name, with no valueIn and no Int32 parameter.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "No")]
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SequenceIn", Justification = "TODO")]
        public static void GlobalGetSingle(out Single valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name)
        {
            // Both outputs are assigned; valueOut is 0.0 on every call.
            SequenceOut = null;
            valueOut = 0;
        }

        /// <summary>
        /// Boolean variant of the GlobalSet methods, with the same trailing Int32 parameter.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "No")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "valueIn", Justification = "TODO")]
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SequenceIn", Justification = "TODO")]
        public static void GlobalSetBoolean([In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name, Boolean valueIn, Int32 InterruptsToListenFor_16B03592_CD76_4D58_8DC3_E3C3091E327A)
        {
            // SequenceOut is null on every call.
            SequenceOut = null;
        }

        /// <summary>
        /// Boolean variant of the GlobalGet methods.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SequenceIn", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "No")]
        public static void GlobalGetBoolean(out Boolean valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name)
        {
            // SequenceOut is null and valueOut is false.
            SequenceOut = null;
            valueOut = false;
        }

        /// <summary>
        /// String variant of the GlobalSet methods.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        public static void GlobalSetString([In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name, String valueIn, Int32 InterruptsToListenFor_16B03592_CD76_4D58_8DC3_E3C3091E327A)
        {
            // SequenceOut is null on every call.
            SequenceOut = null;
        }

        /// <summary>
        /// String variant of the GlobalGet methods.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        public static void GlobalGetString(out String valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name)
        {
            SequenceOut = null;
            // valueOut is String.Empty rather than null.
            valueOut = String.Empty;
        }

        /// <summary>
        /// Single array variant of the GlobalSet methods; valueIn here is In-marked.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        public static void GlobalSetNumericArray([In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name, [In()] Single[] valueIn, Int32 InterruptsToListenFor_16B03592_CD76_4D58_8DC3_E3C3091E327A)
        {
            // SequenceOut is null on every call.
            SequenceOut = null;
        }

        /// <summary>
        /// Single array variant of the GlobalGet methods.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        public static void GlobalGetNumericArray(out Single[] valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name)
        {
            // Both outputs are null, so the returned array must be null-checked before use.
            SequenceOut = null;
            valueOut = null;
        }

        /// <summary>
        /// Boolean array variant of the GlobalGet methods.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        public static void GlobalGetBooleanArray(out Boolean[] valueOut, [In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name)
        {
            // Both outputs are null on every call.
            SequenceOut = null;
            valueOut = null;
        }

        /// <summary>
        /// Boolean array variant of the GlobalSet methods, with an In-marked valueIn.
        /// </summary>
        [CustomTargetMnemonic("Global")]
        public static void GlobalSetBooleanArray([In()] X3SequenceWireDataType SequenceIn, out X3SequenceWireDataType SequenceOut, [In()] String name, [In()] Boolean[] valueIn, Int32 InterruptsToListenFor_16B03592_CD76_4D58_8DC3_E3C3091E327A)
        {
            // SequenceOut is null on every call.
            SequenceOut = null;
        }

        /// <summary>
        /// Has no attribute; takes a name and an Int32 interruptsSet, the same type as the trailing
        /// Int32 parameter of the GlobalSet methods.
        /// </summary>
        public static void SetInterruptGlobal([In()] String name, Int32 interruptsSet)
        {
        }

        /// <summary>
        /// Has no attribute; the read counterpart of SetInterruptGlobal, returning an out Int32
        /// interruptsSet.
        /// </summary>
        public static void GetInterruptGlobal([In()] String name, out Int32 interruptsSet)
        {
            // interruptsSet is 0 on every call.
            interruptsSet = 0;
        }

        /// <summary>
        /// Carries CustomTargetMnemonic("StartBlock"); takes no inputs and returns a Boolean Result
        /// and a SequenceOut, the same sequence type the Global methods pass along.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sequence", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Result", Justification = "TODO")]
        [CustomTargetMnemonic("StartBlock")]
        public static void StartBlockTest(out Boolean Result, out X3SequenceWireDataType SequenceOut)
        {
            // Result is false and SequenceOut null on every call.
            Result = false;
            SequenceOut = null;
        }

        /// <summary>
        /// Has no attribute, takes no parameters and has an empty body, so a call does nothing.
        /// </summary>
        public static void ConfigurableMegaAccessor()
        {
        }

        /// <summary>
        /// Tagged with opRANDOM; takes UInt16 min and max and returns a UInt16 value; nothing
        /// checks that min is at most max, and the body returns 0 for any pair, for example min 5
        /// and max 10.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opRANDOM)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "max", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "min", Justification = "TODO")]
        public static void PBrickRandom(UInt16 min, UInt16 max, out UInt16 value)
        {
            // value is 0 on every call, even when 0 lies below min.
            value = 0;
        }

        /// <summary>
        /// Tagged with opMATH; takes a Byte cmd and one Single input and returns a Single output.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opMATH)]
        public static void PBrickMathUnary(Byte cmd, Single input, out Single output)
        {
            output = 0;
        }

        /// <summary>
        /// Overload of PBrickMathUnary with two Single inputs, also tagged with opMATH; C# picks
        /// between the two by argument count.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMATH)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        public static void PBrickMathUnary(Byte cmd, Single input1, Single input2, out Single output)
        {
            // output is 0.0 on every call.
            output = 0;
        }

        /// <summary>
        /// Tagged with opMathTrunc; takes a Single value and a Byte precision and returns a Single
        /// result.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMathTrunc)]
        public static void PBrickMathTrunc(Single value, Byte precision, out Single result)
        {
            // result is 0.0 on every call, for any value or precision.
            result = 0;
        }

        /// <summary>
        /// Tagged with opPROGRAMSTOP; takes an Int16 prgid and returns nothing.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "prgid", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "prgid", Justification = "TODO")]
        [PBrickOpCodeId(PBrickOpCode.opPROGRAMSTOP)]
        public static void PBrickProgramStop(Int16 prgid)
        {
        }

        /// <summary>
        /// Tagged with opSLEEP; takes no parameters.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opSLEEP)]
        public static void PBrickSleep()
        {
        }

        /// <summary>
        /// Tagged with opComTest, as PBrickComTestDevice is; here the second parameter is a Byte
        /// nullName rather than a String name, and the result is an out Byte busy.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opComTest)]
        public static void PBrickComTestSelf(Byte hardware, Byte nullName, out Byte busy)
        {
            // busy is 0 on every call.
            busy = 0;
        }

        /// <summary>
        /// Tagged with opComTest; differs from PBrickComTestSelf only in taking a String name as
        /// the second parameter.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opComTest)]
        public static void PBrickComTestDevice(Byte hardware, String name, out Byte busy)
        {
            // busy is 0 on every call.
            busy = 0;
        }

        /// <summary>
        /// Tagged with opMailboxOpen; takes an SByte id, a name and SByte type, fifoSize and
        /// numValues, and returns nothing.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxOpen)]
        public static void PBrickMailboxOpen(SByte id, String name, SByte type, SByte fifoSize, SByte numValues)
        {
        }

        /// <summary>
        /// First of six methods tagged with opMailboxWrite (Write32, WriteBool, WriteF,
        /// WriteString, ByteArray and WriteFArray); each takes brickName, hardwareEnum,
        /// mailboxName, type and numValues and differs only in the type of the final value, here
        /// Int32.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxWrite)]
        public static void PBrickMailboxWrite32(String brickName, SByte hardwareEnum, String mailboxName, SByte type, SByte numValues, Int32 value)
        {
        }

        /// <summary>
        /// First of six methods tagged with opMailboxRead (Read32, ReadBool, ReadF, ReadString,
        /// ReadByteArray and ReadFArray); each takes an SByte id, an Int16 length and numValues and
        /// differs only in the type of the out value, here Int32.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxRead)]
        public static void PBrickMailboxRead32(SByte id, Int16 length, SByte numValues, out Int32 value)
        {
            // value is 0 on every call.
            value = 0;
        }

        /// <summary>
        /// opMailboxWrite variant whose value is a Boolean.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxWrite)]
        public static void PBrickMailboxWriteBool(String brickName, SByte hardwareEnum, String mailboxName, SByte type, SByte numValues, Boolean value)
        {
        }

        /// <summary>
        /// opMailboxRead variant returning a Boolean.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxRead)]
        public static void PBrickMailboxReadBool(SByte id, Int16 length, SByte numValues, out Boolean value)
        {
            // value is false on every call.
            value = false;
        }

        /// <summary>
        /// opMailboxWrite variant whose value is a Single.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxWrite)]
        public static void PBrickMailboxWriteF(String brickName, SByte hardwareEnum, String mailboxName, SByte type, SByte numValues, Single value)
        {
        }

        /// <summary>
        /// opMailboxRead variant returning a Single.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxRead)]
        public static void PBrickMailboxReadF(SByte id, Int16 length, SByte numValues, out Single value)
        {
            // value is 0.0 on every call.
            value = 0;
        }

        /// <summary>
        /// opMailboxWrite variant whose value is a String.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxWrite)]
        public static void PBrickMailboxWriteString(String brickName, SByte hardwareEnum, String mailboxName, SByte type, SByte numValues, String value)
        {
        }

        /// <summary>
        /// opMailboxWrite variant whose value is a Byte array; unlike PBrickMailboxWriteFArray, the
        /// array carries no In attribute.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxWrite)]
        public static void PBrickMailboxByteArray(String brickName, SByte hardwareEnum, String mailboxName, SByte type, SByte numValues, Byte[] value)
        {
        }

        /// <summary>
        /// opMailboxRead variant returning a String.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxRead)]
        public static void PBrickMailboxReadString(SByte id, Int16 length, SByte numValues, out String value)
        {
            // value is String.Empty rather than null.
            value = String.Empty;
        }

        /// <summary>
        /// opMailboxRead variant returning a Byte array.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxRead)]
        public static void PBrickMailboxReadByteArray(SByte id, Int16 length, SByte numValues, out Byte[] value)
        {
            // value is null, not an empty array.
            value = null;
        }

        /// <summary>
        /// opMailboxRead variant returning a Single array.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxRead)]
        public static void PBrickMailboxReadFArray(SByte id, Int16 length, SByte numValues, out Single[] value)
        {
            // value is null, so callers must null-check before indexing.
            value = null;
        }

        /// <summary>
        /// opMailboxWrite variant whose value is an In-marked Single array.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxWrite)]
        public static void PBrickMailboxWriteFArray(String brickName, SByte hardwareEnum, String mailboxName, SByte type, SByte numValues, [In()] Single[] value)
        {
        }

        /// <summary>
        /// Tagged with opMailboxTest; takes an SByte id and returns a Boolean newMessage.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxTest)]
        public static void PBrickMailboxTest(SByte id, out Boolean newMessage)
        {
            // newMessage is false on every call.
            newMessage = false;
        }

        /// <summary>
        /// Tagged with opMailboxReady; takes only the SByte id.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opMailboxReady)]
        public static void PBrickMailboxReady(SByte id)
        {
        }

        /// <summary>
        /// Tagged with opComSetOnOff; takes a Byte hardwareType and a Boolean active.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opComSetOnOff)]
        public static void PBrickComSetOnOff(Byte hardwareType, Boolean active)
        {
        }

        /// <summary>
        /// Tagged with opComSetConnection; takes hardwareType, a name and a Boolean connect.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.opComSetConnection)]
        public static void PBrickSetConnection(Byte hardwareType, String name, Boolean connect)
        {
        }

        /// <summary>
        /// Tagged with OpComGetOnOff, not with any connection opcode despite its name; returns the
        /// Boolean active that PBrickComSetOnOff takes as input.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.OpComGetOnOff)]
        public static void PBrickGetConnection(Byte hardwareType, out Boolean active)
        {
            // active is false on every call.
            active = false;
        }


        /// <summary>
        /// Tagged with OpComFavorItems; takes a hardwareType and returns an out Byte itemCount, so
        /// at most 255 items can be reported.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.OpComFavorItems)]
        public static void PBrickComGetFavorItems(Byte hardwareType, out Byte itemCount)
        {
            // itemCount is 0 on every call.
            itemCount = 0;
        }

        /// <summary>
        /// Tagged with OpComFavorItem; takes hardwareType, a Byte item index and a Byte length, and
        /// returns a name plus Byte paired, connected and deviceType.
        /// </summary>
        [PBrickOpCodeId(PBrickOpCode.OpComFavorItem)]
        public static void PBrickComGetFavorItem(Byte hardwareType, Byte item, Byte length, out String name, out Byte paired, out Byte connected, out Byte deviceType)
        {
            // All four outputs get defaults: name String.Empty and the three Bytes 0.
            name = String.Empty;
            paired = 0;
            connected = 0;
            deviceType = 0;
        }
    }

#pragma warning restore 1591

}
