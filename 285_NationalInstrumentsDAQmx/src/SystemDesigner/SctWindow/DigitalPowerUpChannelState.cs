using NationalInstruments.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    /// <summary>
    /// Represents the power up state of a channel on a digital line
    /// </summary>
    public class DigitalPowerUpChannelState
    {
        /// <summary>
        /// Constructs an instance of DigitalPowerUpChannelState.
        /// </summary>
        /// <param name="channelName">The full name of the channel.</param>
        /// <param name="portName">The name of the port as displayed in the DAQmx device graphic.</param>
        /// <param name="lineState">A selector list representing the state of the channel</param>
        public DigitalPowerUpChannelState(
            string channelName,
            string portName,
            SelectorList lineState)
        {
            // No argument is checked; null names or line state are stored unchanged.
            ChannelName = channelName;
            PortName = portName;
            // The selector list is kept by reference, so its current selection is what callers
            // see, not a snapshot taken here.
            LineState = lineState;
        }

        /// <summary>
        /// The full name of the channel.
        /// </summary>
        public string ChannelName { get; }

        /// <summary>
        /// The name of the port as displayed in the DAQmx device graphic.
        /// </summary>
        public string PortName { get; }

        /// <summary>
        /// A selector list representing the state of the channel
        /// </summary>
        public SelectorList LineState { get; }        
    }
}
