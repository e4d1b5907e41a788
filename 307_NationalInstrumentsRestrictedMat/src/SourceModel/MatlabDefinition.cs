using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.Core;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Represents the container for Matlab function definition.
    /// A MatlabDefinition container can contain only one <see cref="MatlabEntryPoint"/> element type.
    /// </summary>
    /// <seealso cref = "NationalInstruments.ExternalCode.SourceModel.ExternalLibraryDefinition" />
    public class MatlabDefinition : ExternalLibraryDefinition
    {
        /// <summary>
        /// The file extension for a matlab file
        /// </summary>
        public const string FileExtension = ".mli";

        /// <summary>
        /// The definition's element name.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "MatlabDefinition";

        /// <summary>
        /// Init sets this to true, which matches the default of true given to
        /// IsFunctionPropertySymbol.
        /// </summary>
        private bool _isFunction;

        /// <summary>
        /// Null means no library path. The platform-specific setter stores null for empty or
        /// invalid input.
        /// </summary>
        private NIPath _platformAgnosticPathToLibrary;

        /// <summary>
        /// The same instance is returned by the static ModelDefinitionTypeKeyword and the instance
        /// ModelDefinitionType.
        /// </summary>
        private static readonly BindingKeyword _modelDefinitionType =
            new BindingKeyword(ModelDefinitionTypeLocalName, "http://www.ni.com/Matlab");

        /// <summary>
        /// The binding keyword for a <see cref="MatlabDefinition"/>.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = _modelDefinitionType;

        /// <summary>
        /// The binding keyword for this element.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => _modelDefinitionType;

        /// <summary>
        /// The element name for an <see cref="MatlabDefinition"/>.
        /// </summary>
        public const string ElementName = "MatlabDefinition";

        /// <summary>
        /// The name of the xml element when serialized.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/Matlab");

        /// <summary>
        /// Gets the model definition type of the entry point that this element is
        /// capable of holding.  Can be null for elements that cannot hold an entry point.
        /// </summary>
        public override BindingKeyword EntryPointModelDefinitionType => MatlabEntryPoint.ModelDefinitionTypeKeyword;

        /// <summary>
        /// Identifier for the MocIdentifier.
        /// </summary>
        public const string MocIdentifierLocalName = "Matlab.Moc";

        /// <summary>
        /// The platform specific, relative path to the library.
        /// </summary>
        public String PlatformSpecificPathToLibrary
        {
            get
            {
                // Formats the stored target-independent path with the current target's parser. The
                // same stored path can therefore read differently on different targets.
                return GetPathParserForCurrentTarget().ToString(_platformAgnosticPathToLibrary);
            }
            set
            {
                // Null, empty, or strings with invalid path characters clear the stored path
                // instead of being parsed.
                if(string.IsNullOrEmpty(value) || value.IndexOfAny(LongPath.GetInvalidPathChars()) != -1)
                {
                    this.PlatformAgnosticPathToLibrary = null;
                    return;
                }

                var resultPath = GetPathParserForCurrentTarget().ParsePath(value);

                // The agnostic setter repeats this check. Either way, an unchanged path enlists no
                // transaction item.
                if (PlatformAgnosticPathToLibrary != resultPath)
                {
                    PlatformAgnosticPathToLibrary = resultPath;
                }
            }
        }

        /// <summary>
        /// The platform agnostic, relative path to the library.
        /// </summary>
        public NIPath PlatformAgnosticPathToLibrary
        {
            get
            {
                return _platformAgnosticPathToLibrary;
            }
            set
            {
                // The old value is enlisted before the field changes so it can be restored. The
                // restore lambda writes the field directly, so undoing does not enlist again.
                if (_platformAgnosticPathToLibrary != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(PlatformAgnosticPathToLibrary),
                        _platformAgnosticPathToLibrary, value,
                        (f, _) => _platformAgnosticPathToLibrary = f, TransactionHints.Semantic);

                    _platformAgnosticPathToLibrary = value;
                }
            }
        }

        /// <summary>
        /// Matlab function name.
        /// </summary>
        public string MatlabFunctionName
        {
            get
            {
                // Read through the platform-specific path, so the name follows the current
                // target's format. A path ending in "dir/solve.m" gives "solve"; an empty or
                // whitespace path gives an empty string.
                if (!string.IsNullOrWhiteSpace(PlatformSpecificPathToLibrary))
                {
                    return LongPath.GetFileNameWithoutExtension(PlatformSpecificPathToLibrary);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Both path properties use this parser, so parsing and formatting follow the same target
        /// format.
        /// </summary>
        internal IPathParser GetPathParserForCurrentTarget() => PathParserFactory.CreateOrGetPathParser(PathTargetHelper.GetTargetDisplayFormatter(this));

        /// <summary>
        /// Whether this definition represents a function.
        /// </summary>
        public bool IsFunction
        {
            get
            {
                return _isFunction;
            }
            set
            {
                // Same pattern as the path setter: enlist only on change, and let undo write the
                // field without re-enlisting.
                if (_isFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsFunction),
                        _isFunction, value,
                        (f, _) => _isFunction = f, TransactionHints.Semantic);

                    _isFunction = value;
                }
            }
        }

        /// <summary>
        /// The IsFunction <see cref="PropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol IsFunctionPropertySymbol = ExposeStaticProperty<MatlabDefinition>(nameof(IsFunction), obj => obj.IsFunction,
            (obj, value) => obj.IsFunction = (bool)value, PropertySerializers.BooleanSerializer, true);

        /// <summary>
        /// The PlatformAgnosticPathToLibrary <see cref="PropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol PlatformAgnosticPathToLibraryPropertySymbol = ExposeStaticProperty<MatlabDefinition>(nameof(PlatformAgnosticPathToLibrary),
            obj => obj.PlatformAgnosticPathToLibrary, (obj, value) => obj.PlatformAgnosticPathToLibrary = (NIPath)value,
            PropertySerializers.DataValueSerializer, null, PropertySymbolAttributes.DisallowDataFlow);

        /// <summary>
        /// Adds an entry point to this definition.
        /// </summary>
        /// <param name="name">The name of the entry point.</param>
        public Envoy AddMatlabEntryPoint(string name)
        {
            // Embeds a new entry point reference in this definition's scope, bound by
            // MatlabEntryPoint's keyword under the given name. Returns the envoy for that
            // reference.
            return Scope.AddNewEmbeddedDefinitionReference(MatlabEntryPoint.ModelDefinitionTypeKeyword, new QualifiedName(name));
        }


        /// <summary>
        /// Creates an instance of <see cref="MatlabDefinition"/>.
        /// </summary>
        /// <paramname="elementCreateInfo">
        /// The <see cref="IElementCreateInfo"/> that specifies creation state.
        /// </param>
        /// <returns>An instance of <see cref="MatlabDefinition"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/Matlab")]
        [ExportDefinitionFactory(ElementName, "http://www.ni.com/Matlab")]
        [StaticBindingKeywords(MocIdentifierLocalName, "http://www.ni.com/Matlab")]
        [StaticBindingKeywords("ProjectItemInfoDefaultService")]
        [StaticBindingKeywords("ExternalLibraryPaletteSupport")]
        public static MatlabDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            // Instances come only through this factory. Init must run, since it sets the
            // IsFunction default.
            MatlabDefinition element = new MatlabDefinition();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes this <see cref="ExternalLibraryDefinition"/>.
        /// </summary>
        /// <param name="info">
        /// The <see cref="IElementCreateInfo"/> containing additional information on the
        /// parameters used to create this definition.
        /// </param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Set after base.Init so it overrides anything set there. The field is written
            // directly, so the default adds no undo entry.
            _isFunction = true;
        }

        /// <summary>
        /// Creates batch rules for the definition.
        /// </summary>
        /// <param name="rules">The rules.</param>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // The rule set is exactly these two, in this order; the base implementation is not
            // called.
            rules.Add(new CoreBatchRule());
            rules.Add(new ExternalLibraryUniqueNamesBatchRule());
        }

        /// <summary>
        /// Set the data type for a symbol that is owned by this element.
        /// </summary>
        /// <remarks>
        /// This is only used when deserializing a model.
        /// </remarks>
        public override void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
        }

        /// <summary>
        /// Gets the data type for a symbol that is owned by this element.
        /// </summary>
        public override ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // Every owned symbol reports a path type, whichever symbol is asked for. This matches
            // PlatformAgnosticPathToLibrary holding an NIPath.
            return PFTypes.Path;
        }
    }
}
