using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteRawDataWidth, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteRawDataWidthRequest()
            {
                // Queues the write raw data width query.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteRawDataWidth, "");
            }

            /// <summary>
            /// Indicates the total number of bytes required to interleave a sample. Use this value to size the array used with DAQmxWriteRaw, which requires an array with one byte element for each calculated byte.
            /// </summary>
            public void GetWriteRawDataWidth(out uint data)
            {
                // A byte count per interleaved sample. For example, a width of 6 with 100 samples
                // needs a 600-byte raw write array.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)NiDAQmxAttributes.WriteRawDataWidth, "");
            }
            
            /// <summary>
            /// Specifies the total number of bytes required to interleave a sample. Use this value to size the array used with DAQmxWriteRaw, which requires an array with one byte element for each calculated byte.
            /// </summary>
            public void SetWriteRawDataWidth(uint value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>((uint)NiDAQmxAttributes.WriteRawDataWidth, value);
                // Stages the value and then reads it back, so the driver's width replaces the
                // value passed in.
                AddWriteRawDataWidthRequest();
            }
            
            /// <summary>
            /// Specifies the total number of bytes required to interleave a sample. Use this value to size the array used with DAQmxWriteRaw, which requires an array with one byte element for each calculated byte.
            /// </summary>
            public void ResetWriteRawDataWidth()
            {
                
                // Removes only the staged width.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteRawDataWidth);
                
                
            }
        }
    }
}
