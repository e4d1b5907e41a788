/*
 * Wraps the native read, write, logging, export, buffer, switch, trigger, watchdog and calibration
 * calls for a task, each forwarding one call to Native and handing the returned status to
 * DaqException.ThrowOnError with the class logger. Array reads tell the native side the caller's
 * array length and zero the out counts first. Struct-array reads and writes split paired fields
 * into parallel primitive arrays and copy across; reads hold back the native error until the copy
 * is done. Strings go out as UTF-8 bytes from Utf8.ConvertString, and a string result comes back
 * through a size-then-fill loop.
 */
using NationalInstruments.Common;
using System;

namespace NationalInstruments.DAQmx.Api.Internal {
    // This class implements the IDaqTask interface.
    internal partial class DaqTask : IDaqTask, IDisposable {
        //==============================================================================
        // ReadFunctions
        public virtual void ReadBinaryI16(int numSampsPerChan, double timeout, FillMode fillMode, short[] readArray, out int sampsPerChanRead) {
            // A null array is passed with size zero, which lets the native side report sizing or
            // errors without a buffer. The same pattern is used by every array read below.
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            // Out counts are zeroed before the call so they have a defined value if ThrowOnError
            // throws.
            sampsPerChanRead = 0;
            // Every wrapper in this class passes a null pointer for this native argument.
            IntPtr reserved = IntPtr.Zero;
            // The native call fills readArray in place; sampsPerChanRead is passed by reference
            // and holds the count it reports.
            DaqException.ThrowOnError(Native.DAQmxReadBinaryI16(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// Same shape as ReadBinaryI16, with unsigned 16-bit samples.
        /// </summary>
        public virtual void ReadBinaryU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadBinaryU16(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// Same shape as ReadBinaryI16, with signed 32-bit samples.
        /// </summary>
        public virtual void ReadBinaryI32(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadBinaryI32(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// Same shape as ReadBinaryI16, with unsigned 32-bit samples.
        /// </summary>
        public virtual void ReadBinaryU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadBinaryU32(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// Digital reads follow the binary-read pattern; here each sample lands in one byte of
        /// readArray.
        /// </summary>
        public virtual void ReadDigitalU8(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU8(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// As ReadDigitalU8, but each sample takes one ushort.
        /// </summary>
        public virtual void ReadDigitalU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU16(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// As ReadDigitalU8, but each sample takes one uint.
        /// </summary>
        public virtual void ReadDigitalU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU32(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// Scalar reads need no size or count. value is zeroed so it is assigned even if the call
        /// throws, then passed by reference for the native side to fill.
        /// </summary>
        public virtual void ReadDigitalScalarU32(double timeout, out uint value) {
            value = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalScalarU32(handle, timeout, ref value, reserved), logger);
        }

        public virtual void ReadDigitalLines(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp) {
            // The size here is counted in bytes, not samples; numBytesPerSamp reports how many
            // bytes make up one sample.
            uint arraySizeInBytes;
            if (readArray != null) {
                arraySizeInBytes = (uint)readArray.Length;
            } else {
                arraySizeInBytes = 0;
            }
            sampsPerChanRead = 0;
            numBytesPerSamp = 0;
            IntPtr reserved = IntPtr.Zero;
            // Both counts come back by reference and stay zero unless the native side writes them.
            DaqException.ThrowOnError(Native.DAQmxReadDigitalLines(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInBytes, ref sampsPerChanRead, ref numBytesPerSamp, reserved), logger);
        }

        /// <summary>
        /// Unlike ReadCounterF64Ex below, this form takes no FillMode; otherwise the sizing and
        /// zeroing match the other array reads.
        /// </summary>
        public virtual void ReadCounterF64(int numSampsPerChan, double timeout, double[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterF64(handle, numSampsPerChan, timeout, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// Unsigned-integer counterpart of ReadCounterF64, also without a FillMode.
        /// </summary>
        public virtual void ReadCounterU32(int numSampsPerChan, double timeout, uint[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterU32(handle, numSampsPerChan, timeout, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// The Ex form adds a FillMode for the sample layout and passes it straight through.
        /// </summary>
        public virtual void ReadCounterF64Ex(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterF64Ex(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// Unsigned-integer counterpart of ReadCounterF64Ex.
        /// </summary>
        public virtual void ReadCounterU32Ex(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (readArray != null) {
                arraySizeInSamps = (uint)readArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterU32Ex(handle, numSampsPerChan, timeout, fillMode, readArray, arraySizeInSamps, ref sampsPerChanRead, reserved), logger);
        }

        /// <summary>
        /// value starts at zero and is filled by reference, so it is still assigned if the call
        /// throws.
        /// </summary>
        public virtual void ReadCounterScalarF64(double timeout, out double value) {
            value = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterScalarF64(handle, timeout, ref value, reserved), logger);
        }

        /// <summary>
        /// Unsigned-integer counterpart of ReadCounterScalarF64.
        /// </summary>
        public virtual void ReadCounterScalarU32(double timeout, out uint value) {
            value = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterScalarU32(handle, timeout, ref value, reserved), logger);
        }

        /// <summary>
        /// Reads voltage and current pairs. The native side fills two parallel double arrays, each
        /// as long as the caller's array, and each index i is then copied into value[i].
        /// </summary>
        public virtual void ReadPowerF64(int numSampsPerChan, double timeout, FillMode fillMode, AIPowerMeasurement[] value, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (value != null) {
                arraySizeInSamps = (uint)value.Length;
            } else {
                arraySizeInSamps = 0;
            }
            // With a null value array both staging arrays stay null and the size is zero, so the
            // copy loop below does not run.
            double[] voltageInternal, currentInternal;
            // The staging arrays are allocated fresh on each call, so each call allocates two
            // arrays of value.Length doubles.
            if (value != null) {
                voltageInternal = new double[value.Length];
            } else {
                voltageInternal = null;
            }
            if (value != null) {
                currentInternal = new double[value.Length];
            } else {
                currentInternal = null;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            // The native error is held back until the per-sample voltage and current arrays are
            // copied into the caller's structs, so samples read before a failure still reach the
            // caller; the throw comes only after the copy.
            int error = Native.DAQmxReadPowerF64(handle, numSampsPerChan, timeout, fillMode, voltageInternal, currentInternal, arraySizeInSamps, ref sampsPerChanRead, reserved);
            // The copy runs over the whole caller array, not just sampsPerChanRead entries, so
            // slots past the samples read get whatever the native side left in the fresh arrays,
            // zero if it wrote nothing there. For a 100-element array with 40 samples read,
            // entries 40 to 99 are overwritten.
            for (int i = 0; i < arraySizeInSamps; i++) {
                // value[i] is an element of a struct array, so assigning its field writes into the
                // caller's element directly, not into a copy.
                value[i].Voltage = voltageInternal[i];
                value[i].Current = currentInternal[i];
            }
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Unscaled counterpart of ReadPowerF64 using short staging arrays. A null value gives a
        /// zero size and null staging arrays, as there.
        /// </summary>
        public virtual void ReadPowerBinaryI16(int numSampsPerChan, double timeout, FillMode fillMode, AIUnscaledPowerMeasurement[] value, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (value != null) {
                arraySizeInSamps = (uint)value.Length;
            } else {
                arraySizeInSamps = 0;
            }
            short[] voltageInternal, currentInternal;
            if (value != null) {
                voltageInternal = new short[value.Length];
            } else {
                voltageInternal = null;
            }
            if (value != null) {
                currentInternal = new short[value.Length];
            } else {
                currentInternal = null;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            // The native call gets separate voltage and current arrays because
            // AIUnscaledPowerMeasurement pairs are split into parallel arrays here; the error is
            // kept and thrown only after the copy back below.
            int error = Native.DAQmxReadPowerBinaryI16(handle, numSampsPerChan, timeout, fillMode, voltageInternal, currentInternal, arraySizeInSamps, ref sampsPerChanRead, reserved);
            // Like ReadPowerF64, the copy covers all arraySizeInSamps slots, so slots past
            // sampsPerChanRead are overwritten too.
            for (int i = 0; i < arraySizeInSamps; i++) {
                value[i].Voltage = voltageInternal[i];
                value[i].Current = currentInternal[i];
            }
            DaqException.ThrowOnError(error, logger);
        }

        public virtual void ReadPowerScalarF64(double timeout, out AIPowerMeasurement value) {
            // The struct is created first so its Voltage and Current fields can be passed by
            // reference to the native call.
            value = new AIPowerMeasurement();
            IntPtr reserved = IntPtr.Zero;
            // The struct exists before the call, so if the native call fails, value keeps whatever
            // the native side left in its fields, zero if it wrote nothing.
            DaqException.ThrowOnError(Native.DAQmxReadPowerScalarF64(handle, timeout, ref value.Voltage, ref value.Current, reserved), logger);
        }

        /// <summary>
        /// Reads frequency and duty-cycle pairs the way ReadPowerF64 reads voltage and current. The
        /// parameter named interleaved is an ordinary FillMode and is passed through unchanged.
        /// </summary>
        public virtual void ReadCtrFreq(int numSampsPerChan, double timeout, FillMode interleaved, CtrFreq[] value, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (value != null) {
                arraySizeInSamps = (uint)value.Length;
            } else {
                arraySizeInSamps = 0;
            }
            double[] freqInternal, dutyCycleInternal;
            if (value != null) {
                freqInternal = new double[value.Length];
            } else {
                freqInternal = null;
            }
            if (value != null) {
                dutyCycleInternal = new double[value.Length];
            } else {
                dutyCycleInternal = null;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            // Frequency and duty cycle come back in two parallel arrays and are merged into the
            // caller's CtrFreq structs afterwards; the error is thrown only after that merge, so
            // partial reads are kept.
            int error = Native.DAQmxReadCtrFreq(handle, numSampsPerChan, timeout, interleaved, freqInternal, dutyCycleInternal, arraySizeInSamps, ref sampsPerChanRead, reserved);
            // The copy spans the whole array. With 50 slots and 20 samples read, slots 20 to 49
            // take the staging arrays' values, zero unless the native side wrote them.
            for (int i = 0; i < arraySizeInSamps; i++) {
                value[i].Freq = freqInternal[i];
                value[i].DutyCycle = dutyCycleInternal[i];
            }
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Same staging-and-copy pattern as ReadCtrFreq, with high and low times in seconds-valued
        /// doubles.
        /// </summary>
        public virtual void ReadCtrTime(int numSampsPerChan, double timeout, FillMode interleaved, CtrTime[] value, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (value != null) {
                arraySizeInSamps = (uint)value.Length;
            } else {
                arraySizeInSamps = 0;
            }
            double[] highTimeInternal, lowTimeInternal;
            if (value != null) {
                highTimeInternal = new double[value.Length];
            } else {
                highTimeInternal = null;
            }
            if (value != null) {
                lowTimeInternal = new double[value.Length];
            } else {
                lowTimeInternal = null;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            // High and low times are read into parallel arrays and copied into the CtrTime structs
            // before the stored error is raised.
            int error = Native.DAQmxReadCtrTime(handle, numSampsPerChan, timeout, interleaved, highTimeInternal, lowTimeInternal, arraySizeInSamps, ref sampsPerChanRead, reserved);
            for (int i = 0; i < arraySizeInSamps; i++) {
                value[i].HighTime = highTimeInternal[i];
                value[i].LowTime = lowTimeInternal[i];
            }
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Same staging-and-copy pattern as ReadCtrFreq, with uint tick counts for the high and low
        /// phases.
        /// </summary>
        public virtual void ReadCtrTicks(int numSampsPerChan, double timeout, FillMode interleaved, CtrTick[] value, out int sampsPerChanRead) {
            uint arraySizeInSamps;
            if (value != null) {
                arraySizeInSamps = (uint)value.Length;
            } else {
                arraySizeInSamps = 0;
            }
            uint[] highTickInternal, lowTickInternal;
            if (value != null) {
                highTickInternal = new uint[value.Length];
            } else {
                highTickInternal = null;
            }
            if (value != null) {
                lowTickInternal = new uint[value.Length];
            } else {
                lowTickInternal = null;
            }
            sampsPerChanRead = 0;
            IntPtr reserved = IntPtr.Zero;
            // High and low tick counts are read into parallel arrays and copied into the CtrTick
            // structs before the stored error is raised.
            int error = Native.DAQmxReadCtrTicks(handle, numSampsPerChan, timeout, interleaved, highTickInternal, lowTickInternal, arraySizeInSamps, ref sampsPerChanRead, reserved);
            for (int i = 0; i < arraySizeInSamps; i++) {
                value[i].HighTick = highTickInternal[i];
                value[i].LowTick = lowTickInternal[i];
            }
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Scalar counterpart of ReadCtrFreq; no staging arrays are needed because the two fields
        /// are passed by reference.
        /// </summary>
        public virtual void ReadCtrFreqScalar(double timeout, out CtrFreq value) {
            // The struct's fields are passed by reference and filled in directly by the native
            // call.
            value = new CtrFreq();
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCtrFreqScalar(handle, timeout, ref value.Freq, ref value.DutyCycle, reserved), logger);
        }

        /// <summary>
        /// Scalar counterpart of ReadCtrTime, filled by reference in the same way as
        /// ReadCtrFreqScalar.
        /// </summary>
        public virtual void ReadCtrTimeScalar(double timeout, out CtrTime value) {
            value = new CtrTime();
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCtrTimeScalar(handle, timeout, ref value.HighTime, ref value.LowTime, reserved), logger);
        }

        /// <summary>
        /// Scalar counterpart of ReadCtrTicks, filled by reference in the same way as
        /// ReadCtrFreqScalar.
        /// </summary>
        public virtual void ReadCtrTicksScalar(double timeout, out CtrTick value) {
            value = new CtrTick();
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCtrTicksScalar(handle, timeout, ref value.HighTick, ref value.LowTick, reserved), logger);
        }

        public virtual void ReadRaw(int numSampsPerChan, double timeout, byte[] readArray, out int sampsRead, out int numBytesPerSamp) {
            // The size for raw reads is counted in bytes; sampsRead and numBytesPerSamp are filled
            // in by the native call.
            uint arraySizeInBytes;
            if (readArray != null) {
                arraySizeInBytes = (uint)readArray.Length;
            } else {
                arraySizeInBytes = 0;
            }
            sampsRead = 0;
            numBytesPerSamp = 0;
            IntPtr reserved = IntPtr.Zero;
            // Unlike the typed array reads, no FillMode is passed here.
            DaqException.ThrowOnError(Native.DAQmxReadRaw(handle, numSampsPerChan, timeout, readArray, arraySizeInBytes, ref sampsRead, ref numBytesPerSamp, reserved), logger);
        }

        /// <summary>
        /// index selects which of the task's read channels to name. The result arrives as UTF-8
        /// bytes and is decoded into buffer.
        /// </summary>
        public virtual void GetNthTaskReadChannel(uint index, out string buffer) {
            int error;
            int bufferSizeInBytes = 0;
            Utf8.Builder buffer_native;
            // Size-query loop: the first call passes a zero-size buffer, and a positive return
            // then gives the byte count to allocate for the second call. Two codes, -200234 and
            // 200026, reset the size to zero and start the query again, so the loop repeats until
            // a call returns neither of them.
            while (true) {
                // A fresh builder is made on each pass, sized to the current byte count, so the
                // final pass reads into a buffer of exactly the reported size.
                buffer_native = new Utf8.Builder(bufferSizeInBytes);
                error = Native.DAQmxGetNthTaskReadChannel(handle, index, buffer_native.Bytes, (uint)bufferSizeInBytes);
                if (error == -200234 || error == 200026) {
                    bufferSizeInBytes = 0;
                    continue;
                } else if (error > 0 && bufferSizeInBytes == 0) {
                    // The positive return from the zero-size pass becomes the allocation size. On
                    // the next pass bufferSizeInBytes is nonzero, so a positive return there ends
                    // the loop instead.
                    bufferSizeInBytes = error;
                    continue;
                }
                break;
            }
            // The string is built before the error check, so the out value is set even when an
            // exception follows.
            buffer = buffer_native.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// attribute is a raw integer id passed straight to the native reset; nothing here checks
        /// which attribute it names.
        /// </summary>
        public virtual void ResetReadAttribute(int attribute) {
            DaqException.ThrowOnError(Native.DAQmxResetReadAttribute(handle, attribute), logger);
        }

        /// <summary>
        /// Configures logging of read data with a single native call; loggingMode and operation are
        /// passed through as given.
        /// </summary>
        public virtual void ConfigureLogging(string filePath, LoggingMode loggingMode, string groupName, LoggingOperation operation) {
            // Both the file path and the group name are converted to UTF-8 bytes for the native
            // call.
            byte[] filePath_native = Utf8.ConvertString(filePath);
            byte[] groupName_native = Utf8.ConvertString(groupName);
            DaqException.ThrowOnError(Native.DAQmxConfigureLogging(handle, filePath_native, loggingMode, groupName_native, operation), logger);
        }

        /// <summary>
        /// Passes the new file path to the native side as UTF-8 bytes on the task's handle.
        /// </summary>
        public virtual void StartNewFile(string filePath) {
            byte[] filePath_native = Utf8.ConvertString(filePath);
            DaqException.ThrowOnError(Native.DAQmxStartNewFile(handle, filePath_native), logger);
        }

        //==============================================================================
        // WriteFunctions
        public virtual void WriteAnalogF64(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] writeArray, out int sampsPerChanWritten) {
            // Write counts are zeroed first so the out value is defined if the write fails.
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            // autoStart is an int, not a bool, and goes through unchanged, matching the native
            // signature.
            DaqException.ThrowOnError(Native.DAQmxWriteAnalogF64(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// Scalar writes have no out count, so a failure shows only as the exception from
        /// ThrowOnError.
        /// </summary>
        public virtual void WriteAnalogScalarF64(int autoStart, double timeout, double value) {
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteAnalogScalarF64(handle, autoStart, timeout, value, reserved), logger);
        }

        /// <summary>
        /// Same shape as WriteAnalogF64, with signed 16-bit values.
        /// </summary>
        public virtual void WriteBinaryI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[] writeArray, out int sampsPerChanWritten) {
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryI16(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// Same shape as WriteAnalogF64, with unsigned 16-bit values.
        /// </summary>
        public virtual void WriteBinaryU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten) {
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryU16(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// Same shape as WriteAnalogF64, with signed 32-bit values.
        /// </summary>
        public virtual void WriteBinaryI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[] writeArray, out int sampsPerChanWritten) {
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryI32(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// Same shape as WriteAnalogF64, with unsigned 32-bit values.
        /// </summary>
        public virtual void WriteBinaryU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, out int sampsPerChanWritten) {
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryU32(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// Digital writes follow the WriteAnalogF64 pattern; each sample here is one byte.
        /// </summary>
        public virtual void WriteDigitalU8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten) {
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU8(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// As WriteDigitalU8, but each sample is one ushort.
        /// </summary>
        public virtual void WriteDigitalU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten) {
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU16(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// As WriteDigitalU8, but each sample is one uint.
        /// </summary>
        public virtual void WriteDigitalU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, out int sampsPerChanWritten) {
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU32(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// Single digital value with no count; failure surfaces only as the exception.
        /// </summary>
        public virtual void WriteDigitalScalarU32(int autoStart, double timeout, uint value) {
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalScalarU32(handle, autoStart, timeout, value, reserved), logger);
        }

        /// <summary>
        /// Byte-per-element digital write, passed through with the same count handling as the other
        /// array writes.
        /// </summary>
        public virtual void WriteDigitalLines(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten) {
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalLines(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// The reverse of ReadCtrFreq: each CtrFreq's fields are split into parallel arrays before
        /// the call, and nothing is copied back to the caller.
        /// </summary>
        public virtual void WriteCtrFreq(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrFreq[] value, out int numSampsPerChanWritten) {
            uint arraySizeInSamps;
            if (value != null) {
                arraySizeInSamps = (uint)value.Length;
            } else {
                arraySizeInSamps = 0;
            }
            double[] freqInternal, dutyCycleInternal;
            if (value != null) {
                freqInternal = new double[value.Length];
            } else {
                freqInternal = null;
            }
            if (value != null) {
                dutyCycleInternal = new double[value.Length];
            } else {
                dutyCycleInternal = null;
            }
            // Counter-frequency structs are split into parallel frequency and duty-cycle arrays,
            // the layout the native write expects; with a null array both stay null and the loop
            // does not run.
            for (int i = 0; i < arraySizeInSamps; i++) {
                freqInternal[i] = value[i].Freq;
                dutyCycleInternal[i] = value[i].DutyCycle;
            }
            // The count is zeroed after the split, just before the call, so it is assigned even if
            // ThrowOnError throws.
            numSampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            // The native call gets no array length here; numSampsPerChan and dataLayout describe
            // how much of the arrays is read.
            DaqException.ThrowOnError(Native.DAQmxWriteCtrFreq(handle, numSampsPerChan, autoStart, timeout, dataLayout, freqInternal, dutyCycleInternal, ref numSampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// The struct's two fields go to the native call by value as separate arguments.
        /// </summary>
        public virtual void WriteCtrFreqScalar(int autoStart, double timeout, CtrFreq value) {
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrFreqScalar(handle, autoStart, timeout, value.Freq, value.DutyCycle, reserved), logger);
        }

        /// <summary>
        /// Same split-then-write pattern as WriteCtrFreq, using high and low times.
        /// </summary>
        public virtual void WriteCtrTime(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrTime[] value, out int numSampsPerChanWritten) {
            uint arraySizeInSamps;
            if (value != null) {
                arraySizeInSamps = (uint)value.Length;
            } else {
                arraySizeInSamps = 0;
            }
            double[] highTimeInternal, lowTimeInternal;
            if (value != null) {
                highTimeInternal = new double[value.Length];
            } else {
                highTimeInternal = null;
            }
            if (value != null) {
                lowTimeInternal = new double[value.Length];
            } else {
                lowTimeInternal = null;
            }
            // Each CtrTime is split into parallel high-time and low-time arrays before the write.
            for (int i = 0; i < arraySizeInSamps; i++) {
                highTimeInternal[i] = value[i].HighTime;
                lowTimeInternal[i] = value[i].LowTime;
            }
            numSampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrTime(handle, numSampsPerChan, autoStart, timeout, dataLayout, highTimeInternal, lowTimeInternal, ref numSampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// Scalar form of WriteCtrTime; the two fields are passed by value.
        /// </summary>
        public virtual void WriteCtrTimeScalar(int autoStart, double timeout, CtrTime value) {
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrTimeScalar(handle, autoStart, timeout, value.HighTime, value.LowTime, reserved), logger);
        }

        /// <summary>
        /// Same split-then-write pattern as WriteCtrFreq, using uint tick counts.
        /// </summary>
        public virtual void WriteCtrTicks(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrTick[] value, out int numSampsPerChanWritten) {
            uint arraySizeInSamps;
            if (value != null) {
                arraySizeInSamps = (uint)value.Length;
            } else {
                arraySizeInSamps = 0;
            }
            uint[] highTickInternal, lowTickInternal;
            if (value != null) {
                highTickInternal = new uint[value.Length];
            } else {
                highTickInternal = null;
            }
            if (value != null) {
                lowTickInternal = new uint[value.Length];
            } else {
                lowTickInternal = null;
            }
            // Each CtrTick is split into parallel high-tick and low-tick arrays before the write.
            for (int i = 0; i < arraySizeInSamps; i++) {
                highTickInternal[i] = value[i].HighTick;
                lowTickInternal[i] = value[i].LowTick;
            }
            numSampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrTicks(handle, numSampsPerChan, autoStart, timeout, dataLayout, highTickInternal, lowTickInternal, ref numSampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// Scalar form of WriteCtrTicks; the two fields are passed by value.
        /// </summary>
        public virtual void WriteCtrTicksScalar(int autoStart, double timeout, CtrTick value) {
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrTicksScalar(handle, autoStart, timeout, value.HighTick, value.LowTick, reserved), logger);
        }

        /// <summary>
        /// Takes raw bytes with no layout argument and no array size; numSamps is passed on exactly
        /// as given.
        /// </summary>
        public virtual void WriteRaw(int numSamps, int autoStart, double timeout, byte[] writeArray, out int sampsPerChanWritten) {
            sampsPerChanWritten = 0;
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteRaw(handle, numSamps, autoStart, timeout, writeArray, ref sampsPerChanWritten, reserved), logger);
        }

        /// <summary>
        /// The attribute id goes straight to the native reset, as in ResetReadAttribute.
        /// </summary>
        public virtual void ResetWriteAttribute(int attribute) {
            DaqException.ThrowOnError(Native.DAQmxResetWriteAttribute(handle, attribute), logger);
        }

        //==============================================================================
        // ExportedSignalsFunctions
        public virtual void ExportSignal(ExportSignal signalID, string outputTerminal) {
            byte[] outputTerminal_native = Utf8.ConvertString(outputTerminal);
            DaqException.ThrowOnError(Native.DAQmxExportSignal(handle, signalID, outputTerminal_native), logger);
        }

        /// <summary>
        /// The attribute id goes straight to the native reset for exported-signal attributes.
        /// </summary>
        public virtual void ResetExportedSignalAttribute(int attribute) {
            DaqException.ThrowOnError(Native.DAQmxResetExportedSignalAttribute(handle, attribute), logger);
        }

        //==============================================================================
        //BufferFunctions
        public virtual void CfgInputBuffer(uint numSampsPerChan) {
            DaqException.ThrowOnError(Native.DAQmxCfgInputBuffer(handle, numSampsPerChan), logger);
        }

        /// <summary>
        /// Output-side counterpart of CfgInputBuffer with the same unsigned size.
        /// </summary>
        public virtual void CfgOutputBuffer(uint numSampsPerChan) {
            DaqException.ThrowOnError(Native.DAQmxCfgOutputBuffer(handle, numSampsPerChan), logger);
        }

        public virtual void GetBufferAttribute(int attribute, out object value) {
            // A new object is handed to the native call and also returned as the out value, so the
            // caller receives that same instance.
            object value_native = new object();
            value = value_native;
            DaqException.ThrowOnError(Native.DAQmxGetBufferAttribute(handle, attribute, value_native), logger);
        }

        /// <summary>
        /// The attribute id goes straight to the native reset for buffer attributes.
        /// </summary>
        public virtual void ResetBufferAttribute(int attribute) {
            DaqException.ThrowOnError(Native.DAQmxResetBufferAttribute(handle, attribute), logger);
        }

        //==============================================================================
        // SwitchFunctions
        public static void SwitchCreateScanList(string scanList, out TaskHandle taskHandle, ILogger logger) {
            byte[] scanList_native = Utf8.ConvertString(scanList);
            // A new handle is passed by reference and filled in by the native call; on failure
            // ThrowOnError throws and the out value is not usable.
            taskHandle = new TaskHandle();
            DaqException.ThrowOnError(Native.DAQmxSwitchCreateScanList(scanList_native, ref taskHandle), logger);
        }

        /// <summary>
        /// The Ex form also names the new task. Both strings are converted to UTF-8 before the call
        /// fills taskHandle.
        /// </summary>
        public static void SwitchCreateScanListEx(string taskName, string scanList, out TaskHandle taskHandle, ILogger logger) {
            byte[] taskName_native = Utf8.ConvertString(taskName);
            byte[] scanList_native = Utf8.ConvertString(scanList);
            taskHandle = new TaskHandle();
            DaqException.ThrowOnError(Native.DAQmxSwitchCreateScanListEx(taskName_native, scanList_native, ref taskHandle), logger);
        }

        public virtual void GetSwitchScanAttribute(int attribute, out object value) {
            // A new object is passed to the native call and returned as the out value, so both
            // refer to one instance.
            object value_native = new object();
            value = value_native;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanAttribute(handle, attribute, value_native), logger);
        }

        /// <summary>
        /// The attribute id goes straight to the native reset for switch-scan attributes.
        /// </summary>
        public virtual void ResetSwitchScanAttribute(int attribute) {
            DaqException.ThrowOnError(Native.DAQmxResetSwitchScanAttribute(handle, attribute), logger);
        }

        //==============================================================================
        // RoutingFunctions
        public virtual void DisableAdvTrig() {
            DaqException.ThrowOnError(Native.DAQmxDisableAdvTrig(handle), logger);
        }

        /// <summary>
        /// The source terminal goes out as UTF-8, and triggerEdge is passed as the Edge1 value
        /// given.
        /// </summary>
        public virtual void CfgDigEdgeAdvTrig(string triggerSource, Edge1 triggerEdge) {
            byte[] triggerSource_native = Utf8.ConvertString(triggerSource);
            DaqException.ThrowOnError(Native.DAQmxCfgDigEdgeAdvTrig(handle, triggerSource_native, triggerEdge), logger);
        }

        //==============================================================================
        // AdvancedSynchronizationFunctions
        public virtual void SendSoftwareTrigger(SoftwareTrigger triggerID) {
            DaqException.ThrowOnError(Native.DAQmxSendSoftwareTrigger(handle, triggerID), logger);
        }

        //==============================================================================
        // WatchdogTimerFunctions
        public static void CreateWatchdogTimerTaskEx(string deviceName, string taskName, out TaskHandle taskHandle, double timeout, ILogger logger) {
            byte[] deviceName_native = Utf8.ConvertString(deviceName);
            byte[] taskName_native = Utf8.ConvertString(taskName);
            // The handle is filled in by the native call, which also receives the watchdog
            // timeout.
            taskHandle = new TaskHandle();
            DaqException.ThrowOnError(Native.DAQmxCreateWatchdogTimerTaskEx(deviceName_native, taskName_native, ref taskHandle, timeout), logger);
        }

        /// <summary>
        /// action is passed straight through to the native control call on this task's handle.
        /// </summary>
        public virtual void ControlWatchdogTask(WDTTaskAction action) {
            DaqException.ThrowOnError(Native.DAQmxControlWatchdogTask(handle, action), logger);
        }

        /// <summary>
        /// Each AOExpirState carries a value and an output type. They are split into a double array
        /// and an int array of equal length and sent with that shared length.
        /// </summary>
        public virtual void CfgWatchdogAOExpirStates(string channelNames, AOExpirState[] value) {
            uint arraySizeInSamps;
            // The channel names are converted to UTF-8 bytes before the native call, as for every
            // string parameter in this class.
            byte[] channelNames_native = Utf8.ConvertString(channelNames);
            if (value != null) {
                arraySizeInSamps = (uint)value.Length;
            } else {
                arraySizeInSamps = 0;
            }
            double[] expirStateArray;
            if (value != null) {
                expirStateArray = new double[value.Length];
            } else {
                expirStateArray = null;
            }
            int[] outputTypeArray;
            if (value != null) {
                outputTypeArray = new int[value.Length];
            } else {
                outputTypeArray = null;
            }
            // Expiration states are copied from the caller's structs into parallel arrays, which
            // are then passed to the native call.
            for (int i = 0; i < arraySizeInSamps; i++) {
                expirStateArray[i] = value[i].ExpirState;
                outputTypeArray[i] = value[i].OutputType;
            }
            // One length argument covers both arrays, so the native side pairs them by index. With
            // three states, index 2 of each array describes the third.
            int error = Native.DAQmxCfgWatchdogAOExpirStates(handle, channelNames_native, expirStateArray, outputTypeArray, arraySizeInSamps);
            // The error from the native call is raised here; the caller's array is not changed.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Counter expiration states are already plain ints, so the caller's array is passed
        /// directly with no splitting.
        /// </summary>
        public virtual void CfgWatchdogCOExpirStates(string channelNames, int[] expirStateArray) {
            uint arraySizeInSamps;
            byte[] channelNames_native = Utf8.ConvertString(channelNames);
            if (expirStateArray != null) {
                arraySizeInSamps = (uint)expirStateArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            // A null array is passed with a size of zero.
            DaqException.ThrowOnError(Native.DAQmxCfgWatchdogCOExpirStates(handle, channelNames_native, expirStateArray, arraySizeInSamps), logger);
        }

        /// <summary>
        /// Same as CfgWatchdogCOExpirStates, for digital lines.
        /// </summary>
        public virtual void CfgWatchdogDOExpirStates(string channelNames, int[] expirStateArray) {
            uint arraySizeInSamps;
            byte[] channelNames_native = Utf8.ConvertString(channelNames);
            if (expirStateArray != null) {
                arraySizeInSamps = (uint)expirStateArray.Length;
            } else {
                arraySizeInSamps = 0;
            }
            DaqException.ThrowOnError(Native.DAQmxCfgWatchdogDOExpirStates(handle, channelNames_native, expirStateArray, arraySizeInSamps), logger);
        }

        /// <summary>
        /// Unlike the other reset calls here, this one also names the lines the attribute applies
        /// to, sent as UTF-8.
        /// </summary>
        public virtual void ResetWatchdogAttribute(string lines, int attribute) {
            byte[] lines_native = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxResetWatchdogAttribute(handle, lines_native, attribute), logger);
        }

        //==============================================================================
        // PerformBridgeOffsetNullingCal
        public virtual void PerformBridgeOffsetNullingCal(string channel) {
            byte[] channel_native = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxPerformBridgeOffsetNullingCal(handle, channel_native), logger);
        }

        public virtual void PerformBridgeOffsetNullingCalEx(string channel, int skipUnsupportedChannels) {
            byte[] channel_native = Utf8.ConvertString(channel);
            // skipUnsupportedChannels is passed through as an int, not a bool, matching the native
            // signature.
            DaqException.ThrowOnError(Native.DAQmxPerformBridgeOffsetNullingCalEx(handle, channel_native, skipUnsupportedChannels), logger);
        }

        /// <summary>
        /// Same argument shape as PerformBridgeOffsetNullingCalEx, for thermocouple lead offset.
        /// </summary>
        public virtual void PerformThrmcplLeadOffsetNullingCal(string channel, int skipUnsupportedChannels) {
            byte[] channel_native = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxPerformThrmcplLeadOffsetNullingCal(handle, channel_native, skipUnsupportedChannels), logger);
        }

        /// <summary>
        /// The shunt resistance and its location go through as given, with the same int skip flag
        /// as the other calibrations.
        /// </summary>
        public virtual void PerformStrainShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, int skipUnsupportedChannels) {
            byte[] channel_native = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxPerformStrainShuntCal(handle, channel_native, shuntResistorValue, shuntResistorLocation, skipUnsupportedChannels), logger);
        }

        /// <summary>
        /// The Ex form adds the resistor selection and shunt source to the arguments of
        /// PerformStrainShuntCal.
        /// </summary>
        public virtual void PerformStrainShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, int skipUnsupportedChannels) {
            byte[] channel_native = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxPerformStrainShuntCalEx(handle, channel_native, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, skipUnsupportedChannels), logger);
        }

        /// <summary>
        /// Adds the bridge resistance to the shunt arguments; the status is raised through
        /// ThrowOnError like every call here.
        /// </summary>
        public virtual void PerformBridgeShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, int skipUnsupportedChannels) {
            byte[] channel_native = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxPerformBridgeShuntCal(handle, channel_native, shuntResistorValue, shuntResistorLocation, bridgeResistance, skipUnsupportedChannels), logger);
        }
    }
}
