using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteSleepTime, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteSleepTimeRequest()
            {
                // Queues the write sleep time query; the result is in seconds.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteSleepTime, "");
            }

            /// <summary>
            /// Specifies the amount of time in seconds between checks to determine if a condition has been met. This attribute is only used when your WriteWaitMode attribute is set to DAQmx_Val_Yield or DAQmx_Val_Sleep.
            /// </summary>
            public void GetWriteSleepTime(out double data)
            {
                // Used only in yield or sleep wait modes, but stored and reported regardless.
                data = jsonTaskQueryManager.GetAttributeValue<double>((uint)NiDAQmxAttributes.WriteSleepTime, "");
            }
            
            /// <summary>
            /// Specifies the amount of time in seconds between checks to determine if a condition has been met. This attribute is only used when your WriteWaitMode attribute is set to DAQmx_Val_Yield or DAQmx_Val_Sleep.
            /// </summary>
            public void SetWriteSleepTime(double value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>((uint)NiDAQmxAttributes.WriteSleepTime, value, isAppToDll: true);
                // Staged with isAppToDll: true, then read back. For example, 0.01 means about 10
                // ms between checks.
                AddWriteSleepTimeRequest();
            }
            
            /// <summary>
            /// Specifies the amount of time in seconds between checks to determine if a condition has been met. This attribute is only used when your WriteWaitMode attribute is set to DAQmx_Val_Yield or DAQmx_Val_Sleep.
            /// </summary>
            public void ResetWriteSleepTime()
            {
                
                // Removes the staged interval only.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteSleepTime);
                
                
            }
        }
    }
}
