/*
 * Holds the builder and query manager shared by the scale attribute accessors, which pass a scale
 * name with each attribute id; the scale setters shown record a value without queuing a query for
 * it.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ScaleAttributes
        {
            private JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder;
            private JsonTaskQueryManager jsonTaskQueryManager;

            /// <summary>
            /// Both references are stored as given with no null check; a null one only fails when
            /// an accessor uses it.
            /// </summary>
            internal ScaleAttributes(JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder, JsonTaskQueryManager jsonTaskQueryManager)
            {
                this.jsonTaskConfigurationBuilder = jsonTaskConfigurationBuilder;
                this.jsonTaskQueryManager = jsonTaskQueryManager;
            }
        }
    }
}
