/*
 * Describes an error as a name, a message and string arguments, and nests further ErrorEntry
 * objects in InnerErrors, so one entry can hold a tree of errors of any depth.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    public class ErrorEntry
    {
        [JsonConstructor]
        public ErrorEntry()
        {
        }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("args")]
        public List<string> Args { get; set; }

        [JsonProperty("innerErrors")]
        public List<ErrorEntry> InnerErrors { get; set; }
    }
}
