using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ReadAttributes
        {

            /// <summary>
            /// Sends a query to the server for ReadSleepTime, causing the server to store the query results on the client.
            /// </summary>
            public void AddReadSleepTimeRequest()
            {
                // Queues the sleep time query; the result is in seconds.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.ReadSleepTime, "");
            }

            /// <summary>
            /// Gets the amount of time in seconds between checks to determine if an event occurred. This attribute is only used when your ReadWaitMode attribute is set to DAQmx_Val_Yield or DAQmx_Val_Sleep.
            /// </summary>
            public void GetReadSleepTime(out double data)
            {
                // The value only takes effect in yield or sleep wait modes. In other modes it is
                // still stored and reported.
                data = jsonTaskQueryManager.GetAttributeValue<double>((uint)NiDAQmxAttributes.ReadSleepTime, "");
            }
            
            /// <summary>
            /// Sets the amount of time in seconds between checks to determine if an event occurred. This attribute is only used when your ReadWaitMode attribute is set to DAQmx_Val_Yield or DAQmx_Val_Sleep.
            /// </summary>
            public void SetReadSleepTime(double value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>((uint)NiDAQmxAttributes.ReadSleepTime, value, isAppToDll: true);
                // Staged with isAppToDll: true, then read back. For example, 0.001 means the
                // driver checks about every millisecond.
                AddReadSleepTimeRequest();
            }
            
            /// <summary>
            /// Sets the amount of time in seconds between checks to determine if an event occurred. This attribute is only used when your ReadWaitMode attribute is set to DAQmx_Val_Yield or DAQmx_Val_Sleep.
            /// </summary>
            public void ResetReadSleepTime()
            {
                
                // Removes the staged interval, leaving the wait mode unchanged.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.ReadSleepTime);
                
                
            }
        }
    }
}
