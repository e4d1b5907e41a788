/*
 * Implements the DAQmx task interface by forwarding every attribute get, set and reset call to the
 * channel or buffer section of the Attributes store, unchanged. The calibration-date methods are
 * the only ones that reshape data: they split a DateTime into uint year, month, day, hour and
 * minute parts, or build one from those parts. Task lifecycle and configure/query operations are
 * left abstract for derived classes.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Wraps the IDaqTask providing default values for lumberjack optional arguments.
    /// </summary>
    internal abstract partial class DaqTaskProxy : IDaqTask
    {

        /// <summary>
        /// Every attribute call below goes through this store; the constructor (DaqTaskProxy.Configuration.cs) sets it
        /// over the task's JSON configuration and queries.
        /// </summary>
        internal LumberjackAttributes Attributes { get; private set; }

        /// <summary>
        /// This is how default argument terminalConfig (-1) is specified in managed dlls.
        /// </summary>
        public const InputTermCfg DefaultTerminalConfig = (InputTermCfg)(-1);


        /// <summary>
        /// These lifecycle and configure/query members have no shared implementation here; the
        /// concrete attribute methods below do not call any of them.
        /// </summary>
        public abstract void StartTask();
        public abstract void StopTask();
        public abstract void ClearTask();
        public abstract void IsTaskDone(out int isTaskDone);
        public abstract void TaskControl(TaskMode action);
        public abstract void PerformTaskConfigure();
        public abstract void PerformTaskQuery();

        public void GetAIChanCalCalDate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute)
        {
            DateTime data;
            // The store returns a whole DateTime and only year through minute are copied out, so
            // seconds and finer parts are lost: a stored time of 14:37:59 comes back as hour 14
            // and minute 37.
            this.Attributes.Channel.GetAIChanCalCalDate(channelName, out data);
            year = (uint)data.Year;
            month = (uint)data.Month;
            day = (uint)data.Day;
            hour = (uint)data.Hour;
            minute = (uint)data.Minute;
        }

        public void SetAIChanCalCalDate(string channelName, uint year, uint month, uint day, uint hour, uint minute)
        {
            // Seconds are always set to 0, so a get after this set returns the same five parts.
            // Each uint is cast to int, and the DateTime constructor throws
            // ArgumentOutOfRangeException for parts outside its range, such as month 0 or 13, or
            // day 30 in February.
            var data = new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, 0);
            this.Attributes.Channel.SetAIChanCalCalDate(channelName, data);
        }

        public void GetAIChanCalExpDate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute)
        {
            DateTime data;
            // Same decomposition as the calibration date: seconds and finer parts are dropped.
            this.Attributes.Channel.GetAIChanCalExpDate(channelName, out data);
            year = (uint)data.Year;
            month = (uint)data.Month;
            day = (uint)data.Day;
            hour = (uint)data.Hour;
            minute = (uint)data.Minute;
        }

        public void SetAIChanCalExpDate(string channelName, uint year, uint month, uint day, uint hour, uint minute)
        {
            // Same construction rules as SetAIChanCalCalDate: seconds are zero and out-of-range
            // parts make the DateTime constructor throw.
            var data = new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, 0);
            this.Attributes.Channel.SetAIChanCalExpDate(channelName, data);
        }

        public void GetBufInputBufSize(out uint data)
        {
            // Buffer size calls pass their value straight through to the buffer section, with no
            // conversion or range check here.
            this.Attributes.Buffer.GetBufInputBufSize(out data);
        }

        public void SetBufInputBufSize(uint data)
        {
            this.Attributes.Buffer.SetBufInputBufSize(data);
        }

        public void ResetBufInputBufSize()
        {
            this.Attributes.Buffer.ResetBufInputBufSize();
        }

        /// <summary>
        /// The onboard input buffer size is exposed only as a getter, while the onboard output size
        /// below also has set and reset.
        /// </summary>
        public void GetBufInputOnbrdBufSize(out uint data)
        {
            this.Attributes.Buffer.GetBufInputOnbrdBufSize(out data);
        }

        public void GetBufOutputBufSize(out uint data)
        {
            this.Attributes.Buffer.GetBufOutputBufSize(out data);
        }

        public void SetBufOutputBufSize(uint data)
        {
            this.Attributes.Buffer.SetBufOutputBufSize(data);
        }

        public void ResetBufOutputBufSize()
        {
            this.Attributes.Buffer.ResetBufOutputBufSize();
        }

        public void GetBufOutputOnbrdBufSize(out uint data)
        {
            this.Attributes.Buffer.GetBufOutputOnbrdBufSize(out data);
        }

        public void SetBufOutputOnbrdBufSize(uint data)
        {
            this.Attributes.Buffer.SetBufOutputOnbrdBufSize(data);
        }

        public void ResetBufOutputOnbrdBufSize()
        {
            this.Attributes.Buffer.ResetBufOutputOnbrdBufSize();
        }

        public void GetAIMax(string channel, out double data)
        {
            // Channel attribute calls pass the channel name through as given; this class does not
            // check or resolve it.
            this.Attributes.Channel.GetAIMax(channel, out data);
        }

        public void SetAIMax(string channel, double data)
        {
            this.Attributes.Channel.SetAIMax(channel, data);
        }

        public void ResetAIMax(string channel)
        {
            this.Attributes.Channel.ResetAIMax(channel);
        }

        public void GetAIMin(string channel, out double data)
        {
            this.Attributes.Channel.GetAIMin(channel, out data);
        }

        public void SetAIMin(string channel, double data)
        {
            this.Attributes.Channel.SetAIMin(channel, data);
        }

        public void ResetAIMin(string channel)
        {
            this.Attributes.Channel.ResetAIMin(channel);
        }

        public void GetAICustomScaleName(string channel, out string data)
        {
            // The scale name is a plain string passed through in both directions.
            this.Attributes.Channel.GetAICustomScaleName(channel, out data);
        }

        public void SetAICustomScaleName(string channel, string data)
        {
            this.Attributes.Channel.SetAICustomScaleName(channel, data);
        }
    }
}
