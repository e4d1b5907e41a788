using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The schema of a persisted XML namespace: its current version, the oldest saved version it still reads
    /// (<see cref="OldestCompatibleVersion"/>), the oldest version of the application that reads what it saves
    /// (<see cref="OldestParsableVersion"/>), and the mutations that bring older content forward. A schema is exported
    /// with <see cref="ParsableNamespaceSchemaAttribute"/>.
    /// </summary>
    public abstract partial class NamespaceSchema : INamespaceSchema
    {
        /// <summary>The version before any version: a namespace that was never changed.</summary>
        public static readonly Version VersionZero = new Version(0, 0, 0, 0);

        /// <summary>
        /// Initializes the schema of a namespace declared by an assembly; its versions start at <see cref="VersionZero"/>.
        /// </summary>
        /// <param name="assembly">The assembly that declares the namespace.</param>
        protected NamespaceSchema(Assembly assembly)
        {
            var fileVersion = assembly?.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;
            Version parsed;
            AssemblyFileVersion = fileVersion != null && Version.TryParse(fileVersion, out parsed) ? parsed : assembly?.GetName().Version ?? VersionZero;
            Version = VersionZero;
            OldestCompatibleVersion = VersionZero;
            OldestParsableVersion = VersionZero;
        }

        /// <inheritdoc />
        public Version Version { get; protected set; }

        /// <inheritdoc />
        public Version OldestCompatibleVersion { get; protected set; }

        /// <inheritdoc />
        public Version OldestParsableVersion { get; protected set; }

        /// <inheritdoc />
        public Version AssemblyFileVersion { get; }

        /// <inheritdoc />
        public abstract string FeatureSetName { get; }

        /// <inheritdoc />
        public virtual Uri FeatureSetUrl => null;

        /// <inheritdoc />
        public abstract string NamespaceName { get; }

        /// <inheritdoc />
        public virtual bool IgnoreUnknownContent => false;

        /// <inheritdoc />
        public virtual string MutationNamespaceName => NamespaceName;

        /// <inheritdoc />
        public virtual IEnumerable<IXmlMutation> Mutations => Enumerable.Empty<IXmlMutation>();

        /// <inheritdoc />
        public IParsableNamespaceSchema CreateParsableNamespace() => new ParsableNamespaceSchema(this);

        /// <summary>
        /// Tells how content of this namespace saved at a version can be read.
        /// </summary>
        /// <param name="currentNamespaceVersion">The version the content was saved at (null: the namespace is absent).</param>
        /// <param name="oldestParsableVersion">The oldest version the content says can read it.</param>
        /// <returns>The same version: identical; an older one this schema still reads: brought forward by its
        /// mutations; one older than <see cref="OldestCompatibleVersion"/>: incompatible; a newer one this version can
        /// read (its oldest parsable version is no newer than this): read, its unknown content kept; else incompatible.</returns>
        public ParsableNamespaceCompatibility CheckCompatibility(Version currentNamespaceVersion, Version oldestParsableVersion)
        {
            if (currentNamespaceVersion == null)
            {
                return ParsableNamespaceCompatibility.Missing;
            }
            if (currentNamespaceVersion == Version)
            {
                return ParsableNamespaceCompatibility.Identical;
            }
            if (currentNamespaceVersion < Version)
            {
                return currentNamespaceVersion < OldestCompatibleVersion
                    ? ParsableNamespaceCompatibility.IncompatibleWithPastContent
                    : ParsableNamespaceCompatibility.CompatibleWithForwardMutations;
            }
            return (oldestParsableVersion ?? currentNamespaceVersion) <= Version
                ? ParsableNamespaceCompatibility.CompatibleWithUnknownContent
                : ParsableNamespaceCompatibility.IncompatibleWithFutureContent;
        }

        /// <summary>
        /// The namespace as a file declares it (its name and versions, no content of its own).
        /// </summary>
        private sealed class ParsableNamespaceSchema : IParsableNamespaceSchema
        {
            private readonly NamespaceSchema _schema;

            public ParsableNamespaceSchema(NamespaceSchema schema)
            {
                _schema = schema;
            }

            public Version Version => _schema.Version;

            public Version OldestCompatibleVersion => _schema.OldestCompatibleVersion;

            public Version OldestParsableVersion => _schema.OldestParsableVersion;

            public Version AssemblyFileVersion => _schema.AssemblyFileVersion;

            public string FeatureSetName => _schema.FeatureSetName;

            public Uri FeatureSetUrl => _schema.FeatureSetUrl;

            public string NamespaceName => _schema.NamespaceName;

            public bool IgnoreUnknownContent => _schema.IgnoreUnknownContent;

            public string MutationNamespaceName => _schema.MutationNamespaceName;

            public IEnumerable<IXmlMutation> Mutations => _schema.Mutations;

            public XName Name => XName.Get(nameof(NamespaceSchema), _schema.NamespaceName);

            public IEnumerable<SerializablePropertySymbol> SerializableSymbols => Enumerable.Empty<SerializablePropertySymbol>();

            public IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility =>
                new[] { new ParsableNamespaceVersionCompatibility(_schema.NamespaceName, _schema.OldestCompatibleVersion) };

            public IParsableNamespaceSchema CreateParsableNamespace() => this;

            public ParsableNamespaceCompatibility CheckCompatibility(Version currentNamespaceVersion, Version oldestParsableVersion) =>
                _schema.CheckCompatibility(currentNamespaceVersion, oldestParsableVersion);

            public void AddParsedComponent(IParsable component)
            {
            }

            public IEnumerable<IParsable> ComponentsForGenerate(IParsableGenerationOptions options) => Enumerable.Empty<IParsable>();

            public IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(IParsableGenerationOptions options) =>
                Enumerable.Empty<KeyValuePair<PropertySymbol, object>>();

            public bool DoNotGenerateThisComponent(IParsableGenerationOptions options) => false;
        }
    }

    /// <summary>
    /// Exports a <see cref="NamespaceSchema"/> as the schema of its namespace, at its current version.
    /// </summary>
    [System.ComponentModel.Composition.MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ParsableNamespaceSchemaAttribute : System.ComponentModel.Composition.ExportAttribute
    {
        /// <summary>
        /// Exports a namespace schema.
        /// </summary>
        /// <param name="namespaceName">The namespace.</param>
        /// <param name="schemaVersion">Its current version.</param>
        public ParsableNamespaceSchemaAttribute(string namespaceName, string schemaVersion)
            : base(typeof(INamespaceSchema))
        {
            NamespaceName = namespaceName;
            SchemaVersion = schemaVersion;
        }

        /// <summary>Gets the namespace.</summary>
        public string NamespaceName { get; }

        /// <summary>Gets its current version.</summary>
        public string SchemaVersion { get; }
    }
}
