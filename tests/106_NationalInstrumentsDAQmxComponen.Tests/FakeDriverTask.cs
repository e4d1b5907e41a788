using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using NationalInstruments.DAQmx.Api.Internal;
using ApiTiming = NationalInstruments.DAQmx.Api.Internal.SampleTimingType;

namespace NationalInstruments.DAQmx.ComponentModel.Tests
{
    /// <summary>
    /// A driver task that answers in place of the native library: it keeps the timing and the state a driver
    /// keeps, hands out samples, and logs every call the component's task makes, in order.
    /// </summary>
    internal sealed class FakeDriverTask : DaqTask
    {
        private readonly List<string> m_log = new List<string>();
        private double m_nextSample = 1;
        private int m_reads;

        public FakeDriverTask()
            : base(new TaskHandle(), NationalInstruments.DAQmx.Api.Internal.DaqException.NullLogger)
        {
        }

        public ApiTiming TimingType { get; set; } = ApiTiming.OnDemand;
        public bool Verified { get; set; } = true;
        /// <summary>The driver error that the read of this number (1-based) gives, if any.</summary>
        public int FailingRead { get; set; }
        public int CommitError { get; set; }
        public DAQmxDoneEventCallbackPtr DoneCallback { get; private set; }

        public string[] Log
        {
            get { lock (m_log) return m_log.ToArray(); }
        }

        public int Count(string entry)
        {
            lock (m_log) return m_log.FindAll(e => e == entry).Count;
        }

        private void Add(string entry)
        {
            lock (m_log) m_log.Add(entry);
        }

        /// <summary>
        /// The error the driver reports for a code. The task's own errors (an unverified task, a done status) take
        /// their text from the driver, and the driver's answers are kept in 367's description cache: the fake puts
        /// its answer there, as a loaded driver would have.
        /// </summary>
        public static Exception DriverError(int code)
        {
            var cache = (ConcurrentDictionary<int, string>)typeof(Task).Assembly
                .GetType("NationalInstruments.DAQmx.Internal.ErrorUtilities")
                .GetField("s_staticDescriptionCache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            cache.TryAdd(code, "Driver error " + code + ".");
            return NationalInstruments.DAQmx.Internal.ExceptionBuilder.DaqExceptionWithCodeAndTaskName(code, "MyTask");
        }

        static FakeDriverTask()
        {
            DriverError(-200593);
            DriverError(-200279);
        }

        public Task NewTask()
        {
            return new Task(this, NationalInstruments.DAQmx.Api.Internal.DaqException.NullLogger);
        }

        public ChannelType ChannelType { get; set; } = ChannelType.AI;

        public override void GetTaskName(out string data) { data = "MyTask"; }
        public override void GetTaskChannels(out string data) { data = "Voltage0"; }
        public override void InternalGetChanAttributeDesiredI32(string activeChannels, int attributeID, out int desiredValue)
        {
            // 0x187f: the channel type.
            if (attributeID != 0x187f)
                throw new InvalidOperationException("unexpected attribute " + attributeID);
            desiredValue = (int)ChannelType;
        }
        public override void GetReadNumChans(out uint data) { data = 1; }
        public override void GetWriteNumChans(out uint data) { data = 1; }
        public override void GetInternalTaskState(out InternalTaskState data)
        {
            data = Verified ? InternalTaskState.Verified : InternalTaskState.NotVerified;
        }

        /// <summary>The driver error that reading the timing type gives, if any.</summary>
        public int TimingError { get; set; }

        public override void GetSampTimingType(out ApiTiming data)
        {
            if (TimingError != 0)
                throw DriverError(TimingError);
            data = TimingType;
        }

        public override void CfgSampClkTiming(string source, double rate, Edge activeEdge, AcquisitionType sampleMode, ulong sampsPerChan)
        {
            TimingType = ApiTiming.SampleClock;
            Add(string.Format("SampleClock {0} {1} {2} {3}", rate, activeEdge, sampleMode, sampsPerChan));
        }

        public override void CfgDigEdgeStartTrig(string triggerSource, Edge1 triggerEdge)
        {
            Add("StartTrigger " + triggerSource + " " + triggerEdge);
        }

        public override void SetAICustomScaleName(string channel, string data)
        {
            Add("Scale " + channel + " " + data);
        }

        public override void TaskControl(TaskMode action)
        {
            Add(action.ToString());
            if (action == TaskMode.TaskCommit && CommitError != 0)
                throw DriverError(CommitError);
            if (action == TaskMode.TaskVerify || action == TaskMode.TaskCommit)
                Verified = true;
        }

        public override void StartTask() { Add("Start"); }
        public override void StopTask() { Add("Stop"); }
        public override void WaitUntilTaskDone(double timeToWait) { Add("WaitUntilDone"); }

        public override void ReadAnalogF64(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead)
        {
            // A driver read waits for its samples.
            Thread.Sleep(2);
            int read = Interlocked.Increment(ref m_reads);
            Add("Read " + numSampsPerChan);
            if (read == FailingRead)
                throw DriverError(-200279);
            for (int i = 0; i < numSampsPerChan; i++)
                readArray[i] = m_nextSample++;
            sampsPerChanRead = numSampsPerChan;
        }

        public override void WriteAnalogF64(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] writeArray, out int sampsPerChanWritten)
        {
            Thread.Sleep(2);
            Add("Write " + string.Join(",", writeArray) + (autoStart != 0 ? " autostart" : ""));
            sampsPerChanWritten = numSampsPerChan;
        }

        public override void RegisterDoneEvent(uint options, DAQmxDoneEventCallbackPtr callbackFunction, IntPtr callbackData)
        {
            DoneCallback = callbackFunction;
        }
    }
}
