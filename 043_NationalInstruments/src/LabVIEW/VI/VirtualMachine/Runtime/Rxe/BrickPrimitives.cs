/*
 * Declares signature-only primitives for the Brick target as public static methods. Each method
 * pairs a C# parameter list with attributes that give a target mnemonic and, for most calls,
 * either a system-call id or one property id per parameter. The method bodies do no work of their
 * own: a call on the host only assigns fixed defaults to the out parameters, as C# requires before
 * return, and leaves ref parameters as the caller passed them. The class has no fields or shared
 * state, so the methods are independent and can be called in any order. Parameter order,
 * ref/out/In modifiers and element types are what the attributes describe, so editing any of them
 * changes the signature those attributes are attached to.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime;
using NationalInstruments.SourceModel.Design;
using System.Runtime.InteropServices;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Lists all the primitives from the Brick library.
    /// </summary>
    [Library(@"X3\.Lib")]
    public static class BrickPrimitives
    {
        #region NXT Motor

        /// <summary>
        /// Sets output properties on a single port through the RxeSetOut mnemonic. Each parameter
        /// after the port carries an RxePropertyId (tach limit, speed, mode, regulation mode, run
        /// state, turn ratio, flags), so parameter order is what pairs each value with its
        /// property. Power and turn ratio are sbyte, so they carry signed values from -128 to 127.
        /// The body is empty: port is passed by ref but never reassigned, and nothing is written
        /// back. This is one of six methods in the class tagged with VirtualInstrument.
        /// </summary>
        [CustomTargetMnemonic("RxeSetOut")]
        [VirtualInstrument("NXTMotorProp")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tacho", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "flags", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "flags", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "mode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "power", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "regMode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "runState", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "tachoLimit", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "turnRatio", Justification = "TODO")]
        public static void NXTMotorProp(ref byte port,
            [RxePropertyId(RxeOutPropertyId.TachLimit)] uint tachoLimit, [RxePropertyId(RxeOutPropertyId.Speed)] sbyte power,
            [RxePropertyId(RxeOutPropertyId.Mode)] byte mode, [RxePropertyId(RxeOutPropertyId.RegMode)] byte regMode,
            [RxePropertyId(RxeOutPropertyId.RunState)] byte runState, [RxePropertyId(RxeOutPropertyId.TurnRatio)] sbyte turnRatio,
            [RxePropertyId(RxeOutPropertyId.Flags)] byte flags)
        {
            // Nothing to do here
        }
        /// <summary>
        /// Uses the same RxeSetOut mnemonic and the same property ids in the same order as
        /// NXTMotorProp. The only difference is that the port is a ref byte array, so one call
        /// names a list of ports rather than one. It has no VirtualInstrument attribute. Adding or
        /// reordering a property on only one of the pair would make the two map their parameters to
        /// different properties.
        /// </summary>
        [CustomTargetMnemonic("RxeSetOut")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tacho", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "flags", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "flags", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "mode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "power", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "regMode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "runState", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "tachoLimit", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "turnRatio", Justification = "TODO")]
        public static void NXTMotorPropPortList(ref byte[] port,
			[RxePropertyId(RxeOutPropertyId.TachLimit)] uint tachoLimit, [RxePropertyId(RxeOutPropertyId.Speed)] sbyte power,
            [RxePropertyId(RxeOutPropertyId.Mode)] byte mode, [RxePropertyId(RxeOutPropertyId.RegMode)] byte regMode,
            [RxePropertyId(RxeOutPropertyId.RunState)] byte runState, [RxePropertyId(RxeOutPropertyId.TurnRatio)] sbyte turnRatio,
            [RxePropertyId(RxeOutPropertyId.Flags)] byte flags)
        {
            // Nothing to do here
        }
        #endregion

        #region NXT Get

        /// <summary>
        /// Reads two input properties of a port through RxeGetIn. The RxePropertyId tags, RawValue
        /// and NormalizedValue, decide what each out parameter receives, not the parameter names.
        /// It is tagged VirtualInstrument with the name NXTGetInValue.
        /// </summary>
        [CustomTargetMnemonic("RxeGetIn")]
        [VirtualInstrument("NXTGetInValue")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "normailzed", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        public static void NXTGetInValue(ref byte port, [RxePropertyId(RxeInPropertyId.RawValue)] out ushort raw,
            [RxePropertyId(RxeInPropertyId.NormalizedValue)] out ushort normailzed)
        {
            // C# requires every out parameter to be assigned before return, so on the host both
            // raw and normalized always come back as zero, whatever port holds.
            raw = 0;
            normailzed = 0;
        }

        /// <summary>
        /// Matches NXTGetInValue except that the second out parameter is tagged ScaledValue instead
        /// of NormalizedValue. The first is still RawValue. Unlike NXTGetInValue, it carries no
        /// VirtualInstrument attribute.
        /// </summary>
        [CustomTargetMnemonic("RxeGetIn")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        public static void NXTGetInValueScaled(ref byte port, [RxePropertyId(RxeInPropertyId.RawValue)] out ushort raw,
            [RxePropertyId(RxeInPropertyId.ScaledValue)] out ushort scaled)
        {
            // Both outputs are zero on every host call, so a caller cannot tell scaled from raw
            // here.
            raw = 0;
            scaled = 0;
        }

        /// <summary>
        /// Reads the single InvalidData input property of a port as a bool. The LRM004 suppression
        /// keeps the out-parameter shape used by the other RxeGetIn methods instead of turning the
        /// result into a return value.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO"), CustomTargetMnemonic("RxeGetIn")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        public static void NXTGetInInvalidData(ref byte port, [RxePropertyId(RxeInPropertyId.InvalidData)] out bool invalidData)
        {
            // On the host the result is false whatever port holds.
            invalidData = false;
        }

        /// <summary>
        /// Reads the Type and Mode input properties of a port as two bytes, in that parameter
        /// order.
        /// </summary>
        [CustomTargetMnemonic("RxeGetIn")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        public static void NXTGetInType(ref byte port, [RxePropertyId(RxeInPropertyId.Type)] out byte sensorType,
			[RxePropertyId(RxeInPropertyId.Mode)] out byte sensorMode)
        {
            // Both outputs are zero on every host call.
            sensorType = 0;
            sensorMode = 0;
        }
        #endregion

        #region NXT Set

        /// <summary>
        /// Writes four input properties through RxeSetIn, in this parameter order: Type, Mode,
        /// InvalidData and ScaledValue. Here type and mode are ushort, while NXTGetInType reads the
        /// same two ids as byte. The width of a property therefore comes from each method's own
        /// signature, not from the id. The body is empty, and port is ref but never reassigned.
        /// </summary>
        [CustomTargetMnemonic("RxeSetIn")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "invalidData", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sensorMode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sensorType", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "scaled", Justification = "TODO")]
        public static void NXTSetInType(ref byte port, [RxePropertyId(RxeInPropertyId.Type)] ushort sensorType, [RxePropertyId(RxeInPropertyId.Mode)] ushort sensorMode,
            [RxePropertyId(RxeInPropertyId.InvalidData)] bool invalidData, [RxePropertyId(RxeInPropertyId.ScaledValue)] ushort scaled)
        {
            // Nothing to do here
        }
        #endregion

        #region NXT GetOut


        /// <summary>
        /// Reads the RotationCount output property of a port through RxeGetOut as a signed 32-bit
        /// int. The LRM004 suppression keeps the single out parameter instead of a return value.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO"), CustomTargetMnemonic("RxeGetOut")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        public static void NXTGetOutRotation(ref byte port, [RxePropertyId(RxeOutPropertyId.RotationCount)] out int rotationCount)
        {
            // The count is zero on every host call.
            rotationCount = 0;
        }
        
        /// <summary>
        /// Reads RunState as an int, whereas NXTMotorProp writes the same RunState id as a byte.
        /// The same property id takes a different width in each direction.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO"), CustomTargetMnemonic("RxeGetOut")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OutRun", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        public static void NXTGetOutRunState(ref byte port, [RxePropertyId(RxeOutPropertyId.RunState)] out int runState)
        {
            // The run state is zero on every host call.
            runState = 0;
        }

        /// <summary>
        /// Reads the Speed property as sbyte, the same type NXTMotorProp uses when writing power.
        /// Values read back therefore keep the same signed range of -128 to 127.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO"), CustomTargetMnemonic("RxeGetOut")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        public static void NXTGetOutPower(ref byte port, [RxePropertyId(RxeOutPropertyId.Speed)] out sbyte power)
        {
            // Power is zero on every host call.
            power = 0;
        }
        #endregion

        #region File Sys

        /// <summary>
        /// A system call tagged FileOpenRead: the filename goes in, and the status code, handle and
        /// length come out. Outs and ins are mixed in the parameter list, with status first and
        /// filename third. That order is part of what the RxeSysCallId attribute is attached to, so
        /// it must not be rearranged casually. The status code is ushort for every file call in
        /// this class.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.FileOpenRead)]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filename", Justification = "TODO")]
        public static void NXTFileOpenRead(out ushort statusCode, out byte handle, string filename, out uint length)
        {
            // All three outs must be set before return. On the host, status, handle and length are
            // all zero regardless of filename, because filename is never read; a null or empty
            // name gives the same result.
            statusCode = 0;
            handle = 0;
            length = 0;
        }

        /// <summary>
        /// Has the same shape as NXTFileOpenRead, except that length is ref instead of out. The
        /// caller supplies a length value going in, and the same variable can carry one back.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.FileOpenWrite)]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "length", Justification = "TODO")]
        public static void NXTFileOpenWrite(out ushort statusCode, out byte handle, string filename, ref uint length)
        {
            // Only status and handle are out, so only they are assigned. Length keeps the caller's
            // value because a ref parameter needs no assignment.
            statusCode = 0;
            handle = 0;
        }

        /// <summary>
        /// Has the same parameter shape as NXTFileOpenRead, with length as out, unlike the ref
        /// length of NXTFileOpenWrite. So this call returns a length rather than taking one.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.FileOpenAppend)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "length", Justification = "TODO")]
        public static void NXTFileOpenAppend(out ushort statusCode, out byte handle, string filename, out uint length)
        {
            // Status, handle and length are all zero on every host call.
            statusCode = 0;
            handle = 0;
            length = 0;
        }

        /// <summary>
        /// Reads through an existing handle. Handle and length are ref, and buffer is out, with the
        /// interop Out attribute added as well.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.FileRead)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "buffer", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "length", Justification = "TODO")]
        public static void NXTFileRead(out ushort statusCode, ref byte handle, [Out] out string buffer, ref uint length)
        {
            // The buffer is set to string.Empty rather than null, so a host caller can use it
            // without a null check. Handle and length, being ref, keep the caller's values.
            statusCode = 0;
            buffer = string.Empty;
        }

        /// <summary>
        /// Writes through a handle. Buffer, handle and length are all ref, so the status code is
        /// the only parameter the body has to assign.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.FileWrite)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "buffer", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "length", Justification = "TODO")]
        public static void NXTFileWrite(out ushort statusCode, ref byte handle, ref string buffer, ref uint length)
        {
            // Status is zero, and the caller's buffer, handle and length are left as passed.
            statusCode = 0;
        }

        /// <summary>
        /// Takes the handle by value, unlike the ref handle of NXTFileRead and NXTFileWrite. The
        /// status code is the only output.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.FileClose)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        public static void NXTFileClose(out ushort statusCode, byte handle)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Takes the filename last, unlike the open calls where it sits between the outputs.
        /// Status, handle and the isWrite flag all come out.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.FileResolveHandle)]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "isWrite", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "handle", Justification = "TODO")]
        public static void NXTFileResolveHandle(out ushort statusCode, out byte handle, out bool isWrite, string filename)
        {
            // Handle is zero and isWrite is false for any filename on the host.
            statusCode = 0;
            handle = 0;
            isWrite = false;
        }

        /// <summary>
        /// Renames a file: the old name comes first and the new name second, both by value.
        /// Swapping the two parameters would swap their meaning without any compiler error.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.FileRename)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "newFileName", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "oldFileName", Justification = "TODO")]
        public static void NXTFileRename(out ushort statusCode, string oldFileName, string newFileName)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Deletes by name; the status code is the only output.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.FileDelete)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "fileName", Justification = "TODO")]
        public static void NXTFileDelete(out ushort statusCode, string fileName)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
        #endregion

        #region Sound
        /// <summary>
        /// Plays a sound file. The status code is sbyte here, unlike the ushort status of the file
        /// calls, so sound results use a signed 8-bit range. Its VirtualInstrument name is
        /// NXTPlaySound, not the method name. The capitalised parameter names Loop and Volume are
        /// kept as written, and the CA1709 suppressions cover them.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.SoundPlayFile)]
        [VirtualInstrument("NXTPlaySound")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Volume", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Loop", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Loop", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "soundName", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Volume", Justification = "TODO")]
        public static void NXTSoundPlayFile(out sbyte statusCode, string soundName, bool Loop, byte Volume)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
  
        /// <summary>
        /// Plays a tone, with frequency and duration as ushort and loop and volume as byte. All
        /// inputs are marked In. Here loop is a byte, while NXTSoundPlayFile takes it as a bool.
        /// Its VirtualInstrument name is NXTPlayNote.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [VirtualInstrument("NXTPlayNote")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.SoundPlayTone)]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "duration", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "frequency", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "loop", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "volume", Justification = "TODO")]
        public static void NXTSoundPlayTone(out sbyte statusCode, [In]ushort frequency, [In]ushort duration, [In]byte loop, [In]byte volume)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Returns the status and a flags byte, both as out parameters.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.SoundGetState)]
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "flags", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        public static void NXTSoundGetState(out sbyte statusCode, out byte flags)
        {
            // Status and flags are both zero on every host call.
            statusCode = 0;
            flags = 0;
        }

        /// <summary>
        /// Takes state and flags by value, so the status code is the only output.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.SoundSetState)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "flags", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "flags", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "state", Justification = "TODO")]
        public static void NXTSoundSetState(out sbyte statusCode, byte state, byte flags)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        #endregion

        #region Display
        /// <summary>
        /// Draws text at a position. The coordinates are short, so they can be negative, and
        /// options is a uint. The second coordinate is spelled Y with a capital, and the naming
        /// suppressions cover it. Its VirtualInstrument name is NXTDrawText.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [VirtualInstrument("NXTDrawText")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.DrawText)]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "options", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "text", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Y", Justification = "TODO")]
        public static void NXTDrawText(out sbyte statusCode, short x, short Y, string text, uint options)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Draws a single point with the same coordinate types and options parameter as
        /// NXTDrawText, minus the text.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.DrawPoint)]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "options", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Y", Justification = "TODO")]
        public static void NXTDrawPoint(out sbyte statusCode, short x, short Y, uint options)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Draws a line. The start coordinates come before the end coordinates, and options is
        /// last, as in the other drawing calls.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.DrawLine)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "options", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "xEnd", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "xStart", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "yEnd", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "yStart", Justification = "TODO")]
        public static void NXTDrawLine(out sbyte statusCode, short xStart, short yStart, short xEnd, short yEnd,
            uint options)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Draws a circle. The centre is given as two shorts, and the radius is a byte, so the
        /// radius ranges from 0 to 255.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.DrawCircle)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "options", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "radius", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "xCenter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "yCenter", Justification = "TODO")]
        public static void NXTDrawCircle(out sbyte statusCode, short xCenter, short yCenter, byte radius, uint options)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Draws a rectangle from an x, y position plus width and height, all as short. Negative
        /// width or height values therefore fit the type.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.DrawRect)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "height", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "options", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "width", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "y", Justification = "TODO")]
        public static void NXTDrawRect(out sbyte statusCode, short x, short y, short width, short height, uint options)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Draws a picture file at a position with an int array of variables marked In. The status
        /// code is a byte here, unlike the sbyte status of the other drawing calls.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "filename", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.DrawPicture)]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "filename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "options", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "variables", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "y", Justification = "TODO")]
        public static void NXTDrawPicture(out byte statusCode, short x, short y, string filename, [In]int[] variables, uint options)
        {
            // Status is zero on every host call, and the variables array is never read, so null is
            // accepted.
            statusCode = 0;
        }

        /// <summary>
        /// Takes a uint screen mode by value; the status code is the only output.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "screenmode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "screenmode", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.SetScreenMode)]
        public static void NXTSetScreenMode(out sbyte statusCode, uint screenmode)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
        #endregion






        #region Buttons

        /// <summary>
        /// Reads a button. The parameters interleave inputs and outputs: status out, index in,
        /// pressed and count out, then reset in. That order is what the sys-call attribute is
        /// attached to.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.ReadButton)]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "reset", Justification = "TODO")]
        public static void NXTReadButton(out sbyte statusCode, byte index, out bool pressed, out byte count, [In]bool reset)
        {
            // Pressed is set to true and count to zero, so on the host every button index reads as
            // pressed with a count of zero.
            statusCode = 0;
            pressed = true;
            count = 0;
        }
        #endregion

        #region Low Speed Communications

        /// <summary>
        /// Writes a byte buffer to a port over the low-speed channel. Port and buffer are marked
        /// In, and returnLength is passed by value.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "buffer", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "returnLength", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.CommLSWrite)]
        public static void NXTCommLSWrite(out sbyte statusCode, [In]byte port, [In]byte[] buffer, byte returnLength)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Reads from a port over the low-speed channel into an out byte array, with returnLength
        /// passed by value.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "returnLength", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.CommLSRead)]
        public static void NXTCommLSRead(out sbyte statusCode, [In]byte port, out byte[] buffer, byte returnLength)
        {
            // The buffer is null, not an empty array. A host caller that reads its Length or
            // indexes it gets a NullReferenceException unless it checks for null first.
            statusCode = 0;
            buffer = null;
        }

        /// <summary>
        /// Queries a port, returning the status and the number of bytes ready.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.CommLSCheckStatus)]
        public static void NXTCommLSCheckStatus(out sbyte statusCode, [In]byte port, out byte bytesReady)
        {
            // Both outputs are zero, so on the host no bytes are ever reported as ready.
            statusCode = 0;
            bytesReady = 0;
        }
        #endregion

        #region Other RXE System Calls

        /// <summary>
        /// Has no status code: the short number is the only output. Its VirtualInstrument name is
        /// NXTRandomNumber.
        /// </summary>
        [VirtualInstrument("NXTRandomNumber")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.RandomNumber)]
        public static void NXTRandomNumber(out short number)
        {
            // On the host the number is always zero, not random.
            number = 0;
        }
  

        /// <summary>
        /// Returns the program start tick as a uint, with no status code.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.GetStartTick)]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        public static void NXTGetStartTick(out uint progStartTick)
        {
            // The tick is zero on every host call.
            progStartTick = 0;
        }
        #endregion

        #region Mailbox

        /// <summary>
        /// Writes a string message to the queue named by a byte id; the status code is the only
        /// output.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "queueID", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "message", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.MessageWrite)]
        public static void NXTMessageWrite(out sbyte statusCode, byte queueID, string message)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Reads a message from a byte queue id. The remove flag is passed by value, and the
        /// message comes out.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "queueID", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "remove", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.MessageRead)]
        public static void NXTMessageRead(out sbyte statusCode, byte queueID, bool remove, out string message)
        {
            // The message is null here, unlike NXTFileRead, which returns string.Empty. Code that
            // handles both string outputs the same way must allow for null.
            statusCode = 0;
            message = null;
        }
        #endregion

        #region BT Comm

        /// <summary>
        /// Checks a Bluetooth connection given as a byte; the status code is the only output.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "connection", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.CommBTCheckStatus)]
        public static void NXTCommBTCheckStatus(out sbyte statusCode, byte connection)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Sends a byte buffer, marked In, over the given connection.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "buffer", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "connection", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.CommBTWrite)]
        public static void NXTCommBTWrite(out sbyte statusCode, byte connection, [In]byte[] buffer)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
        #endregion

        #region Sleep methods

        /// <summary>
        /// Returns the current sleep time as a uint, with no status code.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "curr", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.KeepAlive)]
        public static void NXTKeepAlive(out uint currSleepTime)
        {
            // The sleep time is zero on every host call.
            currSleepTime = 0;
        }

        /// <summary>
        /// Reads count bytes at a ushort offset from the module named by a string, into an out byte
        /// array.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXTIO", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.IOMapRead)]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "modulename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "count", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "modulename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "offset", Justification = "TODO")]
        public static void NXTIOMapRead(out sbyte statusCode, string modulename, ushort offset, uint count, out byte[] buffer)
        {
            // The buffer is null rather than an array of count bytes, so callers must check for
            // null before use.
            statusCode = 0;
            buffer = null;
        }

        /// <summary>
        /// Writes a byte array at a ushort offset into the module named by a string. The buffer is
        /// passed by value and, unlike the low-speed and Bluetooth writes, is not marked In.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.IOMapWrite)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "modulename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXTIO", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "buffer", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "modulename", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "offset", Justification = "TODO")]
        public static void NXTIOMapWrite(out sbyte statusCode, string modulename, ushort offset, byte[] buffer)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
        #endregion

        #region Color Sensors

        /// <summary>
        /// Reads a colour sensor on a port into six outputs: status, a single sensor value, three
        /// arrays (raw, normalized, scaled) and an invalid flag. The scaled array is short while
        /// the other two are ushort, so scaled values can be negative.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "port", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.ColorSensorRead)]
        public static void NXTColorSensorRead(out sbyte statusCode, byte port, out byte sensorValue, out ushort[] raw, out ushort[] normalized, out short[] scaled, out bool invalid)
        {
            // Every out parameter must be assigned before return, including the three arrays.
            statusCode = 0;
            sensorValue = 0;
            // The raw, normalized and scaled arrays all come back null, never empty arrays.
            raw = null;
            normalized = null;
            scaled = null;
            // Invalid is the only output set to a non-default value: it is true on every host
            // call.
            invalid = true;
        }

        #endregion

        #region BT Enable
        /// <summary>
        /// Takes a bool state by value; the status code is the only output.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "state", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.CommBTOnOff)]
        public static void NXTCommBTOnOff(out sbyte statusCode, bool state)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Takes three inputs by value, in this order: an action byte, a partner name string and a
        /// connection byte.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "action", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "connection", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "partnerName", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.CommBTConnection)]
        public static void NXTCommBTConnection(out sbyte statusCode, byte action, string partnerName, byte connection)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
        #endregion

        #region Sem Data

        /// <summary>
        /// Takes a which selector by value. The byte status code is the only output, so no data
        /// value is returned through any other parameter.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sem", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "which", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.ReadSemData)]
        public static void NXTReadSemData(out byte statusCode, byte which)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Takes three bytes by value, in this order: which, newValue and action. The byte status
        /// code is the only output.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sem", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "action", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "newValue", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "which", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.WriteSemData)]
        public static void NXTWriteSemData(out byte statusCode, byte which, byte newValue, byte action)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
        #endregion

        #region Sensor Calibration

        /// <summary>
        /// Takes a name and a ref ushort raw value. The caller's variable is passed in and can be
        /// written back, but the host body leaves it unchanged. Another overload with a ref int
        /// shares this name and sys-call id.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Calib", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "raw", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.ComputeCalibValue)]
        public static void NXTComputeCalibValue(out sbyte statusCode, string name, ref ushort raw)
        {
            // Status is zero, and raw keeps the caller's value.
            statusCode = 0;
        }

        /// <summary>
        /// Takes a name, then min, then max, all by value; swapping min and max would compile
        /// unnoticed.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Calib", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "max", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "min", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.UpdateCalibCacheInfo)]
        public static void NXTUpdateCalibCacheInfo(out sbyte statusCode, string name, ushort min, ushort max)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
        #endregion

        #region Datalog

        /// <summary>
        /// Takes a string message by value; the status code is the only output.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalog", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "message", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.DatalogWrite)]
        public static void NXTDatalogWrite(out sbyte statusCode, string message)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }

        /// <summary>
        /// Takes syncTime and syncTick by value, not as out, so the status code is the only value
        /// returned.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalog", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "syncTick", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "syncTime", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.DatalogGetTimes)]
        public static void NXTDatalogGetTimes(out sbyte statusCode, uint syncTime, uint syncTick)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
        #endregion

        #region Sleep

        /// <summary>
        /// Takes a uint timeout by value; the status code is the only output.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "timeout", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.SetSleepTimeout)]
        public static void NXTSetSleepTimeout(out sbyte statusCode, uint timeout)
        {
            // Status is zero on every host call.
            statusCode = 0;
        }
        #endregion

        #region List Files

        /// <summary>
        /// Takes a search pattern and a ref string array list.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.ListFiles)]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "list", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "pattern", Justification = "TODO")]
        public static void NXTListFiles(out sbyte statusCode, string pattern, ref string[] list)
        {
            // Only status is assigned. The list keeps whatever array, or null, the caller passed
            // in.
            statusCode = 0;
        }
        #endregion

       

        #region Sensor Calibration

        /// <summary>
        /// Carries the same mnemonic and ComputeCalibValue sys-call id as the earlier
        /// NXTComputeCalibValue, but value is a ref int instead of a ref ushort. C# therefore picks
        /// between the two overloads by the argument's type. Because the two share a name,
        /// Type.GetMethod called with only that name throws AmbiguousMatchException.
        /// </summary>
        [CustomTargetMnemonic("RxeSysCall")]
        [RxeSysCallId(RxeSysCall.ComputeCalibValue)]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Calib", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Sensor", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NXT", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "SensorName", Justification = "TODO")]
        public static void NXTComputeCalibValue(out sbyte statusCode, string SensorName, ref int value)
        {
            // Status is zero, and value keeps the caller's value.
            statusCode = 0;
        }
        #endregion

        #region Tick Wait
        /// <summary>
        /// Uses the Wait mnemonic with no sys-call id. It takes milliseconds marked In and returns
        /// the tick count when the wait is done.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "milliseconds", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1720:AvoidTypeNamesInParameters", MessageId = "1#", Justification = "Not used as type name")]
        [CustomTargetMnemonic("Wait")]
        public static void Wait([In] int milliseconds, out int tickCountWhenDone)
        {
            // The body never waits, so a host call returns at once with a tick count of zero,
            // whatever milliseconds is, including zero or negative values.
            tickCountWhenDone = 0;
        }
        #endregion

        #region Tick Aware

        /// <summary>
        /// Uses its own RxeGetTick mnemonic with no sys-call id; its single int output is the only
        /// parameter.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
        [CustomTargetMnemonic("RxeGetTick")]
        public static void RxeGetTick(out int destination)
        {
            // Destination is zero on every host call.
            destination = 0;
        }

        /// <summary>
        /// Takes a single bool marked In and has no outputs. With an empty body, a host call
        /// returns immediately and has no effect.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "stop", Justification = "TODO")]
        [CustomTargetMnemonic("RxeStopProgram")]
        public static void RxeStopProgram([In]bool stop)
        {

        }

        /// <summary>
        /// Uses the Global mnemonic with a name and an int value. The body is empty, so nothing is
        /// stored on the host, and RxeCompilerInternalGetVariable cannot see anything set here.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "INTERNAL", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "VARIABLE", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "COMPILER", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SET", Justification = "TODO")]
        [CustomTargetMnemonic("Global")]
        public static void RxeCompilerInternalSetVariable(string name, int value)
        {
            
        }

        /// <summary>
        /// Uses the Global mnemonic with a name in and an int value out, and is paired by name with
        /// RxeCompilerInternalSetVariable.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "INTERNAL", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "VARIABLE", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "name", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "COMPILER", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GET", Justification = "TODO")]
        [CustomTargetMnemonic("Global")]
        public static void RxeCompilerInternalGetVariable(string name, out int value)
        {
            // The value is a fixed 1337 for every name and does not depend on any earlier set
            // call, so callers must not read it as a stored variable.
            value = 1337;
        }
        #endregion

    }
}
