using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Package
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class PackageResponse
    {
        /// <summary>
        /// Package architecture
        /// </summary>
        [JsonProperty("arch")]
        public string Arch { get; set; }
    
        /// <summary>
        /// A list of packages that the current package breaks.
        /// </summary>
        [JsonProperty("breaks")]
        public List<string> Breaks { get; set; }
    
        /// <summary>
        /// A list of packages that the current package conflicts with.
        /// </summary>
        [JsonProperty("conflicts")]
        public List<string> Conflicts { get; set; }
    
        /// <summary>
        /// A list of packages that the current package depends on.
        /// </summary>
        [JsonProperty("depends")]
        public List<string> Depends { get; set; }
    
        /// <summary>
        /// Package description.
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }
    
        /// <summary>
        /// A space separated translated description fields.
        /// </summary>
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }
    
        /// <summary>
        /// A space separated translated version fields.
        /// </summary>
        [JsonProperty("displayVersion")]
        public string DisplayVersion { get; set; }
    
        /// <summary>
        /// A list of packages that the current package enhances.
        /// </summary>
        [JsonProperty("enhances")]
        public List<string> Enhances { get; set; }
    
        /// <summary>
        /// A flag indicating whether the package is essential for proper package management operation.
        /// </summary>
        [JsonProperty("essential")]
        public bool? Essential { get; set; }
    
        /// <summary>
        /// The package file name in the filesystem.
        /// </summary>
        [JsonProperty("fileName")]
        public string FileName { get; set; }
    
        /// <summary>
        /// A list of driver software package names. These packages will be pre-downloaded onto this system during all downloads if this package is installed or selected for installation.
        /// </summary>
        [JsonProperty("hardwareSupport")]
        public List<string> HardwareSupport { get; set; }
    
        /// <summary>
        /// Home page of the software package.
        /// </summary>
        [JsonProperty("homepage")]
        public string Homepage { get; set; }
    
        /// <summary>
        /// An estimate of the disk space, in KB, this package requires when it is installed.
        /// </summary>
        [JsonProperty("installedSize")]
        public long? InstalledSize { get; set; }
    
        /// <summary>
        /// Maintainer
        /// </summary>
        [JsonProperty("maintainer")]
        public string Maintainer { get; set; }
    
        /// <summary>
        /// Package name
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }
    
        /// <summary>
        /// A plugin associated with the current package.
        /// </summary>
        [JsonProperty("plugin")]
        public string Plugin { get; set; }
    
        /// <summary>
        /// A list of packages that must be installed before this package can be installed.
        /// </summary>
        [JsonProperty("predepends")]
        public List<string> Predepends { get; set; }
    
        /// <summary>
        /// A priority of the package. Possible values: required, important, standard, optional, extra.
        /// </summary>
        [JsonProperty("priority")]
        public string Priority { get; set; }
    
        /// <summary>
        /// A list of packages that the current package provides.
        /// </summary>
        [JsonProperty("provides")]
        public List<string> Provides { get; set; }
    
        /// <summary>
        /// A list of packages that the current package recommends to install.
        /// </summary>
        [JsonProperty("recommends")]
        public List<string> Recommends { get; set; }
    
        /// <summary>
        /// Release notes of the package.
        /// </summary>
        [JsonProperty("releaseNotes")]
        public string ReleaseNotes { get; set; }
    
        /// <summary>
        /// A list of packages that are replaced by the current package and can be removed after installing the current package.
        /// </summary>
        [JsonProperty("replaces")]
        public List<string> Replaces { get; set; }
    
        /// <summary>
        /// This package section. Possible values - axi, axp, base,  tools, rt, programming, other.
        /// </summary>
        [JsonProperty("section")]
        public string Section { get; set; }
    
        /// <summary>
        /// The size of the file, in KB
        /// </summary>
        [JsonProperty("size")]
        public long? Size { get; set; }
    
        /// <summary>
        /// The file name of a source tarball, when present.
        /// </summary>
        [JsonProperty("source")]
        public string Source { get; set; }
    
        /// <summary>
        /// Indicates that the package installs software that is in an external store and may have a different license than other packages.
        /// </summary>
        [JsonProperty("storeProduct")]
        public bool? StoreProduct { get; set; }
    
        /// <summary>
        /// A list of packages that the current package suggests to install.
        /// </summary>
        [JsonProperty("suggests")]
        public List<string> Suggests { get; set; }
    
        /// <summary>
        /// A list of user defined tag strings. Keywords must be separated by comma(s).
        /// </summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }
    
        /// <summary>
        /// Indicates whether or not the package shows up in uservisible installers.
        /// </summary>
        [JsonProperty("uservisible")]
        public bool? Uservisible { get; set; }
    
        /// <summary>
        /// Package version
        /// </summary>
        [JsonProperty("version", Required = Required.Always)]
        public string Version { get; set; }
    
    }
}
