/*
 * Defines response models for systems-management calls: discovered systems, per-package metadata,
 * minion registration, per-system info results, and a package list response. The package models
 * are bound to JSON through Newtonsoft attributes. The other models carry no JSON attributes and
 * are filled by the conversion helpers.
 */
using Newtonsoft.Json;
using NationalInstruments.SystemsManagement.MessageObjects;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Sms.Model
{
    /// <summary>
    /// Status code plus the discovered systems, already converted to SystemInfoModel.
    /// </summary>
    public class DiscoveredSystemsResponseModel
    {
        public int StatusCode { get; set; }
        public IEnumerable<SystemInfoModel> Result { get; set; }
    }

    /// <summary>
    /// Package metadata read from camelCase JSON keys. Only name and version are Required.Always,
    /// so Json.NET throws when either is missing or null. Absent optional keys leave strings and
    /// lists null, sizes 0 and flags false.
    /// </summary>
    public class PackageResultModel
    {
        [JsonProperty("arch")]
        public string Arch { get; set; }

        [JsonProperty("breaks")]
        public List<string> Breaks { get; set; }

        [JsonProperty("conflicts")]
        public List<string> Conflicts { get; set; }

        [JsonProperty("depends")]
        public List<string> Depends { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("displayVersion")]
        public string DisplayVersion { get; set; }

        [JsonProperty("enhances")]
        public List<string> Enhances { get; set; }

        [JsonProperty("essential")]
        public bool Essential { get; set; }

        [JsonProperty("fileName")]
        public string FileName
        { get; set; }

        [JsonProperty("hardwareSupport")]
        public List<string> HardwareSupport { get; set; }

        [JsonProperty("homepage")]
        public string Homepage { get; set; }

        /// <summary>
        /// Sizes use long so package sizes above the int range still deserialize.
        /// </summary>
        [JsonProperty("installedSize")]
        public long InstalledSize { get; set; }

        [JsonProperty("maintainer")]
        public string Maintainer { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("plugin")]
        public string Plugin { get; set; }

        [JsonProperty("predepends")]
        public List<string> Predepends { get; set; }

        [JsonProperty("priority")]
        public string Priority { get; set; }

        [JsonProperty("provides")]
        public List<string> Provides { get; set; }

        [JsonProperty("recommends")]
        public List<string> Recommends { get; set; }

        [JsonProperty("releaseNotes")]
        public string ReleaseNotes { get; set; }

        [JsonProperty("replaces")]
        public List<string> Replaces { get; set; }

        [JsonProperty("section")]
        public string Section { get; set; }

        [JsonProperty("size")]
        public long Size { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }

        [JsonProperty("storeProduct")]
        public bool StoreProduct { get; set; }

        [JsonProperty("suggests")]
        public List<string> Suggests { get; set; }

        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        [JsonProperty("userVisible")]
        public bool UserVisible { get; set; }

        [JsonProperty("version", Required = Required.Always)]
        public string Version { get; set; }
    }

    /// <summary>
    /// Registration returns a status code and a request id; ToRegisterMinionResponseModel reads the
    /// id from the message result.
    /// </summary>
    public class RegisterMinionResponseModel
    {
        public int StatusCode { get; set; }
        public string RequestId { get; set; }
    }

    /// <summary>
    /// Pairs the credentials used for one info request with its result; SystemInfoModelResult may
    /// be null, and the converters carry that null through.
    /// </summary>
    public class SystemsInfoResultModel
    {
        public SystemCredentialsModel SystemCredentialsModelRequest { get; set; }

        public SystemInfoModel SystemInfoModelResult { get; set; }

        public int StatusCode { get; set; }
    }

    /// <summary>
    /// Top-level package response; unlike the package fields, its keys are snake_case result and
    /// status_code.
    /// </summary>
    public class PackageResponseModel
    {
        [JsonProperty("result")]
        public List<PackageResultModel> Result { get; set; }

        [JsonProperty("status_code")]
        public int StatusCode { get; set; }
    }
}
