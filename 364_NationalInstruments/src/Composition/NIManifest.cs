using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Descriptor class that defines data for components created using the composition framework.
    /// </summary>
    [Serializable]
    public sealed class NIManifest : IXmlSerializable
    {
        /// <summary>
        /// The standard extension for a nimanifest file
        /// </summary>
        public const string Extension = ".nimanifest";

        /// <summary>
        /// These fields are excluded from binary serialization, so Version and the file path are
        /// lost in a round trip through that path, while XML carries the version.
        /// </summary>
        [NonSerialized]
        private Version _version;

        [NonSerialized]
        private string _filePath;

        /// <summary>
        /// Initializes a new instance of the NIManifest class for serialization purposes.
        /// </summary>
        public NIManifest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the NIManifest class.
        /// </summary>
        /// <param name="name">Name of the component.</param>
        /// <param name="version">Version of the component.</param>
        /// <param name="architecture">Architecture of the component.</param>
        /// <param name="description">Description of the component.</param>
        /// <param name="displayName">Name to be displayed in a UI.</param>
        /// <param name="maintainerName">Maintainer of the nimanifest.</param>
        /// <param name="displayVersion">Version to be displayed in a UI</param>
        public NIManifest(string name, Version version, NIManifestArchitecture architecture, string description, string displayName, string maintainerName, string displayVersion)
        {
            Name = name;
            Version = version;
            Architecture = architecture;
            Description = description;
            DisplayName = displayName;
            MaintainerName = maintainerName;
            DisplayVersion = displayVersion;
        }

        /// <summary>
        /// Gets the name of a composed component.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the version of a composed component.
        /// </summary>
        public Version Version
        {
            get { return _version; }
            private set { _version = value; }
        }

        /// <summary>
        /// Gets the architecutre for the component.
        /// </summary>
        public NIManifestArchitecture Architecture { get; private set; }

        /// <summary>
        /// Gets the description of the nimanifest.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the name that should be displayed for this component.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets the maintainer name.
        /// </summary>
        public string MaintainerName { get; private set; }

        /// <summary>
        /// Gets the version to be displayed on the UI.
        /// </summary>
        public string DisplayVersion { get; set; }

        /// <summary>
        /// Gets or sets the product the packaged content supports (the distribution build records the application it was
        /// built with); null when not given.
        /// </summary>
        public string SoftwareSupportProduct { get; set; }

        /// <summary>
        /// Gets or sets the version of <see cref="SoftwareSupportProduct"/>; null when not given.
        /// </summary>
        public string SoftwareSupportProductVersion { get; set; }

        /// <summary>
        /// Reads a manifest file (its file path is the one the manifest reports).
        /// </summary>
        /// <param name="manifestFilePath">The path of the manifest file.</param>
        /// <returns>The manifest.</returns>
        public static NIManifest Load(string manifestFilePath)
        {
            return ComponentLocation.ReadManifest(manifestFilePath);
        }

        /// <summary>
        /// Adds this definition's fields to the specified metadata dictionary.
        /// </summary>
        public void AddToMetadata(IDictionary<string, object> metadata)
        {
            // Dictionary Add throws if any key already exists, so this can run only once against a
            // given dictionary.
            metadata.Add("NIManifestName", Name);
            metadata.Add("NIManifestVersion", Version);
            metadata.Add("NIManifestArchitecture", Architecture);
            metadata.Add("NIManifestDescription", Description);
            // The file path is set only by ReadXml from the reader's base URI, so it is null for
            // instances built by the constructor.
            metadata.Add("NIManifestFilePath", _filePath);
            metadata.Add("NIManifestDisplayName", DisplayName);
            metadata.Add("NIManifestMaintainerName", MaintainerName);
            metadata.Add("NIManifestDisplayVersion", DisplayVersion);
        }

        /// <summary>
        /// Gets the XML schema of the object.
        /// </summary>
        /// <returns>Always returns null.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Initializes this instance, using data read from an XML stream.
        /// </summary>
        /// <param name="reader">The XML stream to deserialize data from.</param>
        public void ReadXml(XmlReader reader)
        {
            Name = reader["Name"];
            // A missing Version attribute leaves Version null, which makes WriteXml throw on that
            // instance.
            if (reader["Version"] != null)
            {
                Version = reader["Version"].ParseDebianVersion();
            }
            if (!string.IsNullOrEmpty(reader.BaseURI))
            {
                // The base URI is turned into a local file system path, which is what
                // NIManifestFilePath later exposes.
                _filePath = new Uri(reader.BaseURI).LocalPath;
            }

            // Architecture is required: a missing attribute or an unknown name makes Enum.Parse
            // throw and aborts the read.
            Architecture = (NIManifestArchitecture)Enum.Parse(typeof(NIManifestArchitecture), reader["Architecture"]);

            DisplayName = reader["DisplayName"];
            MaintainerName = reader["MaintainerName"];
            DisplayVersion = reader["DisplayVersion"];
            SoftwareSupportProduct = reader["SoftwareSupportProduct"];
            SoftwareSupportProductVersion = reader["SoftwareSupportProductVersion"];

            // The description sits in a child element; the extra Read moves from the element onto
            // its text node before Value is taken.
            if (reader.ReadToDescendant("Description"))
            {
                reader.Read();
                Description = reader.Value;
            }
        }

        /// <summary>
        /// Serializes this instance, placing serialized data in an XML stream.
        /// </summary>
        /// <param name="writer">The XML stream to serialized data to.</param>
        public void WriteXml(XmlWriter writer)
        {
            // The format version is always written as 1.1, without regard to what version the file
            // was read from.
            writer.WriteAttributeString("NIManifestFileVersion", new Version(1, 1).ToString());
            writer.WriteAttributeString("Name", Name);
            writer.WriteAttributeString("Version", Version.ToString());
            writer.WriteAttributeString("Architecture", Architecture.ToString());
            writer.WriteAttributeString("DisplayVersion", DisplayVersion);
            writer.WriteAttributeString("DisplayName", DisplayName);
            writer.WriteAttributeString("MaintainerName", MaintainerName);
            if (!string.IsNullOrEmpty(SoftwareSupportProduct))
            {
                writer.WriteAttributeString("SoftwareSupportProduct", SoftwareSupportProduct);
                writer.WriteAttributeString("SoftwareSupportProductVersion", SoftwareSupportProductVersion ?? string.Empty);
            }

            // In a separate element to prevent XmlWriter from writing action characters to the output and prevent the writer from altering the whitespace within the element's body.
            writer.WriteStartElement("Description");
            writer.WriteString(Description);
            writer.WriteEndElement();
        }
    }
}
