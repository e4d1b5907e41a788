/*
 * Holds the two collaborators used by the buffer attribute accessors: setters add and resets
 * remove task attributes through the configuration builder, while request and get methods queue
 * and read values through the query manager.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class BufferAttributes
        {
            private JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder;
            private JsonTaskQueryManager jsonTaskQueryManager;

            /// <summary>
            /// Stores both references as given with no null check, so a null argument only fails
            /// later, when an accessor dereferences it.
            /// </summary>
            internal BufferAttributes(JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder, JsonTaskQueryManager jsonTaskQueryManager)
            {
                this.jsonTaskConfigurationBuilder = jsonTaskConfigurationBuilder;
                this.jsonTaskQueryManager = jsonTaskQueryManager;
            }
        }
    }
}
