/*
 * Defines filter terms for an asset query. Each entry class pairs a field key with a typed value
 * and a QueryOperator, and the classes differ only in the value's type. QueryAssetsFilter gathers
 * one optional entry per asset field. Entry members have explicit lowercase JSON keys but the
 * filter's own members do not, so their JSON names follow the property names unless serializer
 * settings rename them.
 */
using System;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    /// <summary>
    /// Value is a reference type here, so an entry built without it is serialized with a null value
    /// under Json.NET's default null handling.
    /// </summary>
    public class StringQueryEntry
    {
        [JsonConstructor]public StringQueryEntry()
        {
        }
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }

    public class BoolQueryEntry
    {
        [JsonConstructor]
        public BoolQueryEntry()
        {
        }
        [JsonProperty("key")]
        public string Key { get; set; }

        /// <summary>
        /// This Value, like the Value in the int, long and date entries, is not nullable, so an
        /// entry read without "value" holds false, 0 or DateTime.MinValue rather than null, and no
        /// consumer can tell that apart from a real value.
        /// </summary>
        [JsonProperty("value")]
        public bool Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }

    public class IntQueryEntry
    {
        [JsonConstructor]
        public IntQueryEntry()
        {
        }
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public int Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }

    public class LongQueryEntry
    {
        [JsonConstructor]public LongQueryEntry()
        {
        }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public long Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }

    public class DateQueryEntry
    {
        [JsonConstructor] public DateQueryEntry()
        {
        }

        [JsonProperty("key")]
        public string Key { get; set; }

        /// <summary>
        /// Json.NET writes and reads a DateTime according to its Kind, so whether the compared
        /// instant is UTC, local or unspecified depends on how the value was created or parsed.
        /// </summary>
        [JsonProperty("value")]
        public DateTime Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }

    public class SystemConnectionQuery
    {
        [JsonConstructor]public SystemConnectionQuery()
        {
        }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public SystemConnectionState Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }

    public class AssetPresenceQuery
    {
        [JsonConstructor]
        public AssetPresenceQuery()
        {
        }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public AssetPresenceStatus Value { get; set; }

        [JsonProperty("operation")]
        public QueryOperator Operation { get; set; }
    }

    /// <summary>
    /// Every member is a reference, so any field that is not being filtered stays null. The
    /// serializer's NullValueHandling decides whether such a null entry is omitted or sent as null.
    /// </summary>
    public class QueryAssetsFilter
    {
        [JsonConstructor]
        public QueryAssetsFilter()
        {
        }

        public StringQueryEntry SerialNumberQuery { get; set; }
        public StringQueryEntry ModelNameQuery { get; set; }
        public StringQueryEntry VendorNameQuery { get; set; }
        public StringQueryEntry NameQuery { get; set; }
        public StringQueryEntry FirmwareVersionQuery { get; set; }
        public StringQueryEntry HardwareVersionQuery { get; set; }
        public StringQueryEntry VisaResourceNameQuery { get; set; }
        public StringQueryEntry SystemNameQuery { get; set; }
        public StringQueryEntry MinionIdQuery { get; set; }
        public LongQueryEntry ModelNumberQuery { get; set; }
        public LongQueryEntry VendorNumberQuery { get; set; }
        /// <summary>
        /// This is the only int-typed term, while model and vendor numbers use LongQueryEntry to
        /// match the long? fields on AssetModel.
        /// </summary>
        public IntQueryEntry SlotNumberQuery { get; set; }
        public BoolQueryEntry SupportsSelfCalibrationQuery { get; set; }
        public BoolQueryEntry SupportsExternalCalibrationQuery { get; set; }
        public DateQueryEntry LastSelfCalibrationDateQuery { get; set; }
        public DateQueryEntry LastExternalCalibrationDateQuery { get; set; }
        public DateQueryEntry NextRecommendedCalibrationDateQuery { get; set; }
        public DateQueryEntry LastUpdatedTimestampQuery { get; set; }
        public SystemConnectionQuery SystemConnectionQuery { get; set; }
        public AssetPresenceQuery AssetPresenceQuery { get; set; }
    }
}
