using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents the target specific build output for a component source and target.
    /// </summary>
    public class BuildOutput : UserSetting
    {
        /// <summary>
        /// Fields start empty rather than null so the Equals calls in the setters and StartsWith in
        /// AddBuildArtifact never run on null.
        /// </summary>
        private string _outputDirectory = string.Empty;
        private string _componentSubtypeIdentifier = string.Empty;

        private List<string> _builtArtifacts = new List<string>();

        /// <summary>
        /// An empty built asset
        /// </summary>
        public new static readonly BuildOutput Empty = new BuildOutput();

        /// <summary>
        /// The XML element name for this type.
        /// </summary>
        public const string ElementName = "BuildOutput";

        /// <summary>
        /// Property symbol for the output directory.
        /// </summary>
        public static readonly PropertySymbol OutputDirectorySymbol = ExposeStaticProperty<BuildOutput>(
            nameof(OutputDirectory),
            n => n.OutputDirectory,
            (n, value) => n.OutputDirectory = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Property symbol for the component subtype version.
        /// </summary>
        public static readonly PropertySymbol ComponentSubtypeIdentifierPropertySymbol = ExposeStaticProperty<BuildOutput>(
            nameof(ComponentSubtypeIdentifier),
            n => n.ComponentSubtypeIdentifier,
            (n, value) => n.ComponentSubtypeIdentifier = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Property symbol for the build artifacts.
        /// </summary>
        public static readonly PropertySymbol BuiltArtifactsProperty = ExposeStaticProperty<BuildOutput>(
            nameof(BuiltArtifacts),
            n => n.BuiltArtifacts,
            (n, value) => n.BuiltArtifacts = (IEnumerable<string>)value,
            new PathEnumerableSerializer(),
            Enumerable.Empty<string>());

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.gcomponent.example/GComponent.xsd");
        /// <summary>
        /// The friendly name of the build output directory.  This is the same name used 
        /// to determine the directory path.
        /// </summary>
        public string BuildOutputName => LongPath.GetFileName(_outputDirectory) ?? string.Empty;

        /// <summary>
        /// The artifacts of the build output.
        /// </summary>
        public IEnumerable<string> BuiltArtifacts
        {
            // The live list is returned, so callers see later additions and removals without
            // taking a copy.
            get { return _builtArtifacts; }
            set
            {
                // Clearing and refilling keeps the same list instance; changes here are not
                // enlisted in the transaction, unlike the other setters.
                var artifacts = value.ToList();
                _builtArtifacts.Clear();
                _builtArtifacts.AddRange(artifacts);
            }
        }

        /// <summary> 
        /// Build output main directory, contains temporary output and final output.
        /// </summary> 
        public string OutputDirectory
        {
            get { return _outputDirectory; }

            set
            {
                // The property change is enlisted only when the value actually differs, which
                // avoids empty transaction entries. A null value makes Equals return false and is
                // stored.
                if (!_outputDirectory.Equals(value))
                {
                    _outputDirectory = value;
                    this.TransactionRecruiter.EnlistPropertyChanged(this, nameof(OutputDirectory));
                }
            }
        }

        /// <summary>
        /// Version of the component subtype.
        /// </summary>
        public string ComponentSubtypeIdentifier
        {
            get { return _componentSubtypeIdentifier; }
            set
            {
                if (!string.Equals(_componentSubtypeIdentifier, value))
                {
                    _componentSubtypeIdentifier = value;
                    this.TransactionRecruiter.EnlistPropertyChanged(this, nameof(ComponentSubtypeIdentifier));
                }
            }
        }

        /// <summary>
        /// Absolute path to the build output directory.
        /// </summary>
        public string FullPath
        {
            // The stored directory may be relative; the project storage manager turns it into an
            // absolute path, so this needs the setting to be inside a project.
            get { return Project.GetProject(this).StorageManager.MakeFullStoragePath(_outputDirectory); }
        }

        /// <summary>
        /// Creates a new <see cref="BuildOutput"/> instance.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.gcomponent.example/GComponent.xsd")]
        public static BuildOutput Create(IElementCreateInfo elementCreateInfo)
        {
            var value = new BuildOutput();
            value.Initialize(elementCreateInfo);
            return value;
        }

        /// <summary>
        /// Constructs an empty build output instance.
        /// </summary>
        protected BuildOutput()
        {
        }

        /// <summary>
        /// Creates a new <see cref="BuildOutput"/> instance.
        /// </summary>
        public BuildOutput(string outputDirectory, string componentSubtypeIdentifier)
        {
            // Only the directory is required; the subtype identifier may be null or empty here.
            Verifier.VerifyArgumentIsNotNullOrEmpty(outputDirectory, nameof(outputDirectory));
            _builtArtifacts = new List<string>();
            _outputDirectory = outputDirectory;
            _componentSubtypeIdentifier = componentSubtypeIdentifier;
        }

        /// <summary>
        /// Create a new build output.
        /// </summary>
        /// <param name="outputDirectory">Output directory.</param>
        /// <param name="componentSubtypeIdentifier">Component subtype version.</param>
        /// <param name="envoy">Envoy to use for built output.</param>
        public BuildOutput(string outputDirectory, string componentSubtypeIdentifier, Envoy envoy) 
            : this(outputDirectory, componentSubtypeIdentifier)
        {
            this.Envoy = envoy;
        }

        /// <summary>
        /// Gets the envoy the built output is for (null when none was given).
        /// </summary>
        public Envoy Envoy { get; private set; }

        /// <summary>
        /// Creates a copy of another built asset.
        /// </summary>
        public BuildOutput(BuildOutput otherBuildOutput)
        {
            // The artifact list is copied so the two instances can change their artifacts
            // independently.
            _builtArtifacts = new List<string>(otherBuildOutput._builtArtifacts);
            _outputDirectory = otherBuildOutput._outputDirectory;
            _componentSubtypeIdentifier = otherBuildOutput._componentSubtypeIdentifier;
            this.Envoy = otherBuildOutput.Envoy;
        }

        /// <summary>
        /// Specifies whether more than one setting can be specified on a <see cref="UserSettingsManager"/>.
        /// </summary>
        public override bool MultipleAllowed => false;

        /// <summary>
        /// Add a build artifact to the built components list.
        /// </summary>
        /// <param name="path">Absolute path to build artifact.</param>
        public void AddBuildArtifact(string path)
        {
            // Paths outside the output directory are silently ignored. The check is a string prefix
            // test that must end at a directory separator, so matching is case-sensitive and follows
            // the culture rules of StartsWith.
            var directory = _outputDirectory.TrimEnd('\\', '/');
            if (!path.StartsWith(directory) ||
                (directory.Length > 0 && path.Length > directory.Length && path[directory.Length] != '\\' && path[directory.Length] != '/'))
                return;

            _builtArtifacts.Add(path);
        }

        /// <summary>
        /// Remove a build artifact from the built components list.
        /// </summary>
        /// <param name="path">Absolute path to build artifact.</param>
        public void RemoveBuildArtifact(string path)
        {
            // Only the first matching entry is removed; duplicates added earlier stay in the list.
            _builtArtifacts.Remove(path);
        }

        /// <summary>
        /// A path string list serializer.
        /// </summary>
        private class PathEnumerableSerializer : StringEnumerableSerializer
        {
            /// <summary>
            /// Artifact paths are stored as one string joined with '|', so a path containing that
            /// character would be split into two on reading.
            /// </summary>
            public override char Separator => '|';
        }
    }
}
