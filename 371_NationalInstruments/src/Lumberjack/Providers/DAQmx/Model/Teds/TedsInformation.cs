using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// Holds TEDS information retrieved for a particular physical channel.
    /// </summary>
    public class TedsInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TedsInformation"/> class.
        /// </summary>
        /// <param name="physicalChannelName">Name of the physical channel.</param>
        /// <param name="sensorDetected">Determines whether sensor is detected or not.</param>
        /// <param name="templateId">The template identifier for the corresponding sensor.</param>
        /// <param name="tedsProperties">The <see cref="TedsProperty"/> list for the corresponding sensor.</param>
        public TedsInformation(string physicalChannelName, bool sensorDetected, uint templateId, List<TedsProperty> tedsProperties)
        {
            // The name is stored as given; null and empty names are not rejected here.
            PhysicalChannelName = physicalChannelName;
            SensorDetected = sensorDetected;
            TemplateId = templateId;
            // ToList takes a copy, so later changes to the caller's list do not show up here. A
            // null list throws ArgumentNullException from ToList.
            TedsProperties = tedsProperties.ToList();
        }

        /// <summary>
        /// Gets the template identifier of the corresponding sensor.
        /// </summary>
        /// <value>
        /// The template identifier of the corresponding sensor. If sensor is not detected, it would show the default value as 0.
        /// </value>
        public uint TemplateId { get; }

        /// <summary>
        /// Gets the <see cref="TedsProperty"/> list for the corresponding sensor connected to the physical channel. It always begins with the template identifier.
        /// </summary>
        /// <value>
        /// The <see cref="TedsProperty"/> list. By default, it contains template id.
        /// </value>
        public List<TedsProperty> TedsProperties { get; }

        /// <summary>
        /// Gets a value indicating whether sensor is detected or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [sensor detected]; otherwise, <c>false</c>.
        /// </value>
        public bool SensorDetected { get; }

        /// <summary>
        /// Gets the name of the physical channel.
        /// </summary>
        /// <value>
        /// The name of the physical channel.
        /// </value>
        public string PhysicalChannelName { get; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // An undetected sensor yields an empty string rather than a template id of 0, so
            // callers can test for empty to skip undetected channels.
            if (!SensorDetected)
            {
                return string.Empty;
            }

            // Each entry ends with CRLF; the template id comes first, then one line per property
            // in list order.
            var returnString = $"TemplateId : {TemplateId}\r\n";
            foreach (var tedsProperty in TedsProperties)
            {
                // Repeated concatenation allocates a new string per property; fine for the short
                // lists a sensor reports.
                returnString += tedsProperty + "\r\n";
            }

            return returnString;
        }
    }
}
