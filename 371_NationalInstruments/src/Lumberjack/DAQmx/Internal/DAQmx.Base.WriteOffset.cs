using NationalInstruments.DAQmx.Api.Internal;
using NiDAQmxAttributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {

            /// <summary>
            /// Sends a query to the server for WriteOffset, causing the server to store the query results on the client.
            /// </summary>
            public void AddWriteOffsetRequest()
            {
                // Queues the offset query; the unit is samples per channel.
                jsonTaskQueryManager.AddQueryAttribute((uint)NiDAQmxAttributes.WriteOffset, "");
            }

            /// <summary>
            /// Specifies an offset in samples per channel where NI-DAQmx generates the next sample. For example, an offset of *-1*, which is the default, generates the next sample to be written directly after the last sample in the previous write. A value of *0* for *Relative To* refers to the current position in the task. The position is reset when you call DAQmxStopTask. Use *Offset* with *Relative To* to configure operations such as filling half the buffer.
            /// </summary>
            public void GetWriteOffset(out int data)
            {
                // A signed value. For example, -1 generates right after the previous write's last
                // sample, and 0 with the current write position generates at the current position.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)NiDAQmxAttributes.WriteOffset, "");
            }
            
            /// <summary>
            /// Specifies an offset in samples per channel where NI-DAQmx generates the next sample. For example, an offset of *-1*, which is the default, generates the next sample to be written directly after the last sample in the previous write. A value of *0* for *Relative To* refers to the current position in the task. The position is reset when you call DAQmxStopTask. Use *Offset* with *Relative To* to configure operations such as filling half the buffer.
            /// </summary>
            public void SetWriteOffset(int value)
            {
                /// This attribute doesn't have a native defined dependency on any other attribute.
                
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>((uint)NiDAQmxAttributes.WriteOffset, value, isAppToDll: true);
                // Staged with isAppToDll: true. The position resets when the task stops, so a
                // value read back after a stop refers to the new origin.
                AddWriteOffsetRequest();
            }
            
            /// <summary>
            /// Specifies an offset in samples per channel where NI-DAQmx generates the next sample. For example, an offset of *-1*, which is the default, generates the next sample to be written directly after the last sample in the previous write. A value of *0* for *Relative To* refers to the current position in the task. The position is reset when you call DAQmxStopTask. Use *Offset* with *Relative To* to configure operations such as filling half the buffer.
            /// </summary>
            public void ResetWriteOffset()
            {
                
                // Removes the staged offset only; RelativeTo keeps any value it was given.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute((uint)NiDAQmxAttributes.WriteOffset);
                
                
            }
        }
    }
}
