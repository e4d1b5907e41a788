using NationalInstruments.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Controls;


namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
   /// <summary>
   /// Represents a port and the input biasing of each line on the port.
   /// </summary>
   public class PullUpPullDownState
   {
      /// <summary>
      /// PullUpPullDownState constructor.
      /// </summary>
      /// <param name="portName">The port name this object represents</param>
      /// <param name="inputBiasing">Port line input biasing configuration</param>
      public PullUpPullDownState(string portName, SelectorList inputBiasing)
      {
         // Stored as given with no null checks; the biasing selector list is shared with the
         // caller rather than rebuilt here.
         PortName = portName;
         InputBiasing = inputBiasing;
      }

      /// <summary>
      /// Gets the port name.
      /// </summary>
      public string PortName { get; }

      /// <summary>
      /// Gets the digital input biasing configuration.
      /// </summary>
      public SelectorList InputBiasing { get; }
   }
}
