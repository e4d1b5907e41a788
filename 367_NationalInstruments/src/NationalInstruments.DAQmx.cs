internal partial class CoTicksArrayWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Builds the operation and starts it at once. The base constructor runs first with the task,
    /// callback and caller state. Then autoStart, data and writer are filled, and only after that
    /// is Execute queued, so the pool thread never reads these fields before they hold the caller's
    /// values.
    /// </summary>
    internal CoTicksArrayWrite(bool flag, NationalInstruments.DAQmx.Task task, CounterTicksArrayWriter writer, bool autoStart, NationalInstruments.DAQmx.CODataTicks[] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        // The single-argument QueueUserWorkItem passes null as Execute's state parameter, so
        // Execute works only from fields. The constructor returns without waiting for the write to
        // happen.
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    /// <summary>
    /// Runs on a thread-pool thread. Every exception thrown here is caught and handed to Fail,
    /// because an exception left unhandled on a pool thread would end the process instead of
    /// reaching the caller.
    /// </summary>
    internal void Execute(object state)
    {
        try
        {
            // The stored autoStart flag and the whole array go to the writer unchanged. The array
            // overload is chosen at compile time from the static type of data.
            this.writer.WriteSingleSample(this.autoStart, this.data);
            // Complete sits inside the try, so an exception thrown by Complete itself is also
            // routed to Fail rather than escaping the pool thread.
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Blocks the calling thread until the queued work has ended, then runs Rethrow before any
    /// value is returned. Calling Finish before Execute has finished is expected and simply waits.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        // Reached only when Rethrow returns normally; the value is the result field as it stands
        // after the wait.
        return this.result;
    }
}

internal partial class CoFrequencyWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Same construction order as the other write operations: base state first, then the three
    /// fields, then the queue call. Moving the queue call above the assignments would let the
    /// worker race the constructor and see default field values.
    /// </summary>
    internal CoFrequencyWrite(bool flag, NationalInstruments.DAQmx.Task task, CounterWriter writer, bool autoStart, NationalInstruments.DAQmx.CODataFrequency data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    /// <summary>
    /// Performs one frequency write off the caller's thread and passes the stored autoStart through
    /// without interpreting it.
    /// </summary>
    internal void Execute(object state)
    {
        try
        {
            this.writer.WriteSingleSample(this.autoStart, this.data);
            // Reached only if the write returned normally; on an exception control goes to Fail
            // instead.
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Overrides the base Finish, so code holding this object as WriteAsyncResultBase reaches the
    /// same wait, rethrow and return sequence without knowing the data type.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class CoTimeWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Identical in shape to CoFrequencyWrite, except that it carries time data to the
    /// CounterWriter.
    /// </summary>
    internal CoTimeWrite(bool flag, NationalInstruments.DAQmx.Task task, CounterWriter writer, bool autoStart, NationalInstruments.DAQmx.CODataTime data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    /// <summary>
    /// The time write is a single call; anything it throws comes back to the caller through Fail
    /// and Finish rather than on this thread.
    /// </summary>
    internal void Execute(object state)
    {
        try
        {
            this.writer.WriteSingleSample(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// The wait must come before Rethrow, since the outcome of Execute is only settled once the
    /// pool thread has finished.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class CoTicksWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Holds a single ticks value, unlike CoTicksArrayWrite, which holds an array and uses a
    /// CounterTicksArrayWriter.
    /// </summary>
    internal CoTicksWrite(bool flag, NationalInstruments.DAQmx.Task task, CounterWriter writer, bool autoStart, NationalInstruments.DAQmx.CODataTicks data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Resolves to the CounterWriter overload for a single ticks value, chosen at compile
            // time from the type of data.
            this.writer.WriteSingleSample(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Typed end of the ticks write; it only returns after the worker has run and Rethrow has been
    /// passed.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class SingleDoubleRead : TaskAsyncResult
{
    /// <summary>
    /// Read operations take no data and no autoStart flag. Only the reader is stored before the
    /// work is queued, and the value arrives later through result.
    /// </summary>
    internal SingleDoubleRead(bool flag, NationalInstruments.DAQmx.Task task, AnalogReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The sample is stored in result before Complete is called. By the time completion is
            // reported, the field already holds the value; swapping the two lines would open a
            // window where a released waiter reads the old value.
            this.result = this.reader.ReadSingleSampleDouble();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            // On failure result is not assigned, so it keeps its previous value; the Rethrow step
            // in GetResult is what stands between the caller and that value.
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Waits for the worker, runs Rethrow, then returns the double. Being a plain method rather
    /// than an override, it gives each read class its own return type.
    /// </summary>
    internal double GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class SingleInt32Read : TaskAsyncResult
{
    /// <summary>
    /// Also built on AnalogReader; only the element type of the single sample differs from
    /// SingleDoubleRead.
    /// </summary>
    internal SingleInt32Read(bool flag, NationalInstruments.DAQmx.Task task, AnalogReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The Int32 sample is assigned before Complete for the same ordering reason as in the
            // double read.
            this.result = this.reader.ReadSingleSampleInt32();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Same wait, rethrow and return order as the other reads, returning an int.
    /// </summary>
    internal int GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class SingleUInt32Read : TaskAsyncResult
{
    /// <summary>
    /// Single unsigned sample from the same AnalogReader; the work is queued as soon as the reader
    /// is stored.
    /// </summary>
    internal SingleUInt32Read(bool flag, NationalInstruments.DAQmx.Task task, AnalogReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Any exception from the reader lands in the catch and reaches the caller only through
            // GetResult.
            this.result = this.reader.ReadSingleSampleUInt32();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the uint only after the worker has finished and Rethrow has run.
    /// </summary>
    internal uint GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class MultiDoubleRead : TaskAsyncResult
{
    /// <summary>
    /// sampleCount is stored without any check, so zero or a negative count reaches the reader
    /// unchanged. Any rejection happens on the pool thread and comes back through Fail.
    /// </summary>
    internal MultiDoubleRead(bool flag, NationalInstruments.DAQmx.Task task, AnalogReader reader, int sampleCount, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.sampleCount = sampleCount;
        this.reader = reader;
        // sampleCount must be assigned before this line, or the worker could read it while it
        // still holds its default.
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Example: constructed with sampleCount 1000, the worker asks the reader for 1000
            // samples and stores the returned array as it comes back.
            this.result = this.reader.ReadMultiSampleDouble(this.sampleCount);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the array the reader produced, with no copy or length check made here.
    /// </summary>
    internal double[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class MultiInt32Read : TaskAsyncResult
{
    /// <summary>
    /// Multi-sample Int32 read; the count is fixed at construction and cannot change once the work
    /// is queued.
    /// </summary>
    internal MultiInt32Read(bool flag, NationalInstruments.DAQmx.Task task, AnalogReader reader, int sampleCount, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.sampleCount = sampleCount;
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Example: with sampleCount 250 the reader is asked for 250 Int32 samples, and its
            // returned array becomes result before Complete runs.
            this.result = this.reader.ReadMultiSampleInt32(this.sampleCount);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// The caller's thread blocks here until the read is done, even if the count is large.
    /// </summary>
    internal int[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class MultiUInt32Read : TaskAsyncResult
{
    /// <summary>
    /// Unsigned multi-sample read; construction order is the same as the other counted reads.
    /// </summary>
    internal MultiUInt32Read(bool flag, NationalInstruments.DAQmx.Task task, AnalogReader reader, int sampleCount, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.sampleCount = sampleCount;
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The count passes through unchanged, so limits on it are enforced only inside the
            // reader.
            this.result = this.reader.ReadMultiSampleUInt32(this.sampleCount);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Wait, rethrow, then return the uint array.
    /// </summary>
    internal uint[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class LineBoolArrayRead : TaskAsyncResult
{
    /// <summary>
    /// First of the DigitalReader-based reads; like the analog single reads, it takes no count.
    /// </summary>
    internal LineBoolArrayRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The reader returns a bool array for one sample, and it is stored as given.
            this.result = this.reader.ReadSingleSampleSingleLine();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns that bool array after the usual wait and rethrow.
    /// </summary>
    internal bool[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class MultiLineBool2DRead : TaskAsyncResult
{
    /// <summary>
    /// Single-sample read that yields a two-dimensional bool array rather than the one-dimensional
    /// array of LineBoolArrayRead.
    /// </summary>
    internal MultiLineBool2DRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The 2D array is assigned before Complete so it is in place once completion is
            // reported.
            this.result = this.reader.ReadSingleSampleMultiLine();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the bool matrix; its shape is whatever the reader chose.
    /// </summary>
    internal bool[,] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortByteArrayRead : TaskAsyncResult
{
    /// <summary>
    /// Port read in bytes; the reader is the only state this class adds before queueing.
    /// </summary>
    internal PortByteArrayRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // One sample from the port as a byte array; exceptions go to Fail.
            this.result = this.reader.ReadSingleSamplePortByte();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the byte array after wait and rethrow.
    /// </summary>
    internal byte[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortInt16ArrayRead : TaskAsyncResult
{
    /// <summary>
    /// Same as PortByteArrayRead but with 16-bit signed elements.
    /// </summary>
    internal PortInt16ArrayRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Result is stored first and then completion is reported, keeping the ordering every
            // read class here relies on.
            this.result = this.reader.ReadSingleSamplePortInt16();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Blocks until done, then returns the short array.
    /// </summary>
    internal short[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortUInt16ArrayRead : TaskAsyncResult
{
    /// <summary>
    /// Unsigned 16-bit variant of the single-sample port read.
    /// </summary>
    internal PortUInt16ArrayRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Reader exceptions do not escape the pool thread; they are passed to Fail.
            this.result = this.reader.ReadSingleSamplePortUInt16();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the ushort array.
    /// </summary>
    internal ushort[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortInt32ArrayRead : TaskAsyncResult
{
    /// <summary>
    /// Signed 32-bit single-sample port read.
    /// </summary>
    internal PortInt32ArrayRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Stored before Complete, as in every read.
            this.result = this.reader.ReadSingleSamplePortInt32();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the int array once the worker is finished.
    /// </summary>
    internal int[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortUInt32ArrayRead : TaskAsyncResult
{
    /// <summary>
    /// Unsigned 32-bit single-sample port read; the last of the one-dimensional port reads.
    /// </summary>
    internal PortUInt32ArrayRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Single call to the reader, with its outcome recorded through Complete or Fail.
            this.result = this.reader.ReadSingleSamplePortUInt32();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the uint array.
    /// </summary>
    internal uint[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortByteMatrixRead : TaskAsyncResult
{

    /// <summary>
    /// Counted port read producing a matrix; sampleCount is stored before the worker is queued so
    /// the worker sees it.
    /// </summary>
    internal PortByteMatrixRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, int sampleCount, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.sampleCount = sampleCount;
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Example: with sampleCount 50 the reader is asked for 50 samples of byte data, and
            // the 2D array it returns is kept unchanged.
            this.result = this.reader.ReadMultiSamplePortByte(this.sampleCount);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the byte matrix after the wait and Rethrow.
    /// </summary>
    internal byte[,] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortInt16MatrixRead : TaskAsyncResult
{
    /// <summary>
    /// Signed 16-bit variant of the counted matrix read.
    /// </summary>
    internal PortInt16MatrixRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, int sampleCount, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.sampleCount = sampleCount;
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The count reaches the reader unvalidated; a bad count fails inside the reader and is
            // reported through Fail.
            this.result = this.reader.ReadMultiSamplePortInt16(this.sampleCount);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the short matrix.
    /// </summary>
    internal short[,] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortUInt16MatrixRead : TaskAsyncResult
{
    /// <summary>
    /// Unsigned 16-bit counted matrix read.
    /// </summary>
    internal PortUInt16MatrixRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, int sampleCount, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.sampleCount = sampleCount;
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Reads sampleCount samples into a ushort matrix on the pool thread.
            this.result = this.reader.ReadMultiSamplePortUInt16(this.sampleCount);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Blocks until the read has ended, then returns the matrix.
    /// </summary>
    internal ushort[,] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortInt32MatrixRead : TaskAsyncResult
{
    /// <summary>
    /// Signed 32-bit counted matrix read.
    /// </summary>
    internal PortInt32MatrixRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, int sampleCount, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.sampleCount = sampleCount;
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Same flow as the other matrix reads, with int elements.
            this.result = this.reader.ReadMultiSamplePortInt32(this.sampleCount);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the int matrix.
    /// </summary>
    internal int[,] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortUInt32MatrixRead : TaskAsyncResult
{
    /// <summary>
    /// Unsigned 32-bit counted matrix read.
    /// </summary>
    internal PortUInt32MatrixRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, int sampleCount, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.sampleCount = sampleCount;
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Result is assigned before Complete so the value is present once completion is
            // reported.
            this.result = this.reader.ReadMultiSamplePortUInt32(this.sampleCount);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the uint matrix after wait and rethrow.
    /// </summary>
    internal uint[,] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class WaveformRead : TaskAsyncResult
{
    /// <summary>
    /// Counted read that yields DigitalWaveform objects instead of raw arrays; the count is stored
    /// before queueing.
    /// </summary>
    internal WaveformRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalReader reader, int sampleCount, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.sampleCount = sampleCount;
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Example: sampleCount 200 is passed straight to ReadWaveform, and the waveform array
            // it returns is stored as result.
            this.result = this.reader.ReadWaveform(this.sampleCount);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the waveform array only after Rethrow has run, so a failed read does not hand back a
    /// partial value.
    /// </summary>
    internal NationalInstruments.DigitalWaveform[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class LineBoolArrayWrite : WriteAsyncResultBase
{
    /// <summary>
    /// First DigitalWriter-based write; it keeps the flag, a bool array and the writer before
    /// starting the work.
    /// </summary>
    internal LineBoolArrayWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, bool[] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Writes one sample across lines from a one-dimensional bool array.
            this.writer.WriteSingleSampleSingleLine(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Same override as the counter writes, so the base type can end any of these writes uniformly.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class LineBoolMatrixWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Like LineBoolArrayWrite but with a two-dimensional bool array.
    /// </summary>
    internal LineBoolMatrixWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, bool[,] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {

        try
        {
            // Calls the multi-line single-sample write, the counterpart of the 2D bool read.
            this.writer.WriteSingleSampleMultiLine(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Waits for the write, runs Rethrow, then returns result.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortByteArrayWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Single-sample port write in bytes; the fields are set before the queue call for the usual
    /// reason.
    /// </summary>
    internal PortByteArrayWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, byte[] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The WriteSingleSamplePort call binds at compile time to the byte-array overload. The
            // Int16, UInt16, Int32 and UInt32 classes below make the same call, and each binds to
            // its own element type.
            this.writer.WriteSingleSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Ends the byte port write.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortInt16ArrayWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Signed 16-bit single-sample port write.
    /// </summary>
    internal PortInt16ArrayWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, short[] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Same method name as the byte write; the short array selects a different overload.
            this.writer.WriteSingleSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Blocks until the write has run, then runs Rethrow.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortUInt16ArrayWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Unsigned 16-bit single-sample port write.
    /// </summary>
    internal PortUInt16ArrayWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, ushort[] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Passes the ushort array and autoStart to the writer; any exception goes to Fail.
            this.writer.WriteSingleSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Ends the ushort write.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortInt32ArrayWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Signed 32-bit single-sample port write.
    /// </summary>
    internal PortInt32ArrayWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, int[] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Completion is reported only if the writer returns normally.
            this.writer.WriteSingleSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Ends the int write.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortUInt32ArrayWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Unsigned 32-bit single-sample port write.
    /// </summary>
    internal PortUInt32ArrayWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, uint[] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The uint array selects the unsigned 32-bit overload.
            this.writer.WriteSingleSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Ends the uint write.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortByteMatrixWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Multi-sample port write taking a 2D byte array; autoStart is kept with it for the pool
    /// thread.
    /// </summary>
    internal PortByteMatrixWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, byte[,] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Switches to WriteMultiSamplePort because the data is two-dimensional; the count is
            // whatever the array holds, since no separate sample count is stored.
            this.writer.WriteMultiSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Ends the byte matrix write.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortInt16MatrixWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Signed 16-bit matrix port write.
    /// </summary>
    internal PortInt16MatrixWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, short[,] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The short matrix picks its WriteMultiSamplePort overload by type.
            this.writer.WriteMultiSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Waits, runs Rethrow, then returns result.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortUInt16MatrixWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Unsigned 16-bit matrix port write.
    /// </summary>
    internal PortUInt16MatrixWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, ushort[,] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Writes the ushort matrix off the caller's thread.
            this.writer.WriteMultiSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Ends the ushort matrix write.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortInt32MatrixWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Signed 32-bit matrix port write.
    /// </summary>
    internal PortInt32MatrixWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, int[,] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Any error from the writer reaches the caller only when Finish is called.
            this.writer.WriteMultiSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Ends the int matrix write.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortUInt32MatrixWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Unsigned 32-bit matrix port write.
    /// </summary>
    internal PortUInt32MatrixWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, uint[,] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Writes the uint matrix through the matching overload.
            this.writer.WriteMultiSamplePort(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Ends the uint matrix write.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class WaveformWrite : WriteAsyncResultBase
{
    /// <summary>
    /// Waveform write, the counterpart of WaveformRead; it stores the DigitalWaveform array with
    /// the flag and the writer.
    /// </summary>
    internal WaveformWrite(bool flag, NationalInstruments.DAQmx.Task task, DigitalWriter writer, bool autoStart, NationalInstruments.DigitalWaveform[] data, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The whole waveform array goes to the writer in one call.
            this.writer.WriteWaveform(this.autoStart, this.data);
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Blocks until the waveform write has ended, then runs Rethrow.
    /// </summary>
    internal override int Finish()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class LineBoolRead : TaskAsyncResult
{
    /// <summary>
    /// DigitalLineReader-based reads return scalars where the DigitalReader reads return arrays.
    /// This one yields a single bool.
    /// </summary>
    internal LineBoolRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalLineReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Same method name as in LineBoolArrayRead, but on DigitalLineReader it returns one
            // bool, which is stored before Complete.
            this.result = this.reader.ReadSingleSampleSingleLine();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the bool after the wait and Rethrow.
    /// </summary>
    internal bool GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class MultiLineBoolArrayRead : TaskAsyncResult
{
    /// <summary>
    /// Reads one sample across lines as a flat bool array, whereas the DigitalReader version yields
    /// a 2D array.
    /// </summary>
    internal MultiLineBoolArrayRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalLineReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // The array is assigned before Complete is called.
            this.result = this.reader.ReadSingleSampleMultiLine();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the bool array.
    /// </summary>
    internal bool[] GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortByteRead : TaskAsyncResult
{
    /// <summary>
    /// Scalar byte port read through DigitalLineReader.
    /// </summary>
    internal PortByteRead(bool flag, NationalInstruments.DAQmx.Task task, DigitalLineReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // One byte is stored in result; on an exception it is left unassigned.
            this.result = this.reader.ReadSingleSamplePortByte();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the byte only after Rethrow has run.
    /// </summary>
    internal byte GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortInt16Read : TaskAsyncResult
{
    /// <summary>
    /// Scalar signed 16-bit port read.
    /// </summary>
    internal PortInt16Read(bool flag, NationalInstruments.DAQmx.Task task, DigitalLineReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Stores the short before reporting completion.
            this.result = this.reader.ReadSingleSamplePortInt16();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Returns the short after wait and rethrow.
    /// </summary>
    internal short GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}

internal partial class PortUInt16Read : TaskAsyncResult
{
    /// <summary>
    /// Scalar unsigned 16-bit port read.
    /// </summary>
    internal PortUInt16Read(bool flag, NationalInstruments.DAQmx.Task task, DigitalLineReader reader, System.AsyncCallback callback, object state) : base(flag, task, callback, state)
    {
        this.reader = reader;
        System.Threading.ThreadPool.QueueUserWorkItem(this.Execute);
    }

    internal void Execute(object state)
    {
        try
        {
            // Stores the ushort, or lets Fail take the exception.
            this.result = this.reader.ReadSingleSamplePortUInt16();
            this.Complete();
        }
        catch (System.Exception ex)
        {
            this.Fail(ex);
        }
    }

    /// <summary>
    /// Blocks until the read has ended, runs Rethrow, then returns the ushort.
    /// </summary>
    internal ushort GetResult()
    {
        this.WaitForCompletion();
        this.Rethrow();
        return this.result;
    }
}
