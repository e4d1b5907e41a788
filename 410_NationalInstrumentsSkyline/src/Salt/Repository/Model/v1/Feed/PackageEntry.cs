namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Feed
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Class to capture a package.
    /// </summary>
    public class PackageEntry : ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageEntry"/> class.
        /// </summary>
        public PackageEntry()
        {
        }

        /// <summary>
        /// Gets or sets the Architecture
        /// </summary>
        [JsonProperty(PropertyName = "arch")]
        public string Arch { get; set; }

        /// <summary>
        /// Gets or sets the Breaks
        /// </summary>
        [JsonProperty(PropertyName = "breaks")]
        public List<string> Breaks { get; set; }

        /// <summary>
        /// Gets or sets the Conflicts
        /// </summary>
        [JsonProperty(PropertyName = "conflicts")]
        public List<string> Conflicts { get; set; }

        /// <summary>
        /// Gets or sets the Depends
        /// </summary>
        [JsonProperty(PropertyName = "depends")]
        public List<string> Depends { get; set; }

        /// <summary>
        /// Gets or sets the Description
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the DisplayName
        /// </summary>
        [JsonProperty(PropertyName = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the DisplayVersion
        /// </summary>
        [JsonProperty(PropertyName = "displayVersion")]
        public string DisplayVersion { get; set; }

        /// <summary>
        /// Gets or sets the Enhances
        /// </summary>
        [JsonProperty(PropertyName = "enhances")]
        public List<string> Enhances { get; set; }

        /// <summary>
        /// Gets or sets the Essential
        /// </summary>
        [JsonProperty(PropertyName = "essential")]
        public bool Essential { get; set; }

        /// <summary>
        /// Gets or sets the fileName
        /// </summary>
        [JsonProperty(PropertyName = "fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the HardwareSupport
        /// </summary>
        [JsonProperty(PropertyName = "hardwareSupport")]
        public List<string> HardwareSupport { get; set; }

        /// <summary>
        /// Gets or sets the Homepage
        /// </summary>
        [JsonProperty(PropertyName = "homepage")]
        public string Homepage { get; set; }

        /// <summary>
        /// Gets or sets the InstalledSize
        /// </summary>
        [JsonProperty(PropertyName = "installedSize")]
        public long InstalledSize { get; set; }

        /// <summary>
        /// Gets or sets the Maintainer
        /// </summary>
        [JsonProperty(PropertyName = "maintainer")]
        public string Maintainer { get; set; }

        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the plugin of the repo
        /// </summary>
        [JsonProperty(PropertyName = "plugin")]
        public string Plugin { get; set; }

        /// <summary>
        /// Gets or sets the Pre-Depends
        /// </summary>
        [JsonProperty(PropertyName = "predepends")]
        public List<string> Predepends { get; set; }

        /// <summary>
        /// Gets or sets the Priority
        /// </summary>
        [JsonProperty(PropertyName = "priority")]
        public string Priority { get; set; }

        /// <summary>
        /// Gets or sets the Provides
        /// </summary>
        [JsonProperty(PropertyName = "provides")]
        public List<string> Provides { get; set; }

        /// <summary>
        /// Gets or sets the Recommends
        /// </summary>
        [JsonProperty(PropertyName = "recommends")]
        public List<string> Recommends { get; set; }

        /// <summary>
        /// Gets or sets the Release Notes
        /// </summary>
        [JsonProperty(PropertyName = "releaseNotes")]
        public string ReleaseNotes { get; set; }

        /// <summary>
        /// Gets or sets the Replaces
        /// </summary>
        [JsonProperty(PropertyName = "replaces")]
        public List<string> Replaces { get; set; }

        /// <summary>
        /// Gets or sets the Section
        /// </summary>
        [JsonProperty(PropertyName = "section")]
        public string Section { get; set; }

        /// <summary>
        /// Gets or sets the Size
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public long Size { get; set; }

        /// <summary>
        /// Gets or sets the Source
        /// </summary>
        [JsonProperty(PropertyName = "source")]
        public string Source { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether StoreProduct.
        /// </summary>
        [JsonProperty(PropertyName = "storeProduct")]
        public bool StoreProduct { get; set; }

        /// <summary>
        /// Gets or sets the Suggests
        /// </summary>
        [JsonProperty(PropertyName = "suggests")]
        public List<string> Suggests { get; set; }

        /// <summary>
        /// Gets or sets the Tags
        /// </summary>
        [JsonProperty(PropertyName = "tags")]
        public List<string> Tags { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the package is user visible
        /// </summary>
        [JsonProperty(PropertyName = "userVisible")]
        public bool UserVisible { get; set; }

        /// <summary>
        /// Gets or sets the Version
        /// </summary>
        [JsonProperty(PropertyName = "version", Required = Required.Always)]
        public string Version { get; set; }

        /// <summary>
        /// Clone method for the package entry
        /// </summary>
        /// <returns>The clone.</returns>
        public object Clone()
        {
            // MemberwiseClone copies strings and numbers, but the List properties such as Depends
            // and Tags stay shared with the source.
            return this.MemberwiseClone();
        }
    }
}
