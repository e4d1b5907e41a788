using System;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.ContextualHelp;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
   /// <summary>
   /// Provider that generates connected RTSI cable tooltips.
   /// </summary>
   internal class ConnectedRtsiTooltipProvider : InfoTipProvider
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ConnectedRtsiTooltipProvider"/> class.
      /// </summary>
      /// <param name="cableName">The RTSI cable name.</param>
      /// <param name="connectedDeviceNames">The names of the devices connected to the RTSI cable.</param>
      public ConnectedRtsiTooltipProvider(string cableName, IEnumerable<string> connectedDeviceNames)
         : base(Resources.LocalizedStrings.ConnectedRtsiCableTooltipTitle, null)
      {
         // Example: cable "RTSI0" with devices "Dev1" and "Dev2" gives the cable header, RTSI0, a
         // blank line, the devices header, Dev1, Dev2.
         var builder = new StringBuilder();

         builder.AppendLine(Resources.LocalizedStrings.ConnectedRtsiCableTooltipCableNameHeader);
         builder.AppendLine(cableName);
         builder.AppendLine();

         builder.AppendLine(Resources.LocalizedStrings.ConnectedRtsiCableTooltipConnectedDevicesHeader);
         foreach (string deviceName in connectedDeviceNames)
         {
            builder.AppendLine(deviceName);
         }

         // TrimEnd removes the final line break, and with no devices the text ends at the devices
         // header.
         Description = builder.ToString().TrimEnd();
      }
      /// <inheritdoc />
      public override string Description { get; }
   }
}
