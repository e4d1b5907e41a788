using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.RealTime.SourceModel
{
    /// <summary>
    /// Represents the .NET RealTime Module namespace schema.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(XmlNamespaceName, CurrentVersion)]
    public sealed class RealTimeNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The XmlNamespaceName .
        /// </summary>
        public const string XmlNamespaceName = "http://www.instrumentvendor.example/LabVIEW.RealTime";
        /// <summary>
        /// This version is written to the ParsableNamespaceSchema attribute and is also parsed into
        /// Version in the constructor. A single constant keeps the two values the same.
        /// </summary>
        private const string CurrentVersion = "4.8.0f0";
        /// <summary>
        /// The static namespace object.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(XmlNamespaceName);

        /// <summary>
        /// Creates a new instance of <see cref="NamespaceSchema"/>.
        /// </summary>
        public RealTimeNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            // Content stamped from 4.8.0d0 up to CurrentVersion is accepted as compatible. Raising
            // this floor stops older saved content from counting as compatible with this schema.
            OldestCompatibleVersion = "4.8.0d0".Parse();
        }

        /// <inheritdoc/>
        public override string NamespaceName => XmlNamespaceName;

        /// <inheritdoc/>
        public override string FeatureSetName => "Real Time";
    }
}
