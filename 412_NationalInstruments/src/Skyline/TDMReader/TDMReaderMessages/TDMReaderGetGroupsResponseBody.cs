/*
 * JSON shape of the reply to a group listing: a single groups key that holds a NamesList of names
 * and a total count.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.TDMReader.TDMReaderMessages;

namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
    public class TDMReaderGetGroupsResponseBody
    {
        public TDMReaderGetGroupsResponseBody()
        {

        }

        [JsonProperty("groups")]
        public NamesList Groups { get; set; }
    }
}
