/*
 * Stands in for a loaded driver task so a public Task can be built and exercised without hardware.
 * The constructor stores a name, a channel string and a channel type, and the overrides hand them
 * back unchanged. Every channel-type read is logged in AttributeReads. RegisterDoneEvent keeps
 * whatever callback it is given so a test can fire it by hand, and NewTask wraps a fake named
 * "MyTask" in a Task.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Tests
{
    /// <summary>
    /// A task as a loaded driver task answers it: its name, its channel list and the channel type
    /// attribute. Every other driver call goes to the (absent) native library.
    /// </summary>
    internal sealed class FakeDriverTask : DaqTask
    {
        /// <summary>
        /// The only attribute ID the fake answers; reading any other ID throws, so a test fails at
        /// once if the code under test asks for something else.
        /// </summary>
        private const int ChannelTypeAttribute = 0x187f;
        private readonly string m_name;
        private readonly string m_channels;
        private readonly int m_channelType;

        public FakeDriverTask(string name, string channels, ChannelType channelType)
            : base(new TaskHandle(), NationalInstruments.DAQmx.Api.Internal.DaqException.NullLogger)
        {
            m_name = name;
            m_channels = channels;
            // Kept as the enum's integer value because the driver attribute read hands back an
            // int.
            m_channelType = (int)channelType;
        }

        /// <summary>
        /// Each RegisterDoneEvent call overwrites this, so it holds the latest callback passed,
        /// including a null one when the task unregisters.
        /// </summary>
        public DAQmxDoneEventCallbackPtr DoneCallback { get; private set; }

        public List<string> AttributeReads { get; } = new List<string>();

        public override void GetTaskName(out string data)
        {
            data = m_name;
        }

        public override void GetTaskChannels(out string data)
        {
            data = m_channels;
        }

        public override void InternalGetChanAttributeDesiredI32(string activeChannels, int attributeID, out int desiredValue)
        {
            // Logged before the ID check, so even a rejected read leaves its channel string here.
            AttributeReads.Add(activeChannels);
            if (attributeID != ChannelTypeAttribute)
                throw new InvalidOperationException("unexpected attribute " + attributeID);
            desiredValue = m_channelType;
        }

        public override void RegisterDoneEvent(uint options, DAQmxDoneEventCallbackPtr callbackFunction, IntPtr callbackData)
        {
            DoneCallback = callbackFunction;
        }

        public static Task NewTask(string channels, ChannelType channelType)
        {
            return new Task(new FakeDriverTask("MyTask", channels, channelType), NationalInstruments.DAQmx.Api.Internal.DaqException.NullLogger);
        }
    }
}
