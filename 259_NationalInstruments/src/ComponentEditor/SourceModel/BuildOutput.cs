using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.ComponentEditor.SourceModel.Persistence.Schemas;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Provides an element that represents a directory that contains built output for a category.
    /// </summary>
    public class BuildOutput : UserSetting
    {
        /// <summary>
        /// The name of this <see cref="Element"/>.
        /// </summary>
        public const string ElementName = "BuildOutput";
        
        /// <summary>
        /// <see cref="XName"/> of this <see cref="Element"/>.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ComponentNamespaceSchema.SchemaUri); }
        }

        /// <summary>
        /// Both fields start empty rather than null. The setters call Equals on the field, and
        /// AddBuildArtifact calls StartsWith on it, including for instances made by the
        /// parameterless constructor such as Empty.
        /// </summary>
        string _outputDirectory = string.Empty;

        string _componentSubtypeIdentifier = string.Empty;

        /// <summary>
        /// Provides the name of the set of build output.
        /// </summary>
        public string BuildOutputName
        {
            // The name is the last segment of the relative output directory, for example
            // "Builds\Release" gives "Release". A null from GetFileName becomes an empty string.
            get { return LongPath.GetFileName(_outputDirectory) ?? string.Empty; }
        }

        /// <summary>
        /// The list of artifacts that made up this build output.
        /// </summary>
        public IEnumerable<string> BuiltArtifacts
        {
            get
            {
                return _builtArtifacts;
            }
            set
            {
                // The existing list is refilled rather than replaced, so the instance the getter
                // returns stays the same. A null value makes ToList throw.
                var artifacts = value.ToList();
                _builtArtifacts.Clear();
                _builtArtifacts.AddRange(artifacts);
            }
        }
        List<string> _builtArtifacts = new List<string>();

        /// <summary>
        /// Property symbol for the output directory of this set of build output.
        /// </summary>
        public static readonly PropertySymbol OutputDirectorySymbol =
            ExposeStaticProperty(
                "OutputDirectory",
                obj => obj.OutputDirectory,
                (obj, value) => obj.OutputDirectory = (string)value,
                PropertySerializers.StringSerializer,
                defaultValue: string.Empty);

        /// <summary>
        /// Output directory of this set of build output. It must be relative.
        /// </summary>
        public string OutputDirectory
        {
            get
            {
                return _outputDirectory;
            }
            set
            {
                // A change is enlisted only when the value differs, compared ordinally and
                // case-sensitively.
                if (!_outputDirectory.Equals(value))
                {
                    _outputDirectory = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, "OutputDirectory");
                }
            }
        }

        /// <summary>
        /// Property symbol for the distribution type identifier of this set of build output.
        /// </summary>
        public static readonly PropertySymbol ComponentSubtypeIdentifierPropertySymbol =
            ExposeStaticProperty(
                "ComponentSubtypeIdentifier",
                obj => obj.ComponentSubtypeIdentifier,
                (obj, value) => obj.ComponentSubtypeIdentifier = (string)value,
                PropertySerializers.StringSerializer,
                defaultValue: string.Empty);

        /// <summary>
        /// Identifier of the component subtype that created this set of build output.
        /// </summary>
        public string ComponentSubtypeIdentifier
        {
            get
            {
                return _componentSubtypeIdentifier;
            }
            set
            {
                if (!string.Equals(_componentSubtypeIdentifier, value))
                {
                    _componentSubtypeIdentifier = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, "ComponentSubtypeIdentifier");
                }
            }
        }

        /// <summary>
        /// The fully qualified path of this build output.
        /// </summary>
        public string FullPath
        {
            // The relative directory is resolved against the project's storage, so this element
            // must belong to a project when this is read.
            get { return Project.GetProject(this).StorageManager.MakeFullStoragePath(_outputDirectory); }
        }

        /// <summary>
        /// Instantiates a new <see cref="BuildOutput"/> instance.
        /// </summary>
        protected BuildOutput() { }

        /// <summary>
        /// Instantiates a new <see cref="BuildOutput"/> instance.
        /// </summary>
        /// <param name="outputDirectory">Output directory.</param>
        /// <param name="componentSubtypeIdentifier">Build category type identifier.</param>
        public BuildOutput(
            string outputDirectory,
            string componentSubtypeIdentifier)
        {
            // Only the directory is required to be non-empty. The subtype identifier may be null
            // or empty.
            Verifier.VerifyArgumentIsNotNullOrEmpty(outputDirectory, "outputDirectory");
            _builtArtifacts = new List<string>();
            _outputDirectory = outputDirectory;
            _componentSubtypeIdentifier = componentSubtypeIdentifier;
        }

        /// <summary>
        /// Instantiates a new <see cref="BuildOutput"/> instance.
        /// </summary>
        /// <param name="outputDirectory">Output directory.</param>
        /// <param name="componentSubtypeIdentifier">Build category type identifier.</param>
        /// <param name="envoy">Envoy for this build output.</param>
        public BuildOutput(
            string outputDirectory,
            string componentSubtypeIdentifier,
            Envoy envoy)
            : this(outputDirectory, componentSubtypeIdentifier)
        {
            Envoy = envoy;
        }

        /// <summary>
        /// Instantiates a new <see cref="BuildOutput"/> instance.
        /// </summary>
        /// <param name="otherBuildOutput">Element to copy.</param>
        public BuildOutput(BuildOutput otherBuildOutput)
        {
            // The copy gets its own artifact list, so later additions or removals on either
            // instance do not affect the other. The envoy reference is shared.
            _builtArtifacts = new List<string>(otherBuildOutput._builtArtifacts);
            _outputDirectory = otherBuildOutput._outputDirectory;
            _componentSubtypeIdentifier = otherBuildOutput._componentSubtypeIdentifier;
            Envoy = otherBuildOutput.Envoy;
        }

        /// <summary>
        /// Parser entry point: the parameterless constructor is used, and Init fills the element
        /// from the parse info.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, ComponentNamespaceSchema.SchemaUri)]
        public static BuildOutput Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new BuildOutput();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Value representing an empty <see cref="BuildOutput"/>.
        /// </summary>
        public static readonly BuildOutput Empty = new BuildOutput();

        /// <summary>
        /// Gets a value indicating whether this <see cref="Element"/> can have multiple child instances,
        /// should the model allow.
        /// </summary>
        public override bool MultipleAllowed
        {
            get
            {
                // At most one build output is allowed per owner.
                return false;
            }
        }

        /// <summary>
        /// Adds a build artifact to this <see cref="BuildOutput"/>.
        /// </summary>
        /// <param name="path">The path to add.</param>
        public void AddBuildArtifact(string path)
        {
            // Paths outside the output directory are ignored without error, for example
            // "Builds\Release\a.dll" is kept for "Builds\Release". With an empty output directory
            // every path passes. Duplicates are not filtered.
            int length = _outputDirectory.Length;
            if (!path.StartsWith(_outputDirectory) ||
                (length > 0 && path.Length > length &&
                 "\\/".IndexOf(_outputDirectory[length - 1]) < 0 && "\\/".IndexOf(path[length]) < 0))
            {
                return;
            }
            _builtArtifacts.Add(path);
        }

        /// <summary>
        /// Removes a build artifact from this <see cref="BuildOutput"/>.
        /// </summary>
        /// <param name="path">The path to remove.</param>
        public void RemoveBuildArtifact(string path)
        {
            // Only the first matching entry is removed. A path that is not present is ignored.
            _builtArtifacts.Remove(path);
        }

        /// <summary>
        /// Property symbol for the built artifacts property on this <see cref="BuildOutput"/>.
        /// </summary>
        public static readonly PropertySymbol BuiltArtifactsProperty =
           ExposeStaticProperty(
               "BuiltArtifacts",
               obj => obj.BuiltArtifacts,
               (obj, value) => obj.BuiltArtifacts = (IEnumerable<string>)value,
               new PathEnumerableSerializer(),
               defaultValue: Enumerable.Empty<string>());

        /// <summary>
        /// Artifacts persist as a single string joined with '|'. This character cannot appear in
        /// Windows paths, so it never splits a path.
        /// </summary>
        class PathEnumerableSerializer : StringEnumerableSerializer
        {
            public override char Separator
            {
                get { return '|'; }
            }
        }
    }
}
