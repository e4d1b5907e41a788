/*
 * Describes one asset as read from or written to JSON, with each property bound to an explicit
 * camelCase key by JsonProperty so the names do not depend on the serializer's naming settings.
 * Every property can hold null, so a key missing from the payload leaves it null instead of a type
 * default such as 0 or false. Nested models carry the location, sensor and calibration details.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public class AssetModel
    {
        /// <summary>
        /// Json.NET builds the object through this constructor and then assigns each key it finds
        /// through the setters, so keys absent from the JSON leave their properties null.
        /// </summary>
        [JsonConstructor] public AssetModel()
        {
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("serialNumber")]
        public string SerialNumber { get; set; }

        [JsonProperty("modelName")]
        public string ModelName { get; set; }

        [JsonProperty("modelNumber")]
        public long? ModelNumber { get; set; }

        [JsonProperty("vendorName")]
        public string VendorName { get; set; }

        [JsonProperty("vendorNumber")]
        public long? VendorNumber { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }


        [JsonProperty("firmwareVersion")]
        public string FirmwareVersion { get; set; }

        [JsonProperty("hardwareVersion")]
        public string HardwareVersion { get; set; }

        /// <summary>
        /// This is enum-typed, while AssetData.BusType is a long and AssetIdentification.BusType is
        /// a string, so the same bus type is held in three forms across these message types.
        /// </summary>
        [JsonProperty("busType")]
        public BusType? BusType { get; set; }

        [JsonProperty("visaResourceName")]
        public string VisaResourceName { get; set; }

        [JsonProperty("location")]
        public AssetLocation Location { get; set; }

        [JsonProperty("temperatureSensors")]
        public List<TemperatureSensor> TemperatureSensors { get; set; }

        [JsonProperty("supportsSelfCalibration")]
        public bool? SupportsSelfCalibration { get; set; }

        [JsonProperty("supportsExternalCalibration")]
        public bool? SupportsExternalCalibration { get; set; }

        [JsonProperty("selfCalibration")]
        public SelfCalibrationModel SelfCalibration { get; set; }

        [JsonProperty("externalCalibration")]
        public ExternalCalibrationModel ExternalCalibration { get; set; }

        [JsonProperty("calibrationStatus")]
        public CalibrationStatus? CalibrationStatus { get; set; }

        [JsonProperty("lastUpdatedTimestamp")]
        public DateTime? LastUpdatedTimestamp { get; set; }

        [JsonProperty("isNIAsset")]
        public bool? IsNIAsset { get; set; }

        [JsonProperty("keywords")]
        public List<string> Keywords { get; set; }

        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        [JsonProperty("workspace")]
        public string Workspace { get; set; }
    }
}
