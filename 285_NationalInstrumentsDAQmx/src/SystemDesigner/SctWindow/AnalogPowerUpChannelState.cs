using NationalInstruments.DAQmx.SystemDesigner.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    /// <summary>
    /// Class to capture the power up state of an analog channel
    /// </summary>
    public class AnalogPowerUpChannelState
    {
        /// <summary>
        /// Intializes an instance of <see cref="AnalogPowerUpChannelState"/> with the specified
        /// channel name, channel configuration and the physical value of the channel.
        /// </summary>
        /// <param name="channelName">The channel name.</param>
        /// <param name="configuration">The channel configuration.</param>
        /// <param name="physicalValue">The channel's physical value.</param>
        public AnalogPowerUpChannelState(string channelName, SelectorList configuration, PhysicalValue physicalValue)
        {
            // Arguments are stored as given, with no null checks. ChannelName and Configuration
            // are fixed after construction; only PhysicalValue can be replaced later.
            ChannelName = channelName;
            Configuration = configuration;
            PhysicalValue = physicalValue;
        }

        /// <summary>
        /// Gets the channel name.
        /// </summary>
        public string ChannelName { get; }

        /// <summary>
        /// Gets the channel configuration.
        /// </summary>
        public SelectorList Configuration { get; }

        /// <summary>
        /// Gets or sets the physical value.
        /// </summary>
        public PhysicalValue PhysicalValue { get; set; }
    }
}
