using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>Configures the task to start acquiring or generating samples when an analog signal 
        /// crosses the level you specify.</summary>
        /// <param name="triggerSource">Name of a channel or terminal where there is an analog signal to 
        /// use as the source of the trigger.</param>
        /// <param name="triggerWhen">Specifies whether the task starts measuring or generating samples 
        /// when the signal enters the window or when it leaves the window.</param>
        /// <param name="windowTop">Upper limit of the window.</param>
        /// <param name="windowBottom">Lower limit of the window.</param>
        /// <param name="pretriggerSamples">The minimum number of pretrigger samples to acquire from each 
        /// channel before recognizing a reference trigger.</param>
        public void CfgAnlgWindowRefTrig(string triggerSource, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom, UInt32 pretriggerSamples)
        {
            // Strings reach the driver as UTF-8 byte arrays, converted here on each call. Every
            // driver call in this class goes through ThrowOnError with the task's logger, so each
            // driver error is reported from the call that caused it.
            Byte[] triggerSource_ = Utf8.ConvertString(triggerSource);
            DaqException.ThrowOnError(Native.DAQmxCfgAnlgWindowRefTrig(handle, triggerSource_, triggerWhen, windowTop, windowBottom, pretriggerSamples), logger);
        }

        /// <summary>Configures the task to stop the acquisition when the digital pattern you specify is 
        /// matched.</summary>
        /// <param name="triggerSource">Specifies the lines NI-DAQmx monitors for the digital pattern.</param>
        /// <param name="triggerPattern">Specifies the pattern for which NI-DAQmx monitors.</param>
        /// <param name="triggerWhen">Specifies the condition on which the digital pattern is recognized.</param>
        /// <param name="pretriggerSamples">The minimum number of pretrigger samples to acquire from each 
        /// channel before recognizing a reference trigger.</param>
        public void CfgDigPatternRefTrig(string triggerSource, string triggerPattern, DigitalPatternCondition1 triggerWhen, UInt32 pretriggerSamples)
        {
            Byte[] triggerSource_ = Utf8.ConvertString(triggerSource);
            // The pattern string is converted the same way as the source, and both conversions run
            // before the driver is called.
            Byte[] triggerPattern_ = Utf8.ConvertString(triggerPattern);
            DaqException.ThrowOnError(Native.DAQmxCfgDigPatternRefTrig(handle, triggerSource_, triggerPattern_, triggerWhen, pretriggerSamples), logger);
        }

        /// <summary>Resets the specified attributes for the trigger.</summary>
        /// <param name="attribute"></param>
        public void ResetTrigAttribute(Int32 attribute)
        {
            // attribute is a raw driver attribute ID and is passed through with no check here.
            DaqException.ThrowOnError(Native.DAQmxResetTrigAttribute(handle, attribute), logger);
        }

        /// <summary>Reads floating-point samples from the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples to read. If you set this input to –1, 
        /// NI-DAQmx determines how many samples to read based on whether the task acquires samples 
        /// continuously or acquires a finite number of samples.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. 
        /// This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadAnalogF64(Int32 numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out Int32 sampsPerChanRead)
        {
            // An out parameter must be definitely assigned before it can be passed by ref, hence
            // the zero; the driver overwrites it with the count actually read.
            sampsPerChanRead = 0;
            // The C API's reserved argument, always passed as a null pointer.
            IntPtr reserved_ = IntPtr.Zero;
            // The capacity passed is readArray.Length, which counts every channel together, not
            // one channel. Example: 4 channels with numSampsPerChan 1000 need at least 4000
            // elements. Grouped by channel, channel c fills indexes c*1000 to c*1000+999; grouped
            // by scan, sample s of channel c sits at s*4+c. A null readArray throws before the
            // driver is called. Length is never negative, so the cast to UInt32 cannot wrap.
            DaqException.ThrowOnError(Native.DAQmxReadAnalogF64(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads a floating-point scalar value from the task or virtual channel you specify.</summary>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read the sample.</param>
        /// <param name="value">Contains the scalar value this function reads.</param>
        public void ReadAnalogScalarF64(double timeout, out double value)
        {
            // Preset because value goes to the driver by ref and must be assigned first; the
            // driver's reading replaces it.
            value = 0.0;
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadAnalogScalarF64(handle, timeout, ref value, reserved_), logger);
        }

        /// <summary>Reads signed 16-bit integer samples from the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples to read. If you set this input to –1, 
        /// NI-DAQmx determines how many samples to read based on whether the task acquires samples 
        /// continuously or acquires a finite number of samples.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. 
        /// This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadBinaryI16(Int32 numSampsPerChan, double timeout, FillMode fillMode, Int16[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // Same capacity rule as ReadAnalogF64: readArray.Length is the total across all
            // channels, laid out according to fillMode.
            DaqException.ThrowOnError(Native.DAQmxReadBinaryI16(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads unsigned 16-bit integer samples from the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples to read. If you set this input to –1, 
        /// NI-DAQmx determines how many samples to read based on whether the task acquires samples 
        /// continuously or acquires a finite number of samples.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. 
        /// This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadBinaryU16(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt16[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // readArray.Length is the total capacity across all channels, not per channel.
            DaqException.ThrowOnError(Native.DAQmxReadBinaryU16(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads signed 32-bit integer samples from the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples to read. If you set this input to –1, 
        /// NI-DAQmx determines how many samples to read based on whether the task acquires samples 
        /// continuously or acquires a finite number of samples.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. 
        /// This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadBinaryI32(Int32 numSampsPerChan, double timeout, FillMode fillMode, Int32[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // readArray.Length is the total capacity across all channels, not per channel.
            DaqException.ThrowOnError(Native.DAQmxReadBinaryI32(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads unsigned 32-bit integer samples from the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples to read. If you set this input to –1, 
        /// NI-DAQmx determines how many samples to read based on whether the task acquires samples 
        /// continuously or acquires a finite number of samples.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. 
        /// This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadBinaryU32(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt32[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // readArray.Length is the total capacity across all channels, not per channel.
            DaqException.ThrowOnError(Native.DAQmxReadBinaryU32(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads samples from the task or virtual channel you specify. This read function reads 
        /// unsigned byte data.</summary>
        /// <param name="numSampsPerChan">The number of samples to read. If you set this input to –1, 
        /// NI-DAQmx determines how many samples to read based on whether the task acquires samples 
        /// continuously or acquires a finite number of samples.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. 
        /// This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadDigitalU8(Int32 numSampsPerChan, double timeout, FillMode fillMode, Byte[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // Capacity is readArray.Length bytes across all channels, one element per port sample.
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU8(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads samples from the task or virtual channel you specify. This read function reads 
        /// unsigned 16-bit data from only ports. Use NI-DAQmxReadDigitalLines to read unsigned 16-bit data 
        /// from lines, instead.</summary>
        /// <param name="numSampsPerChan">The number of samples to read. If you set this input to –1, NI-DAQmx determines how many samples to read based on whether the task acquires samples continuously or acquires a finite number of samples.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadDigitalU16(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt16[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // readArray.Length is the total capacity across all channels, not per channel.
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU16(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads 32-bit unsigned integer data from the task or virtual channel you specify.
        /// Use NI-DAQmxReadDigitalLines to read unsigned 32-bit data from lines, instead. </summary>
        /// <param name="numSampsPerChan">The number of samples to read. If you set this input to –1, NI-DAQmx determines how many samples to read based on whether the task acquires samples continuously or acquires a finite number of samples.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadDigitalU32(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt32[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // readArray.Length is the total capacity across all channels, not per channel.
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU32(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads a 32-bit unsigned integer scalar value from the task or virtual channel you 
        /// specify.</summary>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample.</param>
        /// <param name="value">Contains the scalar value this function reads.</param>
        public void ReadDigitalScalarU32(double timeout, out UInt32 value)
        {
            // Preset for the by-ref pass; the driver's reading replaces it.
            value = 0;
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalScalarU32(handle, timeout, ref value, reserved_), logger);
        }

        /// <summary>Reads samples from the task or virtual channel you specify. This read function can read multi-line data from ports or individual line data.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to read.</param>
        /// <param name="timeout">The amount of time in seconds to wait for the function to read the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read.This value is less than or equal to Number of Samples per Channel parameter.</param>
        /// <param name="numBytesPerSamp">The number of bytes read per sample.</param>
        public void ReadDigitalLines(Int32 numSampsPerChan, double timeout, FillMode fillMode, Byte[] readArray, out Int32 sampsPerChanRead, out Int32 numBytesPerSamp)
        {
            sampsPerChanRead = 0;
            // Both counts go to the driver by ref, so both must be assigned first.
            numBytesPerSamp = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // Here the capacity counts bytes, not samples. Each sample of a channel takes
            // numBytesPerSamp bytes, one per line. Example: an 8-line port read for 100 samples
            // reports numBytesPerSamp as 8 and needs 800 bytes.
            DaqException.ThrowOnError(Native.DAQmxReadDigitalLines(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, ref numBytesPerSamp, reserved_), logger);
        }

        /// <summary>Reads floating-point counter samples from the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to read.</param>
        /// <param name="timeout">The amount of time in seconds to wait for the function to read the sample(s).</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read.This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadCounterF64(Int32 numSampsPerChan, double timeout, Double[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // This variant passes no fill mode; ReadCounterF64Ex takes one. The capacity is
            // readArray.Length.
            DaqException.ThrowOnError(Native.DAQmxReadCounterF64(handle, numSampsPerChan, timeout, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads 32-bit unsigned integer counter samples from the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples to read. If you set this input to –1, 
        /// NI-DAQmx determines how many samples to read based on whether the task acquires samples 
        /// continuously or acquires a finite number of samples.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample(s).</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. 
        /// This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadCounterU32(Int32 numSampsPerChan, double timeout, UInt32[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterU32(handle, numSampsPerChan, timeout, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads floating-point counter samples from the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to read.</param>
        /// <param name="timeout">The amount of time in seconds to wait for the function to read the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read.This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadCounterF64Ex(Int32 numSampsPerChan, double timeout, FillMode fillMode, Double[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // Capacity is readArray.Length across all channels, laid out according to fillMode.
            DaqException.ThrowOnError(Native.DAQmxReadCounterF64Ex(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads 32-bit unsigned integer counter samples from the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples per channel to read. </param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample(s).</param>
        /// <param name="fillMode">Specifies the data layout for multiple channel data.</param>
        /// <param name="readArray">The array to read samples into.</param>
        /// <param name="sampsPerChanRead">The actual number of samples per channel successfully read. 
        /// This value is less than or equal to Number of Samples per Channel.</param>
        public void ReadCounterU32Ex(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt32[] readArray, out Int32 sampsPerChanRead)
        {
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // Capacity is readArray.Length across all channels, laid out according to fillMode.
            DaqException.ThrowOnError(Native.DAQmxReadCounterU32Ex(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)(readArray.Length), ref sampsPerChanRead, reserved_), logger);
        }

        /// <summary>Reads a single floating-point counter sample from the task or virtual channel you specify.</summary>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read the sample.</param>
        /// <param name="value">Contains the scalar value this function reads.</param>
        public void ReadCounterScalarF64(double timeout, out double value)
        {
            // Preset for the by-ref pass; the driver's reading replaces it.
            value = 0.0;
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterScalarF64(handle, timeout, ref value, reserved_), logger);
        }

        /// <summary>Reads a single 32-bit unsigned integer counter sample from the task or virtual channel you specify.</summary>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to read 
        /// the sample. </param>
        /// <param name="value">Contains the scalar value this function reads.</param>
        public void ReadCounterScalarU32(double timeout, out UInt32 value)
        {
            // Preset for the by-ref pass; the driver's reading replaces it.
            value = 0;
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterScalarU32(handle, timeout, ref value, reserved_), logger);
        }

        /// <summary>Reads frequency samples from the task or virtual channel you specify.</summary>
        public void ReadCtrFreq(Int32 numSampsPerChan, double timeout, FillMode interleaved, CtrFreq[] value, out Int32 sampsPerChanRead)
        {
            // The driver takes frequency and duty cycle as two parallel double arrays, so the
            // caller's array is split into them and merged back after the call. size is the
            // element count of value, and the same figure goes to the driver as the capacity of
            // each parallel array.
            int size = value.Length;
            System.Double[] valueFreq = new double[size];
            System.Double[] valueDutyCycle = new double[size];
            // The parallel arrays are seeded from value, so any entry the driver does not write
            // comes back with the caller's original contents rather than zero.
            for (int iCtrFreq = 0; iCtrFreq < size; iCtrFreq++)
            {
                valueFreq[iCtrFreq] = value[iCtrFreq].Freq;
                valueDutyCycle[iCtrFreq] = value[iCtrFreq].DutyCycle;
            }
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // The status is held instead of checked here so the copy-back below runs whatever the
            // outcome, and value reflects the arrays' final contents before any exception is
            // raised.
            int errorReturn = Native.DAQmxReadCtrFreq(handle, numSampsPerChan, timeout, interleaved, valueFreq, valueDutyCycle, (UInt32)size, ref sampsPerChanRead, reserved_);
            for (int iCtrFreq = 0; iCtrFreq < size; iCtrFreq++)
            {
                value[iCtrFreq].Freq = valueFreq[iCtrFreq];
                value[iCtrFreq].DutyCycle = valueDutyCycle[iCtrFreq];
            }
            // Checked only after value holds the merged results; moving this above the copy-back
            // would leave value unchanged whenever the call fails.
            DaqException.ThrowOnError(errorReturn, logger);
        }

        /// <summary>Reads time samples from the task or virtual channel you specify.</summary>
        public void ReadCtrTime(Int32 numSampsPerChan, double timeout, FillMode interleaved, CtrTime[] value, out Int32 sampsPerChanRead)
        {
            // Same split-and-merge as ReadCtrFreq, with high and low times as the parallel arrays.
            // The size passed to the driver is value.Length, the capacity of each array.
            int size = value.Length;
            System.Double[] valueHighTime = new double[size];
            System.Double[] valueLowTime = new double[size];
            for (int iCtrTime = 0; iCtrTime < size; iCtrTime++)
            {
                valueHighTime[iCtrTime] = value[iCtrTime].HighTime;
                valueLowTime[iCtrTime] = value[iCtrTime].LowTime;
            }
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // Status held so the high and low times are copied back into value before any
            // exception.
            int errorReturn = Native.DAQmxReadCtrTime(handle, numSampsPerChan, timeout, interleaved, valueHighTime, valueLowTime, (UInt32)size, ref sampsPerChanRead, reserved_);
            for (int iCtrTime = 0; iCtrTime < size; iCtrTime++)
            {
                value[iCtrTime].HighTime = valueHighTime[iCtrTime];
                value[iCtrTime].LowTime = valueLowTime[iCtrTime];
            }
            DaqException.ThrowOnError(errorReturn, logger);
        }

        /// <summary>Reads tick samples from the task or virtual channel you specify.</summary>
        public void ReadCtrTicks(Int32 numSampsPerChan, double timeout, FillMode interleaved, CtrTick[] value, out Int32 sampsPerChanRead)
        {
            // Same split-and-merge as ReadCtrFreq, with high and low ticks carried in double
            // arrays. value.Length is the capacity passed for each array.
            int size = value.Length;
            System.Double[] valueHighTick = new double[size];
            System.Double[] valueLowTick = new double[size];
            for (int iCtrTick = 0; iCtrTick < size; iCtrTick++)
            {
                valueHighTick[iCtrTick] = value[iCtrTick].HighTick;
                valueLowTick[iCtrTick] = value[iCtrTick].LowTick;
            }
            sampsPerChanRead = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // Status held so the tick arrays are copied back into value before any exception.
            int errorReturn = Native.DAQmxReadCtrTicks(handle, numSampsPerChan, timeout, interleaved, valueHighTick, valueLowTick, (UInt32)size, ref sampsPerChanRead, reserved_);
            for (int iCtrTick = 0; iCtrTick < size; iCtrTick++)
            {
                value[iCtrTick].HighTick = valueHighTick[iCtrTick];
                value[iCtrTick].LowTick = valueLowTick[iCtrTick];
            }
            DaqException.ThrowOnError(errorReturn, logger);
        }

        /// <summary>Reads a single frequency sample from the task or virtual channel you specify.</summary>
        public void ReadCtrFreqScalar(double timeout, CtrFreq value)
        {
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCtrFreqScalar(handle, timeout, ref value.Freq, ref value.DutyCycle, reserved_), logger);
        }

        /// <summary>Reads a single time sample from the task or virtual channel you specify.</summary>
        public void ReadCtrTimeScalar(double timeout, CtrTime value)
        {
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCtrTimeScalar(handle, timeout, ref value.HighTime, ref value.LowTime, reserved_), logger);
        }

        /// <summary>Reads a single tick sample from the task or virtual channel you specify.</summary>
        public void ReadCtrTicksScalar(double timeout, out UInt32 highTicks, out UInt32 lowTicks)
        {
            // Both tick counts go by ref, so both start at zero.
            highTicks = 0;
            lowTicks = 0;
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCtrTicksScalar(handle, timeout, ref highTicks, ref lowTicks, reserved_), logger);
        }
        /// <summary>Reads data from the task or virtual channel you specify.</summary>
        public void ReadRaw(Int32 numSampsPerChan, double timeout, Object[] readArray, out Int32 sampsRead, out Int32 numBytesPerSamp)
        {
            // Both counts go to the driver by ref and start at zero.
            sampsRead = 0;
            numBytesPerSamp = 0;
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadRaw(handle, numSampsPerChan, timeout, readArray, (UInt32)(readArray.Length), ref sampsRead, ref numBytesPerSamp, reserved_), logger);
        }

        /// <summary>Gets the specified task or virtual channel index in the task read channels property.</summary>
        /// <param name="index">Index of the channel in the task or virtual channel to read from.</param>
        /// <param name="buffer">Returns the name of the specified task or virtual channel.</param>
        public void GetNthTaskReadChannel(UInt32 index, out System.String buffer)
        {
            // The size of the channel name is not known in advance, so this runs in passes. The
            // first pass sends a size of zero, which only asks the driver how many bytes it needs.
            // A positive return from that pass is taken as the size, and the next pass uses it.
            // Example: if the zero-size pass returns 12, the next pass builds a 12-byte buffer and
            // passes 12 as its size.
            Int32 bufferSize = 0;
            // Declared outside the loop because the last pass's builder and return code are both
            // read after the loop ends.
            Utf8.Builder buffer_;
            int errorReturn;
            for (;;)
            {
                // A fresh builder is made on every pass so its byte array always matches the size
                // handed to the driver on that same pass. If bufferSize grew and the old builder
                // were reused, the driver would be told it may write more bytes than the array
                // holds.
                buffer_ = new Utf8.Builder(bufferSize);
                errorReturn = Native.DAQmxGetNthTaskReadChannel(handle, index, buffer_.Bytes, (UInt32)bufferSize);
                // These two codes do not end the loop. They send it back to a zero-size query, so
                // the size is asked for again and a new sized pass follows with the new figure.
                if (errorReturn == -200234 || errorReturn == 200026)
                {
                    bufferSize = 0;
                }
                else
                {
                    // The loop stops on zero or a negative return from any pass, and on any return
                    // at all from a pass that already had a size. A positive return counts as a
                    // size only while bufferSize is still zero; after a sized pass it goes to
                    // ThrowOnError unchanged.
                    if (0 >= errorReturn || bufferSize != 0)
                        break;
                    bufferSize = errorReturn;
                }
            }
            // The text is taken from the final builder before the status check, so buffer is
            // assigned on every path through here, including a failing last pass.
            buffer = buffer_.ToString();
            DaqException.ThrowOnError(errorReturn, logger);
        }

        /// <summary>Resets the specified read attributes to their default values.</summary>
        /// <param name="attribute"></param>
        public void ResetReadAttribute(Int32 attribute)
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadAttribute(handle, attribute), logger);
        }
         /// <summary>Configures NI-DAQmx to log data or open an existing log file for appending data to the end of the file.</summary>
        /// <param name="filePath">Path to the log file.</param>
        /// <param name="loggingMode">Specifies whether you intend to log data or open an existing log file for appending data.</param>
        /// <param name="groupName">Name to use for the TDM Streaming group name.</param>
        /// <param name="operation">The logging operation to perform.</param>
        public void ConfigureLogging(string filePath, LoggingMode loggingMode, string groupName, LoggingOperation operation)
        {
            // The path and group name are converted separately, and both must be ready before the
            // call, since the driver receives them together.
            Byte[] filePath_ = Utf8.ConvertString(filePath);
            Byte[] groupName_ = Utf8.ConvertString(groupName);
            DaqException.ThrowOnError(Native.DAQmxConfigureLogging(handle, filePath_, loggingMode, groupName_, operation), logger);
        }

        /// <summary>Creates a new log file to which NI-DAQmx logs streamed data.</summary>
        /// <param name="filePath">Path to the log file.</param>
        public void StartNewFile(string filePath)
        {
            Byte[] filePath_ = Utf8.ConvertString(filePath);
            // The new path is converted before the driver switches files.
            DaqException.ThrowOnError(Native.DAQmxStartNewFile(handle, filePath_), logger);
        }

        /// <summary>Writes floating-point samples to the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to write.</param>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write all the samples.</param>
        /// <param name="dataLayout">Specifies the layout of the data you pass for writeArray.</param>
        /// <param name="writeArray">The array of 64-bit floating-point samples to be written to the task you specify.</param>
        /// <param name="sampsPerChanWritten">The actual number of samples per channel successfully written to the task. This value is less than or equal to the value that you pass to numSampsPerChan.</param>
        public void WriteAnalogF64(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, Double[] writeArray, out Int32 sampsPerChanWritten)
        {
            // Assigned before the by-ref pass; the driver replaces it with the count it actually
            // wrote.
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // writeArray has no length argument. The driver reads numSampsPerChan samples for each
            // channel from it, so it must hold numSampsPerChan times the channel count. Example: 2
            // channels and 500 samples per channel need 1000 doubles. autoStart is the C API's
            // 32-bit boolean: zero leaves starting to the caller, and any other value asks the
            // driver to start the task.
            DaqException.ThrowOnError(Native.DAQmxWriteAnalogF64(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes a single floating-point sample to the task or virtual channel you specify.</summary>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write all the samples.</param>
        /// <param name="value">Specifies the value being written to the task you specify.</param>
        public void WriteAnalogScalarF64(Int32 autoStart, double timeout, double value)
        {
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteAnalogScalarF64(handle, autoStart, timeout, value, reserved_), logger);
        }

        /// <summary>Writes signed 16-bit integer samples to the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to write.</param>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write all the samples.</param>
        /// <param name="dataLayout">Specifies the layout of the data you pass for writeArray.</param>
        /// <param name="writeArray">The array of 16-bit integer samples to be written to the task you specify.</param>
        /// <param name="sampsPerChanWritten">The actual number of samples per channel successfully written to the task. This value is less than or equal to the value that you pass to numSampsPerChan.</param>
        public void WriteBinaryI16(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, Int16[] writeArray, out Int32 sampsPerChanWritten)
        {
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // No length is passed; writeArray must hold numSampsPerChan samples for every channel.
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryI16(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes unsigned 16-bit integer samples to the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to write.</param>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write all the samples.</param>
        /// <param name="dataLayout">Specifies the layout of the data you pass for writeArray.</param>
        /// <param name="writeArray">The array of unsigned 16-bit integer samples to be written to the task you specify.</param>
        /// <param name="sampsPerChanWritten">The actual number of samples per channel successfully written to the task. This value is less than or equal to the value that you pass to numSampsPerChan.</param>
        public void WriteBinaryU16(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, UInt16[] writeArray, out Int32 sampsPerChanWritten)
        {
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // No length is passed; writeArray must hold numSampsPerChan samples for every channel.
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryU16(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes signed 32-bit integer samples to the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to write.</param>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write all the samples.</param>
        /// <param name="dataLayout">Specifies the layout of the data you pass for writeArray.</param>
        /// <param name="writeArray">The array of 32-bit integer samples to be written to the task you specify.</param>
        /// <param name="sampsPerChanWritten">The actual number of samples per channel successfully written to the task. This value is less than or equal to the value that you pass to numSampsPerChan.</param>
        public void WriteBinaryI32(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, Int32[] writeArray, out Int32 sampsPerChanWritten)
        {
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // No length is passed; writeArray must hold numSampsPerChan samples for every channel.
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryI32(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes unsigned 32-bit integer samples to the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to write.</param>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write all the samples.</param>
        /// <param name="dataLayout">Specifies the layout of the data you pass for writeArray.</param>
        /// <param name="writeArray">The array of unsigned 32-bit integer samples to be written to the task you specify.</param>
        /// <param name="sampsPerChanWritten">The actual number of samples per channel successfully written to the task. This value is less than or equal to the value that you pass to numSampsPerChan.</param>
        public void WriteBinaryU32(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, UInt32[] writeArray, out Int32 sampsPerChanWritten)
        {
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // No length is passed; writeArray must hold numSampsPerChan samples for every channel.
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryU32(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes unsigned 8-bit integer samples to the task or virtual channel you specify.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to write.</param>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically 
        /// start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write 
        /// all the samples.</param>
        /// <param name="dataLayout">Specifies the layout of the data you pass for writeArray.</param>
        /// <param name="writeArray">The array of unsigned 8-bit integer samples to be written to the 
        /// task you specify.</param>
        /// <param name="sampsPerChanWritten">The actual number of samples per channel successfully 
        /// written to the task. This value is less than or equal to the value that you pass to 
        /// numSampsPerChan.</param>
        public void WriteDigitalU8(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, Byte[] writeArray, out Int32 sampsPerChanWritten)
        {
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // No length is passed; writeArray must hold numSampsPerChan samples for every channel.
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU8(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes unsigned 16-bit integer samples to the task or virtual channel you specify. 
        /// Use this function for ports only. For lines, use NI-DAQmxWriteDigitalLines.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to write.</param>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically 
        /// start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write 
        /// all the samples.</param>
        /// <param name="dataLayout">Specifies the layout of the data you pass for writeArray.</param>
        /// <param name="writeArray">The array of unsigned 16-bit integer samples to be written to 
        /// the task you specify.</param>
        /// <param name="sampsPerChanWritten">The actual number of samples per channel successfully 
        /// written to the task. This value is less than or equal to the value that you pass to 
        /// numSampsPerChan.</param>
        public void WriteDigitalU16(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, UInt16[] writeArray, out Int32 sampsPerChanWritten)
        {
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // No length is passed; writeArray must hold numSampsPerChan samples for every channel.
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU16(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes unsigned 32-bit integer samples to the task or virtual channel you specify. 
        /// Use this function for ports only. For lines, use NI-DAQmxWriteDigitalLines.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to write.</param>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically 
        /// start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write 
        /// all the samples.</param>
        /// <param name="dataLayout">Specifies the layout of the data you pass for writeArray.</param>
        /// <param name="writeArray">The array of unsigned 32-bit integer samples to be written to 
        /// the task you specify.</param>
        /// <param name="sampsPerChanWritten">The actual number of samples per channel successfully 
        /// written to the task. This value is less than or equal to the value that you pass to 
        /// numSampsPerChan.</param>
        public void WriteDigitalU32(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, UInt32[] writeArray, out Int32 sampsPerChanWritten)
        {
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // No length is passed; writeArray must hold numSampsPerChan samples for every channel.
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU32(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes a single unsigned 32-bit integer sample to the task or virtual channel you specify.</summary>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write the sample.</param>
        /// <param name="value">Specifies the value being written to the task you specify.</param>
        public void WriteDigitalScalarU32(Int32 autoStart, double timeout, UInt32 value)
        {
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalScalarU32(handle, autoStart, timeout, value, reserved_), logger);
        }

        /// <summary>Writes samples to the task or virtual channel you specify. This write function can write multi-line data to ports or individual line data.</summary>
        /// <param name="numSampsPerChan">The number of samples, per channel, to write.</param>
        /// <param name="autoStart">A Boolean value that specifies whether or not to automatically start the task if you do not start it.</param>
        /// <param name="timeout">The amount of time, in seconds, to wait for the function to write all the samples. </param>
        /// <param name="dataLayout">Specifies the layout of the data you pass for writeArray.</param>
        /// <param name="writeArray">The array of unsigned 8-bit integer samples to be written to the 
        /// task you specify.</param>
        /// <param name="sampsPerChanWritten">The actual number of samples per channel successfully 
        /// written to the task. This value is less than or equal to the value that you pass to 
        /// numSampsPerChan.</param>
        public void WriteDigitalLines(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, Byte[] writeArray, out Int32 sampsPerChanWritten)
        {
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // No length is passed; each sample takes one byte per line, so writeArray must cover
            // numSampsPerChan samples of every line in every channel.
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalLines(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes frequency samples to the task or virtual channel you specify.</summary>
        public void WriteCtrFreq(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, CtrFreq[] value, out Int32 numSampsPerChanWritten)
        {
            // Split into parallel frequency and duty-cycle arrays for the driver. No array length
            // crosses to the driver, so its read is bounded only by numSampsPerChan; value must
            // hold at least numSampsPerChan entries for each channel in the task.
            int size = value.Length;
            System.Double[] valueFreq = new double[size];
            System.Double[] valueDutyCycle = new double[size];
            for (int iCtrFreq = 0; iCtrFreq < size; iCtrFreq++)
            {
                valueFreq[iCtrFreq] = value[iCtrFreq].Freq;
                valueDutyCycle[iCtrFreq] = value[iCtrFreq].DutyCycle;
            }
            numSampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // Nothing is copied back here. The arrays are inputs only, so the status is checked
            // directly.
            DaqException.ThrowOnError(Native.DAQmxWriteCtrFreq(handle, numSampsPerChan, autoStart, timeout, dataLayout, valueFreq, valueDutyCycle, ref numSampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes a single frequency sample to the task or virtual channel you specify.</summary>
        public void WriteCtrFreqScalar(Int32 autoStart, double timeout, CtrFreq value)
        {
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrFreqScalar(handle, autoStart, timeout, value.Freq, value.DutyCycle, reserved_), logger);
        }

        /// <summary>Writes time samples to the task or virtual channel you specify.</summary>
        public void WriteCtrTime(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, CtrTime[] value, out Int32 numSampsPerChanWritten)
        {
            // Split into parallel high-time and low-time arrays. As in WriteCtrFreq, no length is
            // passed, so value must cover numSampsPerChan entries for each channel.
            int size = value.Length;
            System.Double[] valueHighTime = new double[size];
            System.Double[] valueLowTime = new double[size];
            for (int iCtrTime = 0; iCtrTime < size; iCtrTime++)
            {
                valueHighTime[iCtrTime] = value[iCtrTime].HighTime;
                valueLowTime[iCtrTime] = value[iCtrTime].LowTime;
            }
            numSampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrTime(handle, numSampsPerChan, autoStart, timeout, dataLayout, valueHighTime, valueLowTime, ref numSampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes a single time sample to the task or virtual channel you specify.</summary>
        public void WriteCtrTimeScalar(Int32 autoStart, double timeout, CtrTime value)
        {
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrTimeScalar(handle, autoStart, timeout, value.HighTime, value.LowTime, reserved_), logger);
        }

        /// <summary>Writes tick samples to the task or virtual channel you specify.</summary>
        public void WriteCtrTicks(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, CtrTick[] value, out Int32 numSampsPerChanWritten)
        {
            // Split into parallel high-tick and low-tick arrays, carried as doubles. No length is
            // passed, so value must cover numSampsPerChan entries for each channel.
            int size = value.Length;
            System.Double[] valueHighTick = new double[size];
            System.Double[] valueLowTick = new double[size];
            for (int iCtrTick = 0; iCtrTick < size; iCtrTick++)
            {
                valueHighTick[iCtrTick] = value[iCtrTick].HighTick;
                valueLowTick[iCtrTick] = value[iCtrTick].LowTick;
            }
            numSampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrTicks(handle, numSampsPerChan, autoStart, timeout, dataLayout, valueHighTick, valueLowTick, ref numSampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Writes a single tick sample to the task or virtual channel you specify.</summary>
        public void WriteCtrTicksScalar(Int32 autoStart, double timeout, UInt32 highTicks, UInt32 lowTicks)
        {
            IntPtr reserved_ = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteCtrTicksScalar(handle, autoStart, timeout, highTicks, lowTicks, reserved_), logger);
        }
        /// <summary>Write data to the task or virtual channel you specify.</summary>
        public void WriteRaw(Int32 numSamps, Int32 autoStart, double timeout, Object writeArray, out Int32 sampsPerChanWritten)
        {
            sampsPerChanWritten = 0;
            IntPtr reserved_ = IntPtr.Zero;
            // No length is passed; the driver relies on numSamps to bound what it takes from
            // writeArray.
            DaqException.ThrowOnError(Native.DAQmxWriteRaw(handle, numSamps, autoStart, timeout, writeArray, ref sampsPerChanWritten, reserved_), logger);
        }

        /// <summary>Resets the specified write attributes to their default  values.</summary>
        /// <param name="attribute"></param>
        public void ResetWriteAttribute(Int32 attribute)
        {
            DaqException.ThrowOnError(Native.DAQmxResetWriteAttribute(handle, attribute), logger);
        }

        /// <summary>Routes a signal indicated by signalID to the terminal specified by outputTerminal. These routed signals are referred to as exported signals.</summary>
        /// <param name="signalID">The signal you want to export.</param>
        /// <param name="outputTerminal">The terminal to which you want to export the signal.</param>
        public void ExportSignal(ExportSignal signalID, string outputTerminal)
        {
            Byte[] outputTerminal_ = Utf8.ConvertString(outputTerminal);
            // The terminal name is converted to UTF-8; signalID passes straight through.
            DaqException.ThrowOnError(Native.DAQmxExportSignal(handle, signalID, outputTerminal_), logger);
        }

        /// <summary>Resets the specified attributes for exported signals.</summary>
        /// <param name="attribute"></param>
        public void ResetExportedSignalAttribute(Int32 attribute)
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedSignalAttribute(handle, attribute), logger);
        }

        /// <summary>Overrides the automatic input buffer configuration that NI-DAQmx performs and uses
        /// the value you specify to configure the input buffer.</summary>
        /// <param name="numSampsPerChan">Number of samples to buffer on each channel in the task.
        /// Zero configures the buffer with no space to store samples. </param>
        public void CfgInputBuffer(UInt32 numSampsPerChan)
        {
            // The value is in samples per channel, not total samples across the task.
            DaqException.ThrowOnError(Native.DAQmxCfgInputBuffer(handle, numSampsPerChan), logger);
        }

        /// <summary>Overrides the automatic output buffer configuration that NI-DAQmx performs and
        /// uses the value you specify to configure the output buffer.</summary>
        /// <param name="numSampsPerChan">Number of samples to buffer on each channel in the task.
        /// Zero configures the buffer with no space to store samples. </param>
        public void CfgOutputBuffer(UInt32 numSampsPerChan)
        {
            // The value is in samples per channel, not total samples across the task.
            DaqException.ThrowOnError(Native.DAQmxCfgOutputBuffer(handle, numSampsPerChan), logger);
        }

        /// <summary>Queries the value of a task buffer attribute.</summary>
        /// <param name="attribute">Indicates the attribute about which you want to gather information</param>
        /// <param name="value">Returns the current value of the attribute.</param>
        public void GetBufferAttribute(int attribute, out Object value)
        {
            // Preset to null because it goes by ref. The driver replaces it with a value whose
            // type depends on the attribute queried.
            value = null;
            DaqException.ThrowOnError(Native.DAQmxGetBufferAttribute(handle, attribute, ref value), logger);
        }

        /// <summary>Resets the specified buffer attribute to its default value.</summary>
        /// <param name="attribute"></param>
        public void ResetBufferAttribute(Int32 attribute)
        {
            DaqException.ThrowOnError(Native.DAQmxResetBufferAttribute(handle, attribute), logger);
        }

        /// <summary>Creates a new switch scan list.</summary>
        /// <param name="scanList">Specifies the list of switch connections to close when scanning.</param>
        /// <param name="taskHandle">Associates the list with a new DAQmx switch scan task.</param>
        /// <param name="logger">The logging component.</param>
        public static void SwitchCreateScanList(String scanList, out UIntPtr taskHandle, ILogger logger)
        {
            // Static because the scan task does not exist yet, so there is no handle to use, and
            // the logger is passed in for the same reason. The new handle comes back through
            // taskHandle and is not stored in any DaqTask; the caller keeps it.
            Byte[] scanList_ = Utf8.ConvertString(scanList);
            // Assigned before the by-ref pass, so taskHandle reads as UIntPtr.Zero unless the
            // driver writes a handle.
            taskHandle = UIntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxSwitchCreateScanList(scanList_, ref taskHandle), logger);
        }

        /// <summary>Queries the value of a DAQmx switch scan property.</summary>
        /// <param name="attribute">Indicates the attribute about which you want to gather information</param>
        /// <param name="value">Returns the current value of the attribute.</param>
        public void GetSwitchScanAttribute(int attribute, out Object value)
        {
            // Preset to null because it goes by ref. The type of the returned value depends on the
            // attribute queried.
            value = null;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanAttribute(handle, attribute, ref value), logger);
        }

        /// <summary>Resets the specified DAQmx switch scan attributes to their default values.</summary>
        /// <param name="attribute"></param>
        public void ResetSwitchScanAttribute(Int32 attribute)
        {
            DaqException.ThrowOnError(Native.DAQmxResetSwitchScanAttribute(handle, attribute), logger);
        }

        /// <summary>Configures the task to disable support for advanced triggering.</summary>
        public void DisableAdvTrig()
        {
            DaqException.ThrowOnError(Native.DAQmxDisableAdvTrig(handle), logger);
        }

        /// <summary>Configures the task to enable support for advanced triggering.</summary>
        /// <param name="triggerSource">Name of a terminal where there is a digital signal that you use to trigger a task.</param>
        /// <param name="triggerEdge">Specifies on which edge of the digital signal the task starts.</param>
        public void CfgDigEdgeAdvTrig(string triggerSource, Edge1 triggerEdge)
        {
            Byte[] triggerSource_ = Utf8.ConvertString(triggerSource);
            // The source terminal name is converted to UTF-8 before the call.
            DaqException.ThrowOnError(Native.DAQmxCfgDigEdgeAdvTrig(handle, triggerSource_, triggerEdge), logger);
        }

        /// <summary>Sends a trigger that you specify with triggerID to the task.</summary>
        /// <param name="triggerID">Specifies the trigger ID that you want to send.</param>
        public void SendSoftwareTrigger(SoftwareTrigger triggerID)
        {
            DaqException.ThrowOnError(Native.DAQmxSendSoftwareTrigger(handle, triggerID), logger);
        }

        /// <summary>Creates a task and configures a watchdog timer task that contains channels that 
        /// correspond to device lines specified by the Device Name property.</summary>
        /// <param name="deviceName">Identifies the device to use as part of the watchdog timer task.</param>
        /// <param name="taskName">The name you assign to the watchdog timer task.</param>
        /// <param name="taskHandle">Associates the task with a DAQmx task.</param>
        /// <param name="timeout">The amount of time, in seconds, after which the watchdog timer expires.</param>
        /// <param name="logger">The logging component.</param>
        public static void CreateWatchdogTimerTaskEx(String deviceName, String taskName, out UIntPtr taskHandle, double timeout, ILogger logger)
        {
            // Static because the watchdog task is created here and has no handle yet. The new
            // handle is returned through taskHandle and not kept by this class, so the caller
            // holds it.
            Byte[] deviceName_ = Utf8.ConvertString(deviceName);
            Byte[] taskName_ = Utf8.ConvertString(taskName);
            // Assigned before the by-ref pass; UIntPtr.Zero remains unless the driver writes a
            // handle.
            taskHandle = UIntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxCreateWatchdogTimerTaskEx(deviceName_, taskName_, ref taskHandle, timeout), logger);
        }

        /// <summary>Commits the watchdog timer task to hardware or resets the watchdog timer after it expires.</summary>
        /// <param name="action">Specifies whether NI-DAQmx resets the watchdog timer task or commits it.</param>
        public void ControlWatchdogTask(WDTTaskAction action)
        {
            DaqException.ThrowOnError(Native.DAQmxControlWatchdogTask(handle, action), logger);
        }

        /// <summary>Configures the expiration states for a watchdog timer analog output task.</summary>
        /// <param name="channelNames">The watchdog analog output channels for which to configure the expiration states.</param>
        /// <param name="value">The expiration state values and output types for the watchdog task, one per channel in channelNames.</param>
        public void CfgWatchdogAOExpirStates(String channelNames, AOExpirState[] value)
        {
            Byte[] channelNames_ = Utf8.ConvertString(channelNames);
            // value is split into parallel expiration-state and output-type arrays. size, its
            // element count, goes to the driver as the number of entries, so value needs one entry
            // for each channel in channelNames. Example: channelNames naming three channels needs
            // three entries.
            int size = value.Length;
            System.Double[] valueExpirState = new double[size];
            System.Int32[] valueOutputType = new int[size];
            for (int iAOExpirState = 0; iAOExpirState < size; iAOExpirState++)
            {
                valueExpirState[iAOExpirState] = value[iAOExpirState].ExpirState;
                valueOutputType[iAOExpirState] = value[iAOExpirState].OutputType;
            }
            // The status is held so the copy-back runs first. Both the expiration states and the
            // output types are written back into value from the arrays after the call, whether or
            // not it succeeded.
            int errorReturn = Native.DAQmxCfgWatchdogAOExpirStates(handle, channelNames_, valueExpirState, valueOutputType, (UInt32)size);
            for (int iAOExpirState = 0; iAOExpirState < size; iAOExpirState++)
            {
                value[iAOExpirState].ExpirState = valueExpirState[iAOExpirState];
                value[iAOExpirState].OutputType = valueOutputType[iAOExpirState];
            }
            // Checked after value has been refreshed from the arrays, for the same reason as in
            // the counter reads.
            DaqException.ThrowOnError(errorReturn, logger);
        }

        /// <summary>Configures the expiration states for a watchdog timer counter output task.</summary>
        /// <param name="channelNames">The watchdog counter output channels for which to configure the expiration states.</param>
        /// <param name="expirStateArray">The expiration state values for the watchdog task, one per channel in channelNames.</param>
        public void CfgWatchdogCOExpirStates(String channelNames, Int32[] expirStateArray)
        {
            Byte[] channelNames_ = Utf8.ConvertString(channelNames);
            // The count passed is the array length, so the array decides how many expiration
            // states reach the driver for the channels in channelNames.
            DaqException.ThrowOnError(Native.DAQmxCfgWatchdogCOExpirStates(handle, channelNames_, expirStateArray, (UInt32)(expirStateArray.Length)), logger);
        }

        /// <summary>Configures the expiration states for a watchdog timer digital output task.</summary>
        /// <param name="channelNames">The watchdog digital output channels for which to configure the expiration states.</param>
        /// <param name="expirStateArray">The expiration state values for the watchdog task.</param>
        public void CfgWatchdogDOExpirStates(String channelNames, Int32[] expirStateArray)
        {
            Byte[] channelNames_ = Utf8.ConvertString(channelNames);
            // The count passed is the array length, so the array decides how many expiration
            // states reach the driver for the channels in channelNames.
            DaqException.ThrowOnError(Native.DAQmxCfgWatchdogDOExpirStates(handle, channelNames_, expirStateArray, (UInt32)(expirStateArray.Length)), logger);
        }

        /// <summary>Resets the specified watchdog attributes to their default values.</summary>
        /// <param name="lines">Specifies the names of the channels and lines to which the indicated attribute applies.</param>
        /// <param name="attribute"></param>
        public void ResetWatchdogAttribute(string lines, Int32 attribute)
        {
            Byte[] lines_ = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxResetWatchdogAttribute(handle, lines_, attribute), logger);
        }

        /// <summary>Performs bridge offset nulling calibration on the channels in the task.</summary>
        /// <param name="channel">Specifies the channel to calibrate.</param>
        public void PerformBridgeOffsetNullingCal(String channel)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxPerformBridgeOffsetNullingCal(handle, channel_), logger);
        }

        /// <summary>Performs bridge offset nulling calibration on the channels in the task.</summary>
        /// <param name="channel">Specifies the channel to calibrate.</param>
        /// <param name="skipUnsupportedChannels">Specifies whether to skip channels that do not support
        /// the calibration.</param>
        public void PerformBridgeOffsetNullingCalEx(String channel, Int32 skipUnsupportedChannels)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            // skipUnsupportedChannels is the C API's 32-bit boolean: nonzero skips channels that
            // do not support the calibration.
            DaqException.ThrowOnError(Native.DAQmxPerformBridgeOffsetNullingCalEx(handle, channel_, skipUnsupportedChannels), logger);
        }

        /// <summary>Performs thermocouple lead offset nulling calibration on the channels in the task.</summary>
        /// <param name="channel">Specifies the channel to calibrate.</param>
        /// <param name="skipUnsupportedChannels">Specifies whether to skip channels that do not support
        /// the calibration.</param>
        public void PerformThrmcplLeadOffsetNullingCal(String channel, Int32 skipUnsupportedChannels)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            // skipUnsupportedChannels is the C API's 32-bit boolean: nonzero skips channels that
            // do not support the calibration.
            DaqException.ThrowOnError(Native.DAQmxPerformThrmcplLeadOffsetNullingCal(handle, channel_, skipUnsupportedChannels), logger);
        }

        /// <summary>Performs shunt calibration for a strain gage channel.</summary>
        /// <param name="channel">Specifies the channel to calibrate.</param>
        /// <param name="shuntResistorValue">Specifies the resistance in the shunt resistor. (Ohms)</param>
        /// <param name="shuntResistorLocation">Specifies the location of the shunt resistor.</param>
        /// <param name="skipUnsupportedChannels">Specifies whether to skip channels that do not support
        /// the calibration.</param>
        public void PerformStrainShuntCal(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, Int32 skipUnsupportedChannels)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            // shuntResistorValue is in ohms; skipUnsupportedChannels is a 32-bit boolean where
            // nonzero skips channels that do not support the calibration.
            DaqException.ThrowOnError(Native.DAQmxPerformStrainShuntCal(handle, channel_, shuntResistorValue, shuntResistorLocation, skipUnsupportedChannels), logger);
        }

        /// <summary>Performs shunt calibration for a strain gage channel.</summary>
        /// <param name="channel">Specifies the channel to calibrate.</param>
        /// <param name="shuntResistorValue">Specifies the resistance in the shunt resistor. (Ohms)</param>
        /// <param name="shuntResistorLocation">Specifies the location of the shunt resistor.</param>
        /// <param name="shuntResistorSelect">Specifies which shunt resistor to use.</param>
        /// <param name="shuntResistorSource">Specifies where to source resistance for shunt calibration.</param>
        /// <param name="skipUnsupportedChannels">Specifies whether to skip channels that do not support
        /// the calibration.</param>
        public void PerformStrainShuntCalEx(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, Int32 skipUnsupportedChannels)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxPerformStrainShuntCalEx(handle, channel_, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, skipUnsupportedChannels), logger);
        }

        /// <summary>Performs shunt calibration for a bridge channel.</summary>
        /// <param name="channel">Specifies the channel to calibrate.</param>
        /// <param name="shuntResistorValue">Specifies the resistance in the shunt resistor. (Ohms)</param>
        /// <param name="shuntResistorLocation">Specifies the location of the shunt resistor.</param>
        /// <param name="bridgeResistance">Specifies the value for the resistance of the whole bridge in ohms.</param>
        /// <param name="skipUnsupportedChannels">Specifies whether to skip channels that do not support the calibration.</param>
        public void PerformBridgeShuntCal(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, Int32 skipUnsupportedChannels)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            // Both resistances are in ohms; skipUnsupportedChannels is a 32-bit boolean where
            // nonzero skips channels that do not support the calibration.
            DaqException.ThrowOnError(Native.DAQmxPerformBridgeShuntCal(handle, channel_, shuntResistorValue, shuntResistorLocation, bridgeResistance, skipUnsupportedChannels), logger);
        }

        /// <summary>Performs shunt calibration for a bridge channel.</summary>
        /// <param name="channel">Specifies the channel to calibrate.</param>
        /// <param name="shuntResistorValue">Specifies the resistance in the shunt resistor. (Ohms)</param>
        /// <param name="shuntResistorLocation">Specifies the location of the shunt resistor.</param>
        /// <param name="shuntResistorSelect">Specifies which shunt resistor to use.</param>
        /// <param name="shuntResistorSource">Specifies where to source resistance for shunt calibration.</param>
        /// <param name="bridgeResistance">Specifies the value for the resistance of the whole bridge in ohms.</param>
        /// <param name="skipUnsupportedChannels">Specifies whether to skip channels that do not support the calibration.</param>
        public void PerformBridgeShuntCalEx(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, double bridgeResistance, Int32 skipUnsupportedChannels)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxPerformBridgeShuntCalEx(handle, channel_, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, bridgeResistance, skipUnsupportedChannels), logger);
        }

        /// <summary>Waits until the next sample clock using the real-time system that you specify.</summary>
        /// <param name="timeout">Specifies the amount of time to wait for the next sample clock.</param>
        /// <param name="isLate">Returns a nonzero number if the clock tick was late and 0 otherwise.</param>
        public void WaitForNextSampleClock(double timeout, out Int32 isLate)
        {
            // Preset for the by-ref pass; the driver sets it to nonzero only for a late tick.
            isLate = 0;
            DaqException.ThrowOnError(Native.DAQmxWaitForNextSampleClock(handle, timeout, ref isLate), logger);
        }

        /// <summary>Resets the specified attributes for the real-time system.</summary>
        /// <param name="attribute"></param>
        public void ResetRealTimeAttribute(Int32 attribute)
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeAttribute(handle, attribute), logger);
        }

        /// <summary>Saves the configuration of the DAQmx task.</summary>
        /// <param name="saveAs">Name to save the task as.</param>
        /// <param name="author">The name of the author of the task to store with the saved configuration.</param>
        /// <param name="options">Controls how NI-DAQmx saves the task.</param>
        public void SaveTask(string saveAs, string author, UInt32 options)
        {
            // options is a bit mask of the driver's save flags, combined with OR; zero requests
            // none of them.
            Byte[] saveAs_ = Utf8.ConvertString(saveAs);
            Byte[] author_ = Utf8.ConvertString(author);
            DaqException.ThrowOnError(Native.DAQmxSaveTask(handle, saveAs_, author_, options), logger);
        }

        /// <summary>Saves a channel of the task as a global virtual channel.</summary>
        /// <param name="channelName">Use this parameter to specify the name of the channel to save.</param>
        /// <param name="saveAs">Use the saveAs parameter to specify the new name of the virtual channel.</param>
        /// <param name="author">The name of the author of the virtual channel to store with the saved configuration.</param>
        /// <param name="options">Controls how NI-DAQmx saves the virtual channel.</param>
        public void SaveGlobalChan(string channelName, string saveAs, string author, UInt32 options)
        {
            Byte[] channelName_ = Utf8.ConvertString(channelName);
            Byte[] saveAs_ = Utf8.ConvertString(saveAs);
            Byte[] author_ = Utf8.ConvertString(author);
            // options is a bit mask of the driver's save flags, combined with OR; the three names
            // are converted to UTF-8 separately.
            DaqException.ThrowOnError(Native.DAQmxSaveGlobalChan(handle, channelName_, saveAs_, author_, options), logger);
        }

        /// <summary> Specifies in samples per channel the size of the input buffer.</summary>
        /// <param name="data"> The buffer size, in samples per channel.</param>
        public void GetBufInputBufSize(out UInt32 data)
        {
            // Preset for the by-ref pass; the driver writes the current size in samples per
            // channel.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetBufInputBufSize(handle, ref data), logger);
        }

        /// <summary> Specifies in samples per channel the size of the input buffer.</summary>
        /// <param name="data"> The buffer size, in samples per channel.</param>
        public void SetBufInputBufSize(UInt32 data)
        {
            // Sets the size in samples per channel; ResetBufInputBufSize returns it to the
            // default.
            DaqException.ThrowOnError(Native.DAQmxSetBufInputBufSize(handle, data), logger);
        }

        /// <summary>
        /// Returns the input buffer size to the driver's default, undoing SetBufInputBufSize or
        /// CfgInputBuffer.
        /// </summary>
        public void ResetBufInputBufSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetBufInputBufSize(handle), logger);
        }

        /// <summary> Specifies in samples per channel the number of samples the onboard memory of the device can buffer for the input task.</summary>
        /// <param name="data"> The buffer size, in samples per channel.<br /><b>Units</b>: Samples Per Channel</param>
        public void GetBufInputOnbrdBufSize(out UInt32 data)
        {
            // Preset for the by-ref pass; the driver writes the onboard size in samples per
            // channel.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetBufInputOnbrdBufSize(handle, ref data), logger);
        }

        /// <summary> Specifies in samples per channel the size of the output buffer.</summary>
        /// <param name="data"> The buffer size, in samples per channel.<br /><b>Units</b>: Samples Per Channel</param>
        public void GetBufOutputBufSize(out UInt32 data)
        {
            // Preset for the by-ref pass; the driver writes the current size in samples per
            // channel.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetBufOutputBufSize(handle, ref data), logger);
        }

        /// <summary> Specifies in samples per channel the size of the output buffer.</summary>
        /// <param name="data"> The buffer size, in samples per channel.<br /><b>Units</b>: Samples Per Channel</param>
        public void SetBufOutputBufSize(UInt32 data)
        {
            // Sets the size in samples per channel; ResetBufOutputBufSize returns it to the
            // default.
            DaqException.ThrowOnError(Native.DAQmxSetBufOutputBufSize(handle, data), logger);
        }

        /// <summary>
        /// Returns the output buffer size to the driver's default, undoing SetBufOutputBufSize or
        /// CfgOutputBuffer.
        /// </summary>
        public void ResetBufOutputBufSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetBufOutputBufSize(handle), logger);
        }

        /// <summary> Specifies in samples per channel the number of samples the onboard memory of the device can buffer for the output task.</summary>
        /// <param name="data"> The buffer size, in samples per channel.<br /><b>Units</b>: Samples Per Channel</param>
        public void GetBufOutputOnbrdBufSize(out UInt32 data)
        {
            // Preset for the by-ref pass; the driver writes the onboard size in samples per
            // channel.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetBufOutputOnbrdBufSize(handle, ref data), logger);
        }

        /// <summary> Specifies in samples per channel the number of samples the onboard memory of the device can buffer for the output task.</summary>
        /// <param name="data"> The buffer size, in samples per channel.<br /><b>Units</b>: Samples Per Channel</param>
        public void SetBufOutputOnbrdBufSize(UInt32 data)
        {
            // Sets the onboard size in samples per channel; ResetBufOutputOnbrdBufSize returns it
            // to the default.
            DaqException.ThrowOnError(Native.DAQmxSetBufOutputOnbrdBufSize(handle, data), logger);
        }

        /// <summary>
        /// Returns the onboard output buffer size to the driver's default, undoing
        /// SetBufOutputOnbrdBufSize.
        /// </summary>
        public void ResetBufOutputOnbrdBufSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetBufOutputOnbrdBufSize(handle), logger);
        }

        /// <summary> Specifies the maximum value you expect to measure; higher values result in coarser resolutions.</summary>
        /// <param name="channel"> The name of a channel or a range of multiple channels the property applies to.</param>
        /// <param name="data"> Maximum value you expect to measure.</param>
        public void GetAIMax(string channel, out double data)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            // Preset for the by-ref pass; the driver writes the configured maximum.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIMax(handle, channel_, ref data), logger);
        }

        /// <summary> Specifies the maximum value you expect to measure; higher values result in coarser resolutions.</summary>
        /// <param name="channel"> The name of a channel or a range of multiple channels the property applies to.</param>
        /// <param name="data"> Maximum value you expect to measure.</param>
        public void SetAIMax(string channel, double data)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            // channel may name a range of channels, and the same maximum then applies to each of
            // them.
            DaqException.ThrowOnError(Native.DAQmxSetAIMax(handle, channel_, data), logger);
        }

        /// <summary>
        /// Returns the maximum for the named channels to the driver's default, undoing SetAIMax.
        /// </summary>
        public void ResetAIMax(string channel)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIMax(handle, channel_), logger);
        }

        /// <summary> Specifies the minimum value you expect to measure.</summary>
        /// <param name="channel"> The name of a channel or a range of multiple channels the property applies to.</param>
        /// <param name="data"> Minimum value you expect to measure.</param>
        public void GetAIMin(string channel, out double data)
        {
            Byte[] channel_ = Utf8.ConvertString(channel);
            // Preset for the by-ref pass; the driver writes the configured minimum.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIMin(handle, channel_, ref data), logger);
        }

    }
}
