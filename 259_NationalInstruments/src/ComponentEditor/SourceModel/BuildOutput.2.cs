using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Build Output Element to be specified in the configuration for a component.
    /// </summary>
    public class BuildOutput : UserSetting
    {
        /// <summary>
        /// Property symbol for the destination directory.
        /// </summary>
        public static readonly PropertySymbol OutputDirectorySymbol =
            Element.ExposeStaticProperty<BuildOutput>(
                nameof(OutputDirectory),
                obj => obj.OutputDirectory,
                (obj, value) => obj.OutputDirectory = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// PropertySymbol for the component subtype identifier.
        /// </summary>
        public static readonly PropertySymbol ComponentSubtypeIdentifierPropertySymbol =
            Element.ExposeStaticProperty<BuildOutput>(
                nameof(ComponentSubtypeIdentifier),
                obj => obj.ComponentSubtypeIdentifier,
                (obj, value) => obj.ComponentSubtypeIdentifier = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// PropertySymbol for Built Artifacts.
        /// </summary>
        public static readonly PropertySymbol BuiltArtifactsProperty =
            Element.ExposeStaticProperty<BuildOutput>(
                nameof(BuiltArtifacts),
                obj => obj.BuiltArtifacts,
                (obj, value) => obj.BuiltArtifacts = (IEnumerable<string>)value,
                new PathEnumerableSerializer(),
                Enumerable.Empty<string>());

        /// <summary>
        /// XmlElementName of BuildOutput.
        /// </summary>
        public const string ElementName = nameof(BuildOutput);

        /// <summary>
        /// Empty instance of the class, to be used as an ISymbolProperty default value.
        /// </summary>
        public static readonly BuildOutput Empty = new BuildOutput();

        #region Backing Fields

        // Name of the build output directory inside of the component folder.
        private string _outputDirectory = string.Empty;

        // Build output type
        private string _componentSubtypeIdentifier = string.Empty;

        // Paths of all built artifacts
        private List<string> _builtArtifacts = new List<string>();

        #endregion

        #region Initialization

        /// <summary>
        /// Protected constructor for serialization only.
        /// </summary>
        protected BuildOutput()
        {
        }

        /// <summary>
        /// Creates a new build output.
        /// </summary>
        /// <param name="outputDirectory">The build output directory.</param>
        /// <param name="componentSubtypeIdentifier">The component subtype identifier for determining the build type.</param>
        public BuildOutput(string outputDirectory, string componentSubtypeIdentifier)
        {
            // An empty output directory is rejected when constructing directly. The protected
            // constructor used for deserialization leaves it as an empty string.
            Verifier.VerifyArgumentIsNotNullOrEmpty(outputDirectory, nameof(outputDirectory));
            _builtArtifacts = new List<string>();

            _outputDirectory = outputDirectory;
            _componentSubtypeIdentifier = componentSubtypeIdentifier;
        }

        /// <summary>
        /// Creates a new build output.
        /// </summary>
        /// <param name="outputDirectory">The build output directory.</param>
        /// <param name="componentSubtypeIdentifier">The component subtype identifier for determining the build type.</param>
        /// <param name="envoy">Envoy this element should belong to.</param>
        public BuildOutput(string outputDirectory, string componentSubtypeIdentifier, Envoy envoy) : this(
            outputDirectory, componentSubtypeIdentifier)
        {
            Envoy = envoy;
        }

        /// <summary>
        /// Creates a copy of another build output.
        /// </summary>
        /// <param name="otherBuildOutput">the build output to copy from.</param>
        public BuildOutput(BuildOutput otherBuildOutput)
        {
            // The artifact list is copied, so changes to the copy do not affect the source. The
            // Envoy is shared with the source.
            _builtArtifacts = new List<string>(otherBuildOutput._builtArtifacts);
            _outputDirectory = otherBuildOutput._outputDirectory;
            _componentSubtypeIdentifier = otherBuildOutput._componentSubtypeIdentifier;
            Envoy = otherBuildOutput.Envoy;
        }

        /// <summary>
        /// Create a new build output from element create info.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info that describes the build output.</param>
        /// <returns>A new build output.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/GComponent.xsd")]
        public static BuildOutput Create(IElementCreateInfo elementCreateInfo)
        {
            // Instances are created empty and then filled from the XML create info.
            var initialDistribution = new BuildOutput();
            initialDistribution.Init(elementCreateInfo);
            return initialDistribution;
        }

        #endregion

        /// <summary>
        /// Whether multiple instances of this type are allowed.
        /// </summary>
        public override bool MultipleAllowed => false;

        /// <summary>
        /// Gets the declared xml element name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/GComponent.xsd");

        /// <summary>
        /// Gets the name of the build output directory.
        /// </summary>
        public string BuildOutputName => LongPath.GetFileName(_outputDirectory) ?? string.Empty;

        /// <summary>
        /// The paths to the built artifacts.
        /// </summary>
        public IEnumerable<string> BuiltArtifacts
        {
            get
            {
                return _builtArtifacts;
            }
            set
            {
                // The setter replaces the contents of the existing list instead of the list
                // instance. The new values are copied first, so the list's own enumerable can be passed.
                var artifacts = value.ToList();
                _builtArtifacts.Clear();
                _builtArtifacts.AddRange(artifacts);
            }
        }

        /// <summary>
        /// The path to the build output directory.
        /// </summary>
        /// <remarks>
        /// The path is relative: ex. "Builds\Win32"
        /// </remarks>
        public string OutputDirectory
        {
            get { return _outputDirectory; }
            set
            {
                // Assignment to an equal value is ignored, so no property-changed entry is
                // enlisted. A null current value would throw here.
                if (!_outputDirectory.Equals(value))
                {
                    _outputDirectory = value;
                    // Enlisting the change lets the transaction system track this edit for
                    // notification and undo.
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(OutputDirectory));
                }
            }
        }

        /// <summary>
        /// The component subtype identifier for determining the build type.
        /// </summary>
        public string ComponentSubtypeIdentifier
        {
            get { return _componentSubtypeIdentifier; }
            set
            {
                if (!string.Equals(_componentSubtypeIdentifier, value))
                {
                    _componentSubtypeIdentifier = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(ComponentSubtypeIdentifier));
                }
            }
        }

        /// <summary>
        /// Gets the full path of the build output directory, resolved through the owning project.
        /// </summary>
        public string FullPath => Project.GetProject(this).StorageManager.MakeFullStoragePath(_outputDirectory);

        /// <summary>
        /// Adds a built artifact's path to _builtArtifacts if the path is within the build output directory
        /// </summary>
        /// <param name="path">The absolute path to the build artifact</param>
        public void AddBuildArtifact(string path)
        {
            // Only paths inside the output directory are recorded. Other paths are silently
            // dropped.
            int length = _outputDirectory.Length;
            if (!path.StartsWith(_outputDirectory) ||
                (length > 0 && path.Length > length &&
                 "\\/".IndexOf(_outputDirectory[length - 1]) < 0 && "\\/".IndexOf(path[length]) < 0))
            {
                return;
            }
            // Duplicates are not checked, so the same path can be listed twice.
            _builtArtifacts.Add(path);
        }

        /// <summary>
        /// Removes a built artifact's path from _builtArtifacts
        /// </summary>
        /// <param name="path">The absolute path to the build artifact</param>
        public void RemoveBuildArtifact(string path)
        {
            // Removes only the first matching entry, using ordinal string comparison.
            _builtArtifacts.Remove(path);
        }

        /// <summary>
        /// Serializes artifact paths with "|" as the separator, so a path containing "|" would not
        /// round-trip.
        /// </summary>
        private class PathEnumerableSerializer : StringEnumerableSerializer
        {
            public override char Separator => '|';
        }
    }
}
