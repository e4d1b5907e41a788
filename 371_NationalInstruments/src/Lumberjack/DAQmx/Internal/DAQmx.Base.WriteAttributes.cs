/*
 * Holds the builder and query manager shared by the write attribute accessors; most setters add
 * the task attribute to the builder and then queue a query for it, so the value can be read back.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class WriteAttributes
        {
            private JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder;
            private JsonTaskQueryManager jsonTaskQueryManager;

            /// <summary>
            /// Stores both references as given without null checks; a null one surfaces only when
            /// an accessor later uses it.
            /// </summary>
            internal WriteAttributes(JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder, JsonTaskQueryManager jsonTaskQueryManager)
            {
                this.jsonTaskConfigurationBuilder = jsonTaskConfigurationBuilder;
                this.jsonTaskQueryManager = jsonTaskQueryManager;
            }
        }
    }
}
