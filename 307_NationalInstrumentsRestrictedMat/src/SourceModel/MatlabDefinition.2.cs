using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// The object model definition for the MATLAB External Code Interface.
    /// </summary>
    public class MatlabDefinition : SharedLibraryDefinition
    {
        /// <summary>
        /// The file extension for the model definition files
        /// </summary>
        public const string FileExtension = ".mli";

        /// <summary>
        /// The local name for the model definition
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "MatlabDefinition";

        /// <summary>
        /// The name of the XML element used by model definitions.
        /// </summary>
        public new const string ElementName = ModelDefinitionTypeLocalName;

        /// <summary>
        /// The name of the moc.ini file that contains that symbols used by this backing model definition.
        /// </summary>
        public new const string MocIdentifierLocalName = "Matlab.Moc";

        /// <summary>
        /// The model definition type for MATLABs.
        /// </summary>
        private static readonly BindingKeyword _modelDefinitionType = new BindingKeyword(
            ModelDefinitionTypeLocalName,
            MatlabNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The <see cref="BindingKeyword"/> associated with the ExternalCodeDefinition type
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = _modelDefinitionType;

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType
        {
            // Shared with ModelDefinitionTypeKeyword so both report the same keyword instance.
            get { return _modelDefinitionType; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MatlabNamespaceSchema.ParsableNamespaceName); }
        }

        private bool _isFunction;

        /// <summary>
        /// Property symbol for <see cref="IsFunction"/>.
        /// </summary>
        public static readonly PropertySymbol IsFunctionPropertySymbol =
            Element.ExposeStaticProperty<MatlabDefinition>(
                nameof(IsFunction),
                obj => obj.IsFunction,
                (obj, value) => obj.IsFunction = (bool)value,
                PropertySerializers.BooleanSerializer,
                true);

        /// <summary>
        /// Enable or disable function signature generation.
        /// </summary>
        public bool IsFunction
        {
            get
            {
                return this._isFunction;
            }
            set
            {
                // Returning early on no change keeps a no-op assignment out of the transaction, so
                // undo gets no empty step.
                if (_isFunction == value)
                {
                    return;
                }

                // The callback restores the old or new value on undo or redo, writing the field
                // directly so no second transaction item is enlisted.
                this.TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(IsFunction),
                    _isFunction,
                    value,
                    (bool isFunction, TransactionItemCallbackReason _) => _isFunction = isFunction,
                    TransactionHints.Semantic);

                // The field is set after enlisting, so the recorded old value is the one before
                // this change.
                _isFunction = value;
            }
        }

        /// <summary>
        /// Add a MatlabEntryPoint as an external reference entry point.
        /// </summary>
        /// <param name="name">Function name.</param>
        /// <returns>The entry point created.</returns>
        public Envoy AddMatlabEntryPoint(string name)
        {
            // The entry point is stored as an embedded definition in this definition's scope,
            // named by the given function name.
            return Scope.AddNewEmbeddedDefinitionReference(
                MatlabEntryPoint.ModelDefinitionTypeKeyword,
                new QualifiedName(name));
        }

        [XmlParserFactoryMethod(MatlabDefinition.ElementName, MatlabNamespaceSchema.ParsableNamespaceName)]
        [ExportDefinitionFactory(MatlabDefinition.ElementName, MatlabNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords(MatlabDefinition.MocIdentifierLocalName, MatlabNamespaceSchema.ParsableNamespaceName)]
        public static MatlabDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            // Used both by the XML parser and by definition creation; Init must run before the
            // object is handed out.
            var repository = new MatlabDefinition();
            repository.Initialize(elementCreateInfo);
            return repository;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Overrides any base default so every definition starts with function signature
            // generation on; a parsed file's value is applied later by the property serializer.
            _isFunction = true;
        }
    }
}
