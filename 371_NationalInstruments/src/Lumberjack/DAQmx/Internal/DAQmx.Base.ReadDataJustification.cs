using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {

            /// <summary>
            /// Sends a query to the server for ReadDataJustification, causing the server to store the query results on the client.
            /// </summary>
            public void AddReadDataJustificationRequest()
            {
                // Queues the justification query. The setter below does not queue it, so callers
                // who want the value back must call this themselves.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ReadDataJustification, "");
            }

            /// <summary>
            /// Specifies the portion of the sample to return. Use this attribute when the bits per sample in the device are different from the bits per sample in the application.
            /// </summary>
            public void GetReadDataJustification(out NationalInstruments.DAQmx.Api.Internal.DataJustification1 data)
            {
                // The enum value is returned exactly as the query manager decodes it for this id.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DataJustification1>((uint)NiDAQmxAttributes.ReadDataJustification, "");
            }
            
            /// <summary>
            /// Specifies the portion of the sample to return. Use this attribute when the bits per sample in the device are different from the bits per sample in the application.
            /// </summary>
            public void SetReadDataJustification(NationalInstruments.DAQmx.Api.Internal.DataJustification1 value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.DataJustification1>((uint)NiDAQmxAttributes.ReadDataJustification, value, isAppToDll: true);
            }
            
            /// <summary>
            /// Specifies the portion of the sample to return. Use this attribute when the bits per sample in the device are different from the bits per sample in the application.
            /// </summary>
            public void ResetReadDataJustification()
            {
                
                // Removes the staged justification so that the default applies.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadDataJustification);
                
                
            }
        }
    }
}
