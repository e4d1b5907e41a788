using NationalInstruments.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
   /// <summary>
   /// Holds a configuration and physical power up state for an analog
   /// output channel
   /// </summary>
   public class AnalogPowerUpChannelState
   {
      /// <summary>
      /// AnalogPowerUpChannelState constructor
      /// </summary>
      /// <param name="channelName">Name of the analog output channel</param>
      /// <param name="configuration">Power up state for the channel</param>
      /// <param name="physicalValue">Physical power up state for the channel</param>
      public AnalogPowerUpChannelState(string channelName, SelectorList configuration, PhysicalValue physicalValue)
      {
         // Values are stored as given with no null checks, so callers decide whether an empty name
         // or missing configuration is allowed.
         ChannelName = channelName;
         Configuration = configuration;
         // Physical value is the only settable member; channel name and configuration stay fixed
         // for the life of the object.
         PhysicalValue = physicalValue;
      }

      /// <summary>
      /// Gets the channel name
      /// </summary>
      public string ChannelName { get; }

      /// <summary>
      /// Gets the state configuration
      /// </summary>
      public SelectorList Configuration { get; }

      /// <summary>
      /// Gets or sets the physical value of the output.
      /// </summary>
      public PhysicalValue PhysicalValue { get; set; }
   }
}
