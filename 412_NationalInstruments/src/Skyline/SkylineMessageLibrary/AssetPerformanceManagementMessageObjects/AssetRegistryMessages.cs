/*
 * Defines the JSON shapes for registering and updating assets. AssetData nests self-calibration
 * and external-calibration entries, and each of these, like AssetData itself, can carry a list of
 * named temperature readings. AssetUpdateProperties pairs an AssetIdentification with key/value
 * Property items. Every member has an explicit JsonProperty key, and Json.NET builds each object
 * through its parameterless constructor before setting members.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public class TemperatureData
    {
        [JsonConstructor] public TemperatureData()
        {
        }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// This double is not nullable, so a missing reading deserializes as 0.
        /// </summary>
        [JsonProperty("reading")]
        public double Reading { get; set; }
    }

    public class ExternalCalibrationData
    {
        [JsonConstructor] public ExternalCalibrationData()
        {
        }

        /// <summary>
        /// Both dates are kept as strings, and these types do no parsing or format checking of
        /// them.
        /// </summary>
        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("nextRecommendedDate")]
        public string NextRecommendedDate { get; set; }

        [JsonProperty("recommendedInterval")]
        public int RecommendedInterval { get; set; }

        [JsonProperty("isLimited")]
        public bool IsLimited { get; set; }

        [JsonProperty("supportsLimited")]
        public bool SupportsLimited { get; set; }

        [JsonProperty("supportsWrite")]
        public bool SupportsWrite { get; set; }

        /// <summary>
        /// This list is separate from AssetData.TemperatureInfo, so readings can be attached to the
        /// calibration entry, to the asset, or to both.
        /// </summary>
        [JsonProperty("temperatureInfo")]
        public List<TemperatureData> TemperatureInfo { get; set; }

        [JsonProperty("checksum")]
        public string Checksum { get; set; }

        [JsonProperty("comments")]
        public string Comments { get; set; }
    }

    public class SelfCalibrationData
    {
        [JsonConstructor] public SelfCalibrationData()
        {
        }

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("isLimited")]
        public bool IsLimited { get; set; }

        [JsonProperty("temperatureInfo")]
        public List<TemperatureData> TemperatureInfo { get; set; }
    }

    public class AssetData
    {
        [JsonConstructor] public AssetData()
        {
        }

        [JsonProperty("resourceUri")]
        public string ResourceUri { get; set; }

        [JsonProperty("serialNumber")]
        public string SerialNumber { get; set; }

        [JsonProperty("vendorName")]
        public string VendorName { get; set; }

        [JsonProperty("vendorNumber")]
        public long? VendorNumber { get; set; }

        [JsonProperty("modelName")]
        public string ModelName { get; set; }

        [JsonProperty("modelNumber")]
        public long? ModelNumber { get; set; }

        /// <summary>
        /// Bus type is held as a raw long here, while AssetModel uses a nullable BusType enum and
        /// AssetIdentification uses a string, so this type applies no enum checking to the value.
        /// </summary>
        [JsonProperty("busType")]
        public long BusType { get; set; }

        /// <summary>
        /// Unlike the nullable flags on AssetModel, these flags default to false when absent,
        /// whether or not the matching entry object is present.
        /// </summary>
        [JsonProperty("supportsSelfCalibration")]
        public bool SupportsSelfCalibration { get; set; }

        [JsonProperty("selfCalibrationEntry")]
        public SelfCalibrationData SelfCalibrationEntry { get; set; }

        [JsonProperty("supportsExternalCalibration")]
        public bool SupportsExternalCalibration { get; set; }

        [JsonProperty("externalCalibrationEntry")]
        public ExternalCalibrationData ExternalCalibrationEntry { get; set; }

        [JsonProperty("temperatureInfo")]
        public List<TemperatureData> TemperatureInfo { get; set; }
    }

    /// <summary>
    /// Identifies an asset by model, vendor, serial and bus fields only. AssetUpdateProperties
    /// reuses it, and so does AssetUtilizationModel for both the controller and the listed assets.
    /// </summary>
    public class AssetIdentification
    {
        [JsonConstructor] public AssetIdentification()
        {
        }

        [JsonProperty("modelName")]
        public string ModelName { get; set; }

        [JsonProperty("modelNumber")]
        public long? ModelNumber { get; set; }

        [JsonProperty("serialNumber")]
        public string SerialNumber { get; set; }

        [JsonProperty("vendorName")]
        public string VendorName { get; set; }

        [JsonProperty("vendorNumber")]
        public long? VendorNumber { get; set; }

        [JsonProperty("busType")]
        public string BusType { get; set; }
    }

    public class Property
    {
        [JsonConstructor] public Property() { }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    public class AssetUpdateProperties
    {
        [JsonConstructor] public AssetUpdateProperties() { }

        [JsonProperty("assetIdentification")]
        public AssetIdentification AssetIdentification { get; set; }

        /// <summary>
        /// This is a list of Property pairs rather than the dictionary used by AssetModel, so
        /// duplicate keys can occur and their order is kept.
        /// </summary>
        [JsonProperty("properties")]
        public List<Property> Properties { get; set; }
    }
}
