/*
 * Pins down the JSON shapes that the bus's Newtonsoft.Json converters write and read. Flag enums
 * become arrays of names, LabviewJsonConverter writes dictionaries as key/value pair lists and
 * dates as Unix seconds, enum-keyed dictionaries use EnumMember names as keys, and untyped JSON is
 * read into plain collections. Each test serializes through a converter, compares the exact text
 * and then reads it back through the same converter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using Xunit;

namespace NationalInstruments.Skyline.MessageBus.Tests
{
    public class JsonConverterTests
    {
        public enum Channel
        {
            /// <summary>
            /// The EnumMember value replaces the member name as the dictionary key; Digital has
            /// none and keeps its name.
            /// </summary>
            [EnumMember(Value = "analog-in")]
            AnalogIn,
            Digital
        }

        /// <summary>
        /// Holds one member of each kind LabviewJsonConverter rewrites: a dictionary, a date and a
        /// flag enum.
        /// </summary>
        public class LabviewBody
        {
            public Dictionary<string, string> Properties { get; set; }

            public DateTime Created { get; set; }

            public PingFlags Flags { get; set; }
        }

        [Fact]
        public void FlagEnumsAreWrittenAsNameArrays()
        {
            var converter = new FlagEnumConverter();
            Assert.Equal("[\"Fast\",\"Loud\"]", JsonConvert.SerializeObject(PingFlags.Fast | PingFlags.Loud, converter));
            // No flags set gives an empty array, not a number.
            Assert.Equal("[]", JsonConvert.SerializeObject((PingFlags)0, converter));
            // Names are ORed together on read, so a repeated name has no extra effect.
            Assert.Equal(PingFlags.Loud, JsonConvert.DeserializeObject<PingFlags>("[\"Loud\",\"Loud\"]", converter));
            // Only flag enums are claimed; a plain enum like Channel is left to other converters.
            Assert.False(converter.CanConvert(typeof(Channel)));
            // Array elements must be names; a number is rejected.
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<PingFlags>("[1]", converter));
        }

        [Fact]
        public void LabviewFormWritesDictionariesAsPairListsAndDatesAsUnixSeconds()
        {
            var body = new LabviewBody
            {
                Properties = new Dictionary<string, string> { ["a"] = "1" },
                Created = new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc),
                Flags = PingFlags.Fast
            };
            var json = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            // Created is 1970-01-02 UTC, one day after the epoch: 24 × 60 × 60 = 86400 seconds.
            Assert.Equal("{\"Properties\":[{\"Key\":\"a\",\"Value\":\"1\"}],\"Created\":86400,\"Flags\":[\"Fast\"]}", json);

            var read = JsonConvert.DeserializeObject<LabviewBody>(json, LabviewJsonConverter.Instance);
            Assert.Equal("1", read.Properties["a"]);
            Assert.Equal(body.Created, read.Created);
            Assert.Equal(PingFlags.Fast, read.Flags);

            // A zero timestamp reads as now; a repeated key cannot become a dictionary.
            var now = JsonConvert.DeserializeObject<LabviewBody>("{\"Created\":0}", LabviewJsonConverter.Instance).Created;
            Assert.True(DateTime.UtcNow - now < TimeSpan.FromMinutes(1));
            Assert.Throws<JsonReaderException>(() => JsonConvert.DeserializeObject<LabviewBody>(
                "{\"Properties\":[{\"Key\":\"a\",\"Value\":\"1\"},{\"Key\":\"a\",\"Value\":\"2\"}]}", LabviewJsonConverter.Instance));
        }

        [Fact]
        public void EnumKeysUseTheirEnumMemberNames()
        {
            var converter = new DictionaryWithEnumKeyConverter();
            var values = new Dictionary<Channel, int> { [Channel.AnalogIn] = 1, [Channel.Digital] = 2 };
            var json = JsonConvert.SerializeObject(values, converter);
            Assert.Equal("{\"analog-in\":1,\"Digital\":2}", json);
            Assert.Equal(values, JsonConvert.DeserializeObject<Dictionary<Channel, int>>(json, converter));
            // A JSON null reads as a null dictionary rather than an empty one.
            Assert.Null(JsonConvert.DeserializeObject<Dictionary<Channel, int>>("null", converter));
        }

        [Fact]
        public void UntypedObjectsBecomeDictionariesListsAndPrimitives()
        {
            var value = JsonConvert.DeserializeObject<object>("{\"a\":[1,{\"b\":true},\"s\"]}", new JsonObjectConverter());
            var list = (List<object>)((Dictionary<string, object>)value)["a"];
            // Integers are read as long, hence the 1L; a boxed int 1 would not compare equal.
            Assert.Equal(1L, list[0]);
            Assert.Equal(true, ((Dictionary<string, object>)list[1])["b"]);
            Assert.Equal("s", list[2]);
        }
    }
}
