/*
 * Declares the read and write members that each public reader or writer class calls on its
 * implementation, grouped by analog, counter and digital signals and by one channel or several.
 * All fourteen interfaces derive from ISupportSynchronizationContext and declare a settable
 * SynchronizeCallbacks flag. The blocking reads and writes come with Begin and End counterparts in
 * the IAsyncResult pattern: a caller starts an operation with a Begin call, keeps the IAsyncResult
 * it returns, and passes that same object to the matching End call to get the data or to finish
 * the write. The interfaces hold no state and no code; the implementations carry both.
 */
namespace NationalInstruments.Restricted
{
    using NationalInstruments.DAQmx;
    using NationalInstruments.DAQmx.Internal;
    using System;

    // The service contracts behind the public readers and writers (DaqStream.GetService hands out their
    // Internal/*Impl classes): the members the public classes call, as the implementations declare them.

    internal interface IAnalogMultiChannelReader : ISupportSynchronizationContext
    {
        /// <summary>
        /// Scaled analog reads over several channels. A single-sample read returns a
        /// one-dimensional array and the multi-sample reads return two-dimensional arrays. The
        /// waveform reads return an array of AnalogWaveform&lt;double&gt; and are sized either by a
        /// TimeSpan duration or by a sample count per channel.
        /// </summary>
        double[] ReadSingleSample();
        /// <summary>
        /// The buffer overload passes data by ref, so the implementation can put a different array
        /// into the caller's variable, under the given ReallocationPolicy. The count of samples per
        /// channel that were read also comes back through a ref parameter, so the caller does not
        /// have to work it out from the array's size.
        /// </summary>
        double[,] ReadMultiSample(int samplesPerChannel, ref double[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead);
        /// <summary>
        /// The bare overload takes only the count, so the implementation has to supply the array it
        /// returns.
        /// </summary>
        double[,] ReadMultiSample(int samplesPerChannel);
        /// <summary>
        /// Unlike ReadMultiSample, the waveform overloads take the caller's array by value. A
        /// different array can therefore reach the caller only through the return value, never
        /// through the data argument.
        /// </summary>
        AnalogWaveform<double>[] ReadWaveformGeneric(TimeSpan duration, AnalogWaveform<double>[] data, ReallocationPolicy policy);
        AnalogWaveform<double>[] ReadWaveformGeneric(TimeSpan duration);
        AnalogWaveform<double>[] ReadWaveformGeneric(int samplesPerChannel, AnalogWaveform<double>[] data, ReallocationPolicy policy);
        /// <summary>
        /// This overload takes a waveform array but no policy argument; the contract leaves the
        /// policy in that case to the implementation.
        /// </summary>
        AnalogWaveform<double>[] ReadWaveformGeneric(int samplesPerChannel, AnalogWaveform<double>[] data);
        AnalogWaveform<double>[] ReadWaveformGeneric(int samplesPerChannel);
        /// <summary>
        /// The callback and state arguments go to the Begin call. The matching End call takes only
        /// the IAsyncResult that Begin returned and gives back the same type as the blocking read.
        /// </summary>
        IAsyncResult BeginReadSingleSample(AsyncCallback callback, object state);
        double[] EndReadSingleSample(IAsyncResult asyncResult);
        /// <summary>
        /// Here the buffer is passed by value and there is no count parameter. A caller who needs
        /// the number of samples per channel that were read gets it from the End overload with the
        /// ref count.
        /// </summary>
        IAsyncResult BeginReadMultiSample(int samplesPerChannel, AsyncCallback callback, object state, double[,] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSample(int samplesPerChannel, AsyncCallback callback, object state);
        /// <summary>
        /// There are two End forms for the same Begin: one also reports the count through a ref
        /// parameter, and the other returns only the array.
        /// </summary>
        double[,] EndReadMultiSample(IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead);
        double[,] EndReadMultiSample(IAsyncResult asyncResult);
        IAsyncResult BeginReadWaveformGeneric(TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double>[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadWaveformGeneric(TimeSpan duration, AsyncCallback callback, object state);
        IAsyncResult BeginReadWaveformGeneric(int samplesPerChannel, AsyncCallback callback, object state, AnalogWaveform<double>[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadWaveformGeneric(int samplesPerChannel, AsyncCallback callback, object state, AnalogWaveform<double>[] data);
        IAsyncResult BeginReadWaveformGeneric(int samplesPerChannel, AsyncCallback callback, object state);
        AnalogWaveform<double>[] EndReadWaveformGeneric(IAsyncResult asyncResult);
        /// <summary>
        /// The power reads follow the shapes of the double reads but return AIPowerMeasurement
        /// values. They have single-sample and multi-sample forms, with and without a buffer, and
        /// no waveform form.
        /// </summary>
        AIPowerMeasurement[] ReadSingleSamplePower();
        AIPowerMeasurement[,] ReadMultiSamplePower(int samplesPerChannel, ref AIPowerMeasurement[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead);
        AIPowerMeasurement[,] ReadMultiSamplePower(int samplesPerChannel);
        IAsyncResult BeginReadSingleSamplePower(AsyncCallback callback, object state);
        AIPowerMeasurement[] EndReadSingleSamplePower(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePower(int samplesPerChannel, AsyncCallback callback, object state, AIPowerMeasurement[,] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePower(int samplesPerChannel, AsyncCallback callback, object state);
        AIPowerMeasurement[,] EndReadMultiSamplePower(IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead);
        AIPowerMeasurement[,] EndReadMultiSamplePower(IAsyncResult asyncResult);
        /// <summary>
        /// Every interface in this file declares this flag with get and set. The contract fixes
        /// only that a caller can read and change it; its effect lies with the implementing class.
        /// </summary>
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Scaled analog writes over several channels: one sample as a one-dimensional array, several
    /// samples as a two-dimensional array, or an array of waveforms. autoStart leads every write
    /// and every Begin write, so each call carries that choice itself.
    /// </summary>
    internal interface IAnalogMultiChannelWriter : ISupportSynchronizationContext
    {
        void WriteSingleSample(bool autoStart, double[] data);
        void WriteMultiSample(bool autoStart, double[,] data);
        /// <summary>
        /// The contract puts no constraint on TData. The caller picks the waveform's sample type at
        /// compile time, and which types actually work is up to the implementation.
        /// </summary>
        void WriteWaveformGeneric<TData>(bool autoStart, AnalogWaveform<TData>[] data);
        IAsyncResult BeginWriteSingleSample(bool autoStart, double[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSample(bool autoStart, double[,] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteWaveformGeneric<TData>(bool autoStart, AnalogWaveform<TData>[] data, AsyncCallback callback, object state);
        /// <summary>
        /// A single EndWrite finishes every kind of Begin write in this interface. It takes only
        /// the IAsyncResult and returns nothing, since a write hands back no data.
        /// </summary>
        void EndWrite(IAsyncResult asyncResult);
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// The single-channel counterpart of the analog writer. A single sample is a scalar double,
    /// several samples are a one-dimensional array, and a waveform write takes one
    /// AnalogWaveform&lt;TData&gt; rather than an array of them.
    /// </summary>
    internal interface IAnalogSingleChannelWriter : ISupportSynchronizationContext
    {
        IAsyncResult BeginWriteMultiSample(bool autoStart, double[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSample(bool autoStart, double data, AsyncCallback callback, object state);
        /// <summary>
        /// TData is unconstrained here too. The Begin form takes the same waveform argument as
        /// WriteWaveformGeneric, with the callback and state added.
        /// </summary>
        IAsyncResult BeginWriteWaveformGeneric<TData>(bool autoStart, AnalogWaveform<TData> data, AsyncCallback callback, object state);
        void EndWrite(IAsyncResult asyncResult);
        void WriteMultiSample(bool autoStart, double[] data);
        void WriteSingleSample(bool autoStart, double data);
        void WriteWaveformGeneric<TData>(bool autoStart, AnalogWaveform<TData> data);
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Unscaled analog reads in four integer widths, each with a blocking form and a Begin/End
    /// pair. They are sized only by a count per channel and have no buffer-and-policy overloads, so
    /// every call returns an array from the implementation.
    /// </summary>
    internal interface IAnalogUnscaledReader : ISupportSynchronizationContext
    {
        short[,] ReadInt16(int samplesPerChannel);
        UInt16[,] ReadUInt16(int samplesPerChannel);
        Int32[,] ReadInt32(int samplesPerChannel);
        UInt32[,] ReadUInt32(int samplesPerChannel);
        IAsyncResult BeginReadInt16(int samplesPerChannel, System.AsyncCallback callback, Object state);
        System.Int16[,] EndReadInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadUInt16(int samplesPerChannel, System.AsyncCallback callback, Object state);
        UInt16[,] EndReadUInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadInt32(int samplesPerChannel, System.AsyncCallback callback, Object state);
        Int32[,] EndReadInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadUInt32(int samplesPerChannel, System.AsyncCallback callback, Object state);
        UInt32[,] EndReadUInt32(IAsyncResult asyncResult);
        /// <summary>
        /// Only the Int16 width has a power variant, and it returns AIUnscaledPowerMeasurement
        /// values. No UInt16, Int32 or UInt32 power reads are declared.
        /// </summary>
        AIUnscaledPowerMeasurement[,] ReadInt16Power(int samplesPerChannel);
        IAsyncResult BeginReadInt16Power(int samplesPerChannel, AsyncCallback callback, Object state);
        AIUnscaledPowerMeasurement[,] EndReadInt16Power(IAsyncResult asyncResult);
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// The four overloads share the name Write and differ only in the element type of data, so the
    /// compiler picks one by the array's static type. For example, a short[,] goes to the Int16
    /// overload and an int[,] to the Int32 overload.
    /// </summary>
    internal interface IAnalogUnscaledWriter : ISupportSynchronizationContext
    {
        void Write(bool autoStart, UInt32[,] data);
        void Write(bool autoStart, Int32[,] data);
        void Write(bool autoStart, UInt16[,] data);
        void Write(bool autoStart, Int16[,] data);
        /// <summary>
        /// The Begin overloads are chosen by the array type in the same way. All of them end
        /// through the single EndWrite below.
        /// </summary>
        IAsyncResult BeginWrite(bool autoStart, UInt32[,] data, AsyncCallback callback, Object state);
        IAsyncResult BeginWrite(bool autoStart, Int32[,] data, AsyncCallback callback, Object state);
        IAsyncResult BeginWrite(bool autoStart, UInt16[,] data, AsyncCallback callback, Object state);
        IAsyncResult BeginWrite(bool autoStart, Int16[,] data, AsyncCallback callback, Object state);
        void EndWrite(IAsyncResult asyncResult);
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Counter reads over several channels, as double, int or uint values. Single samples come back
    /// as one-dimensional arrays and multi-sample reads as two-dimensional arrays sized by
    /// samplesPerChannel. Unlike ICounterReader, no pulse measurement types are declared here.
    /// </summary>
    internal interface ICounterMultiChannelReader : ISupportSynchronizationContext
    {
        double[] ReadSingleSampleDouble();
        int[] ReadSingleSampleInt32();
        uint[] ReadSingleSampleUInt32();
        /// <summary>
        /// These buffer overloads have the same shape as the analog ones. Both data and the
        /// per-channel count are ref parameters, so the implementation can replace the caller's
        /// array and report how many samples per channel were read.
        /// </summary>
        double[,] ReadMultiSampleDouble(int samplesPerChannel, ref double[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead);
        double[,] ReadMultiSampleDouble(int samplesPerChannel);
        int[,] ReadMultiSampleInt32(int samplesPerChannel, ref int[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead);
        int[,] ReadMultiSampleInt32(int samplesPerChannel);
        uint[,] ReadMultiSampleUInt32(int samplesPerChannel, ref uint[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead);
        uint[,] ReadMultiSampleUInt32(int samplesPerChannel);
        System.IAsyncResult BeginReadSingleSampleDouble(System.AsyncCallback callback, object state);
        double[] EndReadSingleSampleDouble(System.IAsyncResult asyncResult);
        System.IAsyncResult BeginReadSingleSampleInt32(System.AsyncCallback callback, object state);
        int[] EndReadSingleSampleInt32(System.IAsyncResult asyncResult);
        System.IAsyncResult BeginReadSingleSampleUInt32(System.AsyncCallback callback, object state);
        uint[] EndReadSingleSampleUInt32(System.IAsyncResult asyncResult);
        /// <summary>
        /// The async buffer form passes data by value. The count read comes back only through the
        /// End overload that has the ref parameter.
        /// </summary>
        System.IAsyncResult BeginReadMultiSampleDouble(int samplesPerChannel, System.AsyncCallback callback, object state, double[,] data, ReallocationPolicy policy);
        System.IAsyncResult BeginReadMultiSampleDouble(int samplesPerChannel, System.AsyncCallback callback, object state);
        double[,] EndReadMultiSampleDouble(System.IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead);
        double[,] EndReadMultiSampleDouble(System.IAsyncResult asyncResult);
        System.IAsyncResult BeginReadMultiSampleInt32(int samplesPerChannel, System.AsyncCallback callback, object state, int[,] data, ReallocationPolicy policy);
        System.IAsyncResult BeginReadMultiSampleInt32(int samplesPerChannel, System.AsyncCallback callback, object state);
        int[,] EndReadMultiSampleInt32(System.IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead);
        int[,] EndReadMultiSampleInt32(System.IAsyncResult asyncResult);
        System.IAsyncResult BeginReadMultiSampleUInt32(int samplesPerChannel, System.AsyncCallback callback, object state, uint[,] data, ReallocationPolicy policy);
        System.IAsyncResult BeginReadMultiSampleUInt32(int samplesPerChannel, System.AsyncCallback callback, object state);
        uint[,] EndReadMultiSampleUInt32(System.IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead);
        uint[,] EndReadMultiSampleUInt32(System.IAsyncResult asyncResult);
        /// <summary>
        /// An implementing class meets this declaration with its public ToString, which is the one
        /// inherited from object if the class does not override it. Declaring it therefore adds no
        /// work for an implementer.
        /// </summary>
        string ToString();
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Counter writes over several channels declare only single-sample writes, given as an array of
    /// CODataTicks, CODataTime or CODataFrequency values. The overload is picked by the element
    /// type.
    /// </summary>
    internal interface ICounterMultiChannelWriter : ISupportSynchronizationContext
    {
        void WriteSingleSample(bool autoStart, CODataTicks[] data);
        void WriteSingleSample(bool autoStart, CODataTime[] data);
        void WriteSingleSample(bool autoStart, CODataFrequency[] data);
        System.IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTicks[] data, AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTime[] data, AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteSingleSample(bool autoStart, CODataFrequency[] data, AsyncCallback callback, object state);
        /// <summary>
        /// One EndWrite closes all three Begin overloads.
        /// </summary>
        void EndWrite(System.IAsyncResult asyncResult);
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Counter reads with one-dimensional arrays sized by numberOfSamples. Single samples come back
    /// as scalars, and pulse measurements come back as CIDataFrequency, CIDataTime or CIDataTicks
    /// values.
    /// </summary>
    internal interface ICounterReader : ISupportSynchronizationContext
    {
        string ToString();
        /// <summary>
        /// The buffer overload passes both data and the sample count by ref. With one dimension,
        /// the count is named for samples rather than samples per channel.
        /// </summary>
        double[] ReadMultiSampleDouble(int numberOfSamples, ref double[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        double[] ReadMultiSampleDouble(int numberOfSamples);
        int[] ReadMultiSampleInt32(int numberOfSamples, ref int[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        int[] ReadMultiSampleInt32(int numberOfSamples);
        uint[] ReadMultiSampleUInt32(int numberOfSamples, ref uint[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        uint[] ReadMultiSampleUInt32(int numberOfSamples);
        /// <summary>
        /// The pulse reads keep the same buffer-and-count shape as the numeric reads, with the
        /// element type of their measurement.
        /// </summary>
        CIDataFrequency[] ReadMultiSamplePulseFrequency(int numberOfSamples, ref CIDataFrequency[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        CIDataFrequency[] ReadMultiSamplePulseFrequency(int numberOfSamples);
        CIDataTime[] ReadMultiSamplePulseTime(int numberOfSamples, ref CIDataTime[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        CIDataTime[] ReadMultiSamplePulseTime(int numberOfSamples);
        CIDataTicks[] ReadMultiSamplePulseTicks(int numberOfSamples, ref CIDataTicks[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        CIDataTicks[] ReadMultiSamplePulseTicks(int numberOfSamples);
        /// <summary>
        /// Single-sample reads return a scalar, so there is no array or buffer overload to manage.
        /// </summary>
        uint ReadSingleSampleUInt32();
        double ReadSingleSampleDouble();
        CIDataFrequency ReadSingleSamplePulseFrequency();
        int ReadSingleSampleInt32();
        CIDataTime ReadSingleSamplePulseTime();
        CIDataTicks ReadSingleSamplePulseTicks();
        /// <summary>
        /// The Begin/End single-sample pairs return from End the same scalar type as the blocking
        /// read.
        /// </summary>
        IAsyncResult BeginReadSingleSampleDouble(AsyncCallback callback, object state);
        double EndReadSingleSampleDouble(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSampleInt32(AsyncCallback callback, object state);
        int EndReadSingleSampleInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSampleUInt32(AsyncCallback callback, object state);
        uint EndReadSingleSampleUInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePulseFrequency(AsyncCallback callback, object state);
        CIDataFrequency EndReadSingleSamplePulseFrequency(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePulseTime(AsyncCallback callback, object state);
        CIDataTime EndReadSingleSamplePulseTime(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePulseTicks(AsyncCallback callback, object state);
        CIDataTicks EndReadSingleSamplePulseTicks(IAsyncResult asyncResult);
        /// <summary>
        /// As in the other readers, the async buffer is passed by value. The actual count comes
        /// back through the End overload that takes ref actualNumberOfSamplesRead.
        /// </summary>
        IAsyncResult BeginReadMultiSampleDouble(int numberOfSamples, AsyncCallback callback, object state, double[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSampleDouble(int numberOfSamples, AsyncCallback callback, object state);
        double[] EndReadMultiSampleDouble(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        double[] EndReadMultiSampleDouble(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSampleInt32(int numberOfSamples, AsyncCallback callback, object state, int[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSampleInt32(int numberOfSamples, AsyncCallback callback, object state);
        int[] EndReadMultiSampleInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        int[] EndReadMultiSampleInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSampleUInt32(int numberOfSamples, AsyncCallback callback, object state, uint[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSampleUInt32(int numberOfSamples, AsyncCallback callback, object state);
        uint[] EndReadMultiSampleUInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        uint[] EndReadMultiSampleUInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePulseFrequency(int numberOfSamples, AsyncCallback callback, object state, CIDataFrequency[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePulseFrequency(int numberOfSamples, AsyncCallback callback, object state);
        CIDataFrequency[] EndReadMultiSamplePulseFrequency(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        CIDataFrequency[] EndReadMultiSamplePulseFrequency(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePulseTime(int numberOfSamples, AsyncCallback callback, object state, CIDataTime[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePulseTime(int numberOfSamples, AsyncCallback callback, object state);
        CIDataTime[] EndReadMultiSamplePulseTime(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        CIDataTime[] EndReadMultiSamplePulseTime(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePulseTicks(int numberOfSamples, AsyncCallback callback, object state, CIDataTicks[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePulseTicks(int numberOfSamples, AsyncCallback callback, object state);
        CIDataTicks[] EndReadMultiSamplePulseTicks(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        CIDataTicks[] EndReadMultiSamplePulseTicks(IAsyncResult asyncResult);
        /// <summary>
        /// This interface's flag, with get and set like every other one in the file.
        /// </summary>
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Declares the same member signatures as ICounterReader in another order. A class with these
    /// public methods therefore satisfies both interfaces through the same members.
    /// </summary>
    internal interface ICounterSingleChannelReader : ISupportSynchronizationContext
    {
        double ReadSingleSampleDouble();
        int ReadSingleSampleInt32();
        CIDataFrequency ReadSingleSamplePulseFrequency();
        CIDataTime ReadSingleSamplePulseTime();
        CIDataTicks ReadSingleSamplePulseTicks();
        uint ReadSingleSampleUInt32();
        /// <summary>
        /// This is the buffer form of the double read. data and actualNumberOfSamplesRead are both
        /// ref, so the implementation can replace the array in the caller's variable and report the
        /// count read.
        /// </summary>
        double[] ReadMultiSampleDouble(int numberOfSamples, ref double[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        double[] ReadMultiSampleDouble(int numberOfSamples);
        int[] ReadMultiSampleInt32(int numberOfSamples, ref int[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        int[] ReadMultiSampleInt32(int numberOfSamples);
        CIDataFrequency[] ReadMultiSamplePulseFrequency(int numberOfSamples, ref CIDataFrequency[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        CIDataFrequency[] ReadMultiSamplePulseFrequency(int numberOfSamples);
        CIDataTime[] ReadMultiSamplePulseTime(int numberOfSamples, ref CIDataTime[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        CIDataTime[] ReadMultiSamplePulseTime(int numberOfSamples);
        CIDataTicks[] ReadMultiSamplePulseTicks(int numberOfSamples, ref CIDataTicks[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        CIDataTicks[] ReadMultiSamplePulseTicks(int numberOfSamples);
        uint[] ReadMultiSampleUInt32(int numberOfSamples, ref uint[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        uint[] ReadMultiSampleUInt32(int numberOfSamples);
        /// <summary>
        /// Each Begin/End single-sample pair returns from End the same scalar as the matching
        /// blocking read above.
        /// </summary>
        IAsyncResult BeginReadSingleSampleDouble(AsyncCallback callback, object state);
        double EndReadSingleSampleDouble(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSampleInt32(AsyncCallback callback, object state);
        int EndReadSingleSampleInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSampleUInt32(AsyncCallback callback, object state);
        uint EndReadSingleSampleUInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePulseFrequency(AsyncCallback callback, object state);
        CIDataFrequency EndReadSingleSamplePulseFrequency(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePulseTime(AsyncCallback callback, object state);
        CIDataTime EndReadSingleSamplePulseTime(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePulseTicks(AsyncCallback callback, object state);
        CIDataTicks EndReadSingleSamplePulseTicks(IAsyncResult asyncResult);
        /// <summary>
        /// The async buffer overload takes data by value. The actual count is available only from
        /// the End form with the ref parameter.
        /// </summary>
        IAsyncResult BeginReadMultiSampleDouble(int numberOfSamples, AsyncCallback callback, object state, double[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSampleDouble(int numberOfSamples, AsyncCallback callback, object state);
        double[] EndReadMultiSampleDouble(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        double[] EndReadMultiSampleDouble(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSampleInt32(int numberOfSamples, AsyncCallback callback, object state, int[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSampleInt32(int numberOfSamples, AsyncCallback callback, object state);
        int[] EndReadMultiSampleInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        int[] EndReadMultiSampleInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSampleUInt32(int numberOfSamples, AsyncCallback callback, object state, uint[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSampleUInt32(int numberOfSamples, AsyncCallback callback, object state);
        uint[] EndReadMultiSampleUInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        uint[] EndReadMultiSampleUInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePulseFrequency(int numberOfSamples, AsyncCallback callback, object state, CIDataFrequency[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePulseFrequency(int numberOfSamples, AsyncCallback callback, object state);
        CIDataFrequency[] EndReadMultiSamplePulseFrequency(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        CIDataFrequency[] EndReadMultiSamplePulseFrequency(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePulseTime(int numberOfSamples, AsyncCallback callback, object state, CIDataTime[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePulseTime(int numberOfSamples, AsyncCallback callback, object state);
        CIDataTime[] EndReadMultiSamplePulseTime(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        CIDataTime[] EndReadMultiSamplePulseTime(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePulseTicks(int numberOfSamples, AsyncCallback callback, object state, CIDataTicks[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePulseTicks(int numberOfSamples, AsyncCallback callback, object state);
        CIDataTicks[] EndReadMultiSamplePulseTicks(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        CIDataTicks[] EndReadMultiSamplePulseTicks(IAsyncResult asyncResult);
        /// <summary>
        /// As in the other counter readers, a public ToString, inherited or overridden, is enough
        /// to satisfy this declaration.
        /// </summary>
        string ToString();
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Single-channel counter writes: a single sample as one CODataTicks, CODataTime or
    /// CODataFrequency value, and several samples as an array of one of those types. That gives six
    /// blocking writes and six Begin writes, chosen by argument type, all finished by one EndWrite.
    /// </summary>
    internal interface ICounterSingleChannelWriter : ISupportSynchronizationContext
    {
        void WriteSingleSample(bool autoStart, CODataTicks data);
        void WriteSingleSample(bool autoStart, CODataTime data);
        void WriteSingleSample(bool autoStart, CODataFrequency data);
        void WriteMultiSample(bool autoStart, CODataTicks[] data);
        void WriteMultiSample(bool autoStart, CODataTime[] data);
        void WriteMultiSample(bool autoStart, CODataFrequency[] data);
        IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTicks data, System.AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTime data, System.AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSample(bool autoStart, CODataFrequency data, System.AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSample(bool autoStart, CODataTicks[] data, System.AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSample(bool autoStart, CODataTime[] data, System.AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSample(bool autoStart, CODataFrequency[] data, System.AsyncCallback callback, object state);
        /// <summary>
        /// EndWrite takes only the IAsyncResult from any of the six Begin writes.
        /// </summary>
        void EndWrite(IAsyncResult asyncResult);
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Digital reads over several channels. Single-line reads return one Boolean per element,
    /// multi-line reads return a two-dimensional Boolean array, and port reads come in five integer
    /// widths. Single-sample port reads return one-dimensional arrays, and multi-sample port reads
    /// return two-dimensional arrays sized by samplesPerChannel.
    /// </summary>
    internal interface IDigitalMultiChannelReader : ISupportSynchronizationContext
    {
        Boolean[] ReadSingleSampleSingleLine();
        /// <summary>
        /// This overload takes the Boolean array by value, with no policy and no count. A different
        /// array can reach the caller only through the return value.
        /// </summary>
        Boolean[,] ReadSingleSampleMultiLine(Boolean[,] data);
        Boolean[,] ReadSingleSampleMultiLine();
        Byte[] ReadSingleSamplePortByte();
        Int16[] ReadSingleSamplePortInt16();
        UInt16[] ReadSingleSamplePortUInt16();
        Int32[] ReadSingleSamplePortInt32();
        UInt32[] ReadSingleSamplePortUInt32();
        Byte[,] ReadMultiSamplePortByte(Int32 samplesPerChannel, ref Byte[,] data, ReallocationPolicy policy, ref Int32 actualNumberOfSamplesPerChannelRead);
        Byte[,] ReadMultiSamplePortByte(Int32 samplesPerChannel);
        /// <summary>
        /// The Int16 port read is the one multi-sample port read without a buffer-and-policy
        /// overload. Its Begin and End also have a single form each.
        /// </summary>
        Int16[,] ReadMultiSamplePortInt16(Int32 samplesPerChannel);
        UInt16[,] ReadMultiSamplePortUInt16(Int32 samplesPerChannel, ref UInt16[,] data, ReallocationPolicy policy, ref Int32 actualNumberOfSamplesPerChannelRead);
        UInt16[,] ReadMultiSamplePortUInt16(Int32 samplesPerChannel);
        Int32[,] ReadMultiSamplePortInt32(Int32 samplesPerChannel, ref Int32[,] data, ReallocationPolicy policy, ref Int32 actualNumberOfSamplesPerChannelRead);
        Int32[,] ReadMultiSamplePortInt32(Int32 samplesPerChannel);
        UInt32[,] ReadMultiSamplePortUInt32(Int32 samplesPerChannel, ref UInt32[,] data, ReallocationPolicy policy, ref Int32 actualNumberOfSamplesPerChannelRead);
        UInt32[,] ReadMultiSamplePortUInt32(Int32 samplesPerChannel);
        /// <summary>
        /// Waveform reads are sized by a duration or by a count per channel and take no caller
        /// buffer. Each call returns a DigitalWaveform array from the implementation.
        /// </summary>
        DigitalWaveform[] ReadWaveform(TimeSpan duration);
        DigitalWaveform[] ReadWaveform(Int32 samplesPerChannel);
        IAsyncResult BeginReadSingleSampleSingleLine(AsyncCallback callback, object state);
        Boolean[] EndReadSingleSampleSingleLine(IAsyncResult asyncResult);
        /// <summary>
        /// The multi-line Begin form can carry a caller array, by value as in the blocking
        /// overload.
        /// </summary>
        IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state, Boolean[,] data);
        IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state);
        Boolean[,] EndReadSingleSampleMultiLine(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortByte(AsyncCallback callback, object state);
        Byte[] EndReadSingleSamplePortByte(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortInt16(AsyncCallback callback, object state);
        Int16[] EndReadSingleSamplePortInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortUInt16(AsyncCallback callback, object state);
        UInt16[] EndReadSingleSamplePortUInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortInt32(AsyncCallback callback, object state);
        Int32[] EndReadSingleSamplePortInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortUInt32(AsyncCallback callback, object state);
        UInt32[] EndReadSingleSamplePortUInt32(IAsyncResult asyncResult);
        /// <summary>
        /// The async port buffer overloads pass data by value. The count per channel comes back
        /// through the End form with the ref parameter.
        /// </summary>
        IAsyncResult BeginReadMultiSamplePortByte(Int32 samplesPerChannel, AsyncCallback callback, object state, Byte[,] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePortByte(Int32 samplesPerChannel, AsyncCallback callback, object state);
        Byte[,] EndReadMultiSamplePortByte(IAsyncResult asyncResult, ref Int32 actualNumberOfSamplesPerChannelRead);
        Byte[,] EndReadMultiSamplePortByte(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePortInt16(Int32 samplesPerChannel, AsyncCallback callback, object state);
        Int16[,] EndReadMultiSamplePortInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePortUInt16(Int32 samplesPerChannel, AsyncCallback callback, object state, UInt16[,] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePortUInt16(Int32 samplesPerChannel, AsyncCallback callback, object state);
        UInt16[,] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult, ref Int32 actualNumberOfSamplesPerChannelRead);
        UInt16[,] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePortInt32(Int32 samplesPerChannel, AsyncCallback callback, object state, Int32[,] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePortInt32(Int32 samplesPerChannel, AsyncCallback callback, object state);
        Int32[,] EndReadMultiSamplePortInt32(IAsyncResult asyncResult, ref Int32 actualNumberOfSamplesPerChannelRead);
        Int32[,] EndReadMultiSamplePortInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePortUInt32(Int32 samplesPerChannel, AsyncCallback callback, object state, UInt32[,] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePortUInt32(Int32 samplesPerChannel, AsyncCallback callback, object state);
        UInt32[,] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult, ref Int32 actualNumberOfSamplesPerChannelRead);
        UInt32[,] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult);
        /// <summary>
        /// The waveform Begin calls mirror the two blocking forms, and both end through the single
        /// EndReadWaveform below.
        /// </summary>
        IAsyncResult BeginReadWaveform(TimeSpan duration, AsyncCallback callback, Object state);
        IAsyncResult BeginReadWaveform(Int32 samplesPerChannel, AsyncCallback callback, Object state);
        DigitalWaveform[] EndReadWaveform(IAsyncResult asyncResult);
        Boolean SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Digital writes over several channels. Line writes take Boolean arrays: one-dimensional for a
    /// single line per channel and two-dimensional for several lines. Port writes take five integer
    /// widths, chosen by the array's element type; for example, a byte[] goes to the byte overload
    /// and a uint[,] to the first multi-sample overload.
    /// </summary>
    internal interface IDigitalMultiChannelWriter : ISupportSynchronizationContext
    {
        void WriteSingleSampleSingleLine(bool autoStart, bool[] data);
        void WriteSingleSampleMultiLine(bool autoStart, bool[,] data);
        void WriteSingleSamplePort(bool autoStart, uint[] data);
        void WriteSingleSamplePort(bool autoStart, int[] data);
        void WriteSingleSamplePort(bool autoStart, ushort[] data);
        void WriteSingleSamplePort(bool autoStart, short[] data);
        void WriteSingleSamplePort(bool autoStart, byte[] data);
        void WriteMultiSamplePort(bool autoStart, uint[,] data);
        void WriteMultiSamplePort(bool autoStart, int[,] data);
        void WriteMultiSamplePort(bool autoStart, ushort[,] data);
        void WriteMultiSamplePort(bool autoStart, short[,] data);
        void WriteMultiSamplePort(bool autoStart, byte[,] data);
        /// <summary>
        /// The waveform write takes a DigitalWaveform array rather than a generic type parameter as
        /// the analog writers do.
        /// </summary>
        void WriteWaveform(bool autoStart, DigitalWaveform[] data);
        System.IAsyncResult BeginWriteSingleSampleSingleLine(bool autoStart, bool[] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteSingleSampleMultiLine(bool autoStart, bool[,] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteSingleSamplePort(bool autoStart, uint[] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteSingleSamplePort(bool autoStart, int[] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteSingleSamplePort(bool autoStart, ushort[] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteSingleSamplePort(bool autoStart, short[] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteSingleSamplePort(bool autoStart, byte[] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteMultiSamplePort(bool autoStart, uint[,] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteMultiSamplePort(bool autoStart, int[,] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteMultiSamplePort(bool autoStart, ushort[,] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteMultiSamplePort(bool autoStart, short[,] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteMultiSamplePort(bool autoStart, byte[,] data, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWriteWaveform(bool autoStart, DigitalWaveform[] data, System.AsyncCallback callback, object state);
        /// <summary>
        /// One EndWrite finishes every Begin write of this interface, whichever data type it was
        /// called with.
        /// </summary>
        void EndWrite(System.IAsyncResult asyncResult);
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Digital reads on one channel: a single line is one bool, several lines are a bool array, and
    /// a port sample is a scalar in one of five widths. Multi-sample port reads return
    /// one-dimensional arrays sized by numberOfSamples, and a waveform read returns one
    /// DigitalWaveform.
    /// </summary>
    internal interface IDigitalSingleChannelReader : ISupportSynchronizationContext
    {
        bool ReadSingleSampleSingleLine();
        /// <summary>
        /// The caller's bool array is passed by value, so a different array can come back only as
        /// the return value.
        /// </summary>
        bool[] ReadSingleSampleMultiLine(bool[] data);
        bool[] ReadSingleSampleMultiLine();
        byte ReadSingleSamplePortByte();
        short ReadSingleSamplePortInt16();
        ushort ReadSingleSamplePortUInt16();
        int ReadSingleSamplePortInt32();
        uint ReadSingleSamplePortUInt32();
        byte[] ReadMultiSamplePortByte(int numberOfSamples, ref byte[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        byte[] ReadMultiSamplePortByte(int numberOfSamples);
        /// <summary>
        /// As in the multi-channel reader, the Int16 port read has no buffer-and-policy overload,
        /// and its Begin and End have one form each.
        /// </summary>
        short[] ReadMultiSamplePortInt16(int numberOfSamples);
        ushort[] ReadMultiSamplePortUInt16(int numberOfSamples, ref ushort[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        ushort[] ReadMultiSamplePortUInt16(int numberOfSamples);
        int[] ReadMultiSamplePortInt32(int numberOfSamples, ref int[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        int[] ReadMultiSamplePortInt32(int numberOfSamples);
        uint[] ReadMultiSamplePortUInt32(int numberOfSamples, ref uint[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        uint[] ReadMultiSamplePortUInt32(int numberOfSamples);
        /// <summary>
        /// The waveform reads take a duration or a sample count and return a single waveform, since
        /// there is one channel.
        /// </summary>
        DigitalWaveform ReadWaveform(TimeSpan duration);
        DigitalWaveform ReadWaveform(int numberOfSamples);
        IAsyncResult BeginReadSingleSampleSingleLine(AsyncCallback callback, object state);
        bool EndReadSingleSampleSingleLine(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state, bool[] data);
        IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state);
        bool[] EndReadSingleSampleMultiLine(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortByte(AsyncCallback callback, object state);
        byte EndReadSingleSamplePortByte(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortInt16(AsyncCallback callback, object state);
        short EndReadSingleSamplePortInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortUInt16(AsyncCallback callback, object state);
        ushort EndReadSingleSamplePortUInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortInt32(AsyncCallback callback, object state);
        int EndReadSingleSamplePortInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadSingleSamplePortUInt32(AsyncCallback callback, object state);
        uint EndReadSingleSamplePortUInt32(IAsyncResult asyncResult);
        /// <summary>
        /// The async buffer is passed by value. The count read comes back through the End overload
        /// with ref actualNumberOfSamplesRead.
        /// </summary>
        IAsyncResult BeginReadMultiSamplePortByte(int numberOfSamples, AsyncCallback callback, object state, byte[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePortByte(int numberOfSamples, AsyncCallback callback, object state);
        byte[] EndReadMultiSamplePortByte(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        byte[] EndReadMultiSamplePortByte(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePortInt16(int numberOfSamples, AsyncCallback callback, object state);
        short[] EndReadMultiSamplePortInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePortUInt16(int numberOfSamples, AsyncCallback callback, object state, ushort[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePortUInt16(int numberOfSamples, AsyncCallback callback, object state);
        ushort[] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        ushort[] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePortInt32(int numberOfSamples, AsyncCallback callback, object state, int[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePortInt32(int numberOfSamples, AsyncCallback callback, object state);
        int[] EndReadMultiSamplePortInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        int[] EndReadMultiSamplePortInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadMultiSamplePortUInt32(int numberOfSamples, AsyncCallback callback, object state, uint[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePortUInt32(int numberOfSamples, AsyncCallback callback, object state);
        uint[] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        uint[] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult);
        IAsyncResult BeginReadWaveform(TimeSpan duration, AsyncCallback callback, object state);
        IAsyncResult BeginReadWaveform(int numberOfSamples, AsyncCallback callback, object state);
        DigitalWaveform EndReadWaveform(IAsyncResult asyncResult);
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>
    /// Digital writes on one channel with scalar or one-dimensional arguments. System.Boolean and
    /// System.Int32 are the same types as bool and int, so the port overloads are five distinct
    /// widths. For example, the literal 5 is an int and picks the Int32 overload, while a byte
    /// variable picks the byte overload.
    /// </summary>
    internal interface IDigitalSingleChannelWriter : ISupportSynchronizationContext
    {
        void WriteSingleSampleSingleLine(System.Boolean autoStart, System.Boolean data);
        void WriteSingleSampleMultiLine(System.Boolean autoStart, System.Boolean[] data);
        void WriteSingleSamplePort(System.Boolean autoStart, uint data);
        void WriteSingleSamplePort(System.Boolean autoStart, System.Int32 data);
        void WriteSingleSamplePort(System.Boolean autoStart, ushort data);
        void WriteSingleSamplePort(System.Boolean autoStart, short data);
        void WriteSingleSamplePort(System.Boolean autoStart, byte data);
        /// <summary>
        /// Multi-sample port writes are chosen by the element type of the array in the same way as
        /// the single-sample ones.
        /// </summary>
        void WriteMultiSamplePort(System.Boolean autoStart, uint[] data);
        void WriteMultiSamplePort(System.Boolean autoStart, System.Int32[] data);
        void WriteMultiSamplePort(System.Boolean autoStart, ushort[] data);
        void WriteMultiSamplePort(System.Boolean autoStart, short[] data);
        void WriteMultiSamplePort(System.Boolean autoStart, byte[] data);
        /// <summary>
        /// The waveform write takes one DigitalWaveform, since there is one channel.
        /// </summary>
        void WriteWaveform(System.Boolean autoStart, DigitalWaveform data);
        IAsyncResult BeginWriteSingleSampleSingleLine(System.Boolean autoStart, System.Boolean data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSampleMultiLine(System.Boolean autoStart, System.Boolean[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSamplePort(System.Boolean autoStart, uint data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSamplePort(System.Boolean autoStart, System.Int32 data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSamplePort(System.Boolean autoStart, ushort data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSamplePort(System.Boolean autoStart, short data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSamplePort(System.Boolean autoStart, byte data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSamplePort(System.Boolean autoStart, uint[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSamplePort(System.Boolean autoStart, System.Int32[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSamplePort(System.Boolean autoStart, ushort[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSamplePort(System.Boolean autoStart, short[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteMultiSamplePort(System.Boolean autoStart, byte[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteWaveform(System.Boolean autoStart, DigitalWaveform data, AsyncCallback callback, object state);
        /// <summary>
        /// One EndWrite finishes all thirteen Begin writes declared above it.
        /// </summary>
        void EndWrite(IAsyncResult asyncResult);
        bool SynchronizeCallbacks { get; set; }
    }
}
