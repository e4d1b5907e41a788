using NationalInstruments.DAQmx.SystemDesigner.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    /// <summary>
    /// Class to capture the pull up pull down state of a DIO port
    /// </summary>
    public class PullUpPullDownState
    {
        /// <summary>
        /// Intializes an instance of <see cref="PullUpPullDownState"/> with the specified port name and the 
        /// port's input biasing
        /// </summary>
        /// <param name="portName">The port name</param>
        /// <param name="inputBiasing">The port's input biasing.</param>
        public PullUpPullDownState(string portName, SelectorList inputBiasing)
        {
            // Both values are stored as given, with no null checks. Neither can change afterwards,
            // so a different biasing needs a new instance.
            PortName = portName;
            InputBiasing = inputBiasing;
        }

        /// <summary>
        /// Gets the port name.
        /// </summary>
        public string PortName { get; }

        /// <summary>
        /// Gets the input biasing.
        /// </summary>
        public SelectorList InputBiasing { get; }
    }
}
