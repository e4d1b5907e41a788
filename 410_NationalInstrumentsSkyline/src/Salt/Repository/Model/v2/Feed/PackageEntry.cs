namespace NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Contains information about a package.
    /// </summary>
    public class PackageEntry : ICloneable
    {
        /// <summary>
        /// Indicates the hardware and/or software architecture that a package or software installation file supports
        /// </summary>
        [JsonProperty("arch")]
        public string Arch { get; set; }

        /// <summary>
        /// Indicates that this package breaks the specified package. As new versions of packages are released, they may cause other packages to no longer function properly. This field indicates that the current package breaks those older packages, preventing them from being installed simultaneously
        /// </summary>
        [JsonProperty("breaks")]
        public List<string> Breaks { get; set; }

        /// <summary>
        /// Indicates that a package conflicts with another package
        /// </summary>
        [JsonProperty("conflicts")]
        public List<string> Conflicts { get; set; }

        /// <summary>
        /// Indicates the packages that are required for this software to function properly, and are therefore installed if missing. These are strict dependencies that may only be bypassed when the Package System is put into a mode that considers depends to be optional.
        /// </summary>
        [JsonProperty("depends")]
        public List<string> Depends { get; set; }

        /// <summary>
        /// Expanded descriptive text for package
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Indicates a more user meaningful overview of a package or software installation file
        /// </summary>
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Indicates a more user meaningful version number, that corresponds to the version field
        /// </summary>
        [JsonProperty("displayVersion")]
        public string DisplayVersion { get; set; }

        /// <summary>
        /// Indicates that this package enhances the specified package. This is similar to the suggests field, but allows the package to be used by the enhanced package. Note that this option does not include the package in automatic installation scenarios.
        /// </summary>
        [JsonProperty("enhances")]
        public List<string> Enhances { get; set; }

        /// <summary>
        /// Mark this software/package as being required for essential system operation. This will vary by system type, but generally includes the software necessary to put the system into production mode.
        /// </summary>
        [JsonProperty("essential")]
        public bool Essential { get; set; }

        /// <summary>
        /// The name of the package or software installation file. This may include a relative path to the file inside the directory indicated by the ni-release-apps-path property.
        /// </summary>
        [JsonProperty("fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Provides a list of the hardware that this software supports.
        /// </summary>
        [JsonProperty("hardwareSupport")]
        public List<string> HardwareSupport { get; set; }

        /// <summary>
        /// The url to the provider’s site
        /// </summary>
        [JsonProperty("homepage")]
        public string Homepage { get; set; }

        /// <summary>
        /// The total size, in kilobytes, of the expanded package or software once it is installed on the filesystem.
        /// </summary>
        [JsonProperty("installedSize")]
        public long InstalledSize { get; set; }

        /// <summary>
        /// The person responsible for integrating and building the packages from software installation materials created by the upstream developers.
        /// </summary>
        [JsonProperty("maintainer")]
        public string Maintainer { get; set; }

        /// <summary>
        /// Name of the package. Must be unique.
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// Package name of the package manager plugin that will be used to install this package. 
        /// </summary>
        [JsonProperty("plugin")]
        public string Plugin { get; set; }

        /// <summary>
        /// Indicates that this package must be installed completely and successfully before the installation or attempted installation of the current package may proceed.
        /// </summary>
        [JsonProperty("predepends")]
        public List<string> Predepends { get; set; }

        /// <summary>
        /// When not defined, the reaction is to consider it of optional priority.
        /// </summary>
        [JsonProperty("priority")]
        public string Priority { get; set; }

        /// <summary>
        /// Indicates that this package also provides another package
        /// </summary>
        [JsonProperty("provides")]
        public List<string> Provides { get; set; }

        /// <summary>
        /// Indicates packages that will be installed by default if available, but are not necessary for the package to operate
        /// </summary>
        [JsonProperty("recommends")]
        public List<string> Recommends { get; set; }

        /// <summary>
        /// Description of the modifications introduced by this version of the package
        /// </summary>
        [JsonProperty("releaseNotes")]
        public string ReleaseNotes { get; set; }

        /// <summary>
        /// Indicates packages that can be upgraded, replaced, or removed by this package
        /// </summary>
        [JsonProperty("replaces")]
        public List<string> Replaces { get; set; }

        /// <summary>
        /// Indicates that the package’s section matches an existing category on the local system. Can be used by user interfaces such as the Software Manager to classify the applications. May indicate multiple sections such as Development, Utilities, or Libraries.
        /// </summary>
        [JsonProperty("section")]
        public string Section { get; set; }

        /// <summary>
        /// The size, in kilobytes, of the package or software installation file before it has been installed
        /// </summary>
        [JsonProperty("size")]
        public long Size { get; set; }

        /// <summary>
        /// The original source code, from which the binary file was built
        /// </summary>
        [JsonProperty("source")]
        public string Source { get; set; }

        /// <summary>
        /// Indicates if the package is a store product
        /// </summary>
        [JsonProperty("storeProduct")]
        public bool StoreProduct { get; set; }

        /// <summary>
        /// Indicates packages that are related to this package, but this package will function correctly without the aid of these packages.
        /// </summary>
        [JsonProperty("suggests")]
        public List<string> Suggests { get; set; }

        /// <summary>
        /// Keywords related to the package. Expected to be chosen from standard lists
        /// </summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        /// <summary>
        /// Set to false if the package should normally be hidden from the user
        /// </summary>
        [JsonProperty("userVisible")]
        public bool UserVisible { get; set; }

        /// <summary>
        /// Specifies the version of the package, including epoch, upstream version, and release. The exact format of version depends on the specific install/uninstall plugin.
        /// </summary>
        [JsonProperty("version", Required = Required.Always)]
        public string Version { get; set; }

        /// <summary>
        /// Clone null constructor method.
        /// </summary>
        /// <returns>Cloned object.</returns>
        public object Clone()
        {
            return new PackageEntry();
        }
    }
}
