using LVSource = global::NationalInstruments.VI.SourceModel.Source;
using ModelSource = global::NationalInstruments.SourceModel.Source;

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Transform;
using NationalInstruments.Linking;
using NationalInstruments.Dfir;
using NationalInstruments.LabVIEW;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.Dfir.Transforms;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// UDR class source model definition.
    /// </summary>
    public sealed class UdrDefinition : Definition
    {
        /// <summary>
        /// XML element local name.
        /// </summary>
        public const string ElementName = "UdrDefinition";

        /// <summary>
        /// Model definition binding type.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionBindingKeyword = new BindingKeyword(ElementName, LVSource.XmlNamespace);

        /// <summary>
        /// model definition type
        /// </summary>
        /// <seealso cref="ModelDefinitionMapping.ModelDefinitionType"/>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionBindingKeyword;

        /// <summary>
        /// Xml element name override, to use our xml namespace.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, LVSource.XmlNamespace);

        /// <summary>
        /// The udr class embedded in this definition
        /// </summary>
        public IEnumerable<UdrClass> AssociatedClasses
        {
            get
            {
                // Classes whose reference no longer resolves to a definition are skipped, so this
                // can yield fewer classes than the envoy collection holds.
                foreach (var udrClassReference in AssociatedClassEnvoys)
                {
                    // The envoys are filtered by the UdrClass model definition type, so a non-null
                    // definition here is expected to be a UdrClass; the cast throws if it is not.
                    var udrClass = (UdrClass)udrClassReference.ReferenceDefinition;
                    if(udrClass != null)
                        yield return udrClass;
                }
            }
        }

        /// <summary>
        /// Gets the envoys embedded in the UDR definition, if any.
        /// </summary>
        public IEnumerable<Envoy> AssociatedClassEnvoys => ClassScope.Envoys.Where(e => e.ModelDefinitionType == (BindingKeyword)"NationalInstruments.VI.SourceModel.UdrClass");

        /// <summary>
        /// Scope level for embedded class definitions
        /// </summary>
        public Envoy ClassScope => EnvoyManager.FindEmbeddedEnvoyManagerScope(File);

        /// <summary>
        /// Add a new UdrClass to the udr file
        /// </summary>
        /// <param name="className">The name of the new class</param>
        /// <returns>The created class, exposed in the model</returns>
        public UdrClass AddNewClass(QualifiedName className)
        {
            // The class is embedded in the file's own scope, so it belongs to this definition
            // rather than to a separate file.
            var udrClassEnvoy = ClassScope.AddNewEmbeddedDefinitionReference((BindingKeyword)"NationalInstruments.VI.SourceModel.UdrClass", className);
            var udrClass = (UdrClass) udrClassEnvoy.ReferenceDefinition;

            // Each class gets its own name-tracking scope; with AutomaticallyResolveUp set, names
            // it cannot resolve locally are looked up in the enclosing scopes.
            var scopeService = udrClassEnvoy.AddNewNameTrackingScope();
            scopeService.Scope.AutomaticallyResolveUp = true;
            // Every new class carries an embedded ControlDefinition inside its own scope, added
            // after that scope exists.
            scopeService.Envoy.AddNewEmbeddedDefinitionReference((BindingKeyword)"NationalInstruments.PanelCommon.SourceModel.ControlDefinition",
                new QualifiedName("ControlDefinition"));
            return udrClass;
        }

        /// <summary>Adds a new Udr class with properties.</summary>
        public UdrClass AddNewUntitledClass()
        {
            // The new class starts with one Int32 property and a default argument list of four
            // arguments.
            var udrClass = AddNewClass(new QualifiedName("Untitled Class"));

            var udrProperty = UdrProperty.Create(ElementCreateInfo.ForNew);
            udrProperty.UdrIdentifier = "Untitled Property";
            udrProperty.ElementDataType = PFTypes.Int32;
            udrClass.AddProperty(udrProperty);

            var udrArgumentList = UdrArgumentList.Create(ElementCreateInfo.ForNew);
            udrArgumentList.UdrIdentifier = "Default Arguments";
            udrClass.AddArgumentList(udrArgumentList);

            var udrArgument = UdrArgument.Create(ElementCreateInfo.ForNew);
            // Each argument is added to the list before its identifier and type are set, so the
            // values are applied to an element that is already in the model.
            udrArgumentList.AddArgument(udrArgument);
            udrArgument.UdrIdentifier = "UDR_Session";

            var intUdrArgument = UdrArgument.Create(ElementCreateInfo.ForNew);
            udrArgumentList.AddArgument(intUdrArgument);
            intUdrArgument.UdrIdentifier = "Argument_PropertyID";
            intUdrArgument.DataType = PFTypes.UInt32;

            var variantUdrArgument = UdrArgument.Create(ElementCreateInfo.ForNew);
            udrArgumentList.AddArgument(variantUdrArgument);
            variantUdrArgument.UdrIdentifier = "UDR_PropertyValue";
            // This argument's data format is set to empty, and no data type is given to it.
            variantUdrArgument.DataFormat = string.Empty;

            var stringUdrArgument = UdrArgument.Create(ElementCreateInfo.ForNew);
            udrArgumentList.AddArgument(stringUdrArgument);
            stringUdrArgument.UdrIdentifier = "UDR_ErrorString";

            return udrClass;
        }

        /// <summary>
        /// Creates a new UdrDefinition.
        /// </summary>
        /// <param name="elementCreateInfo">Create info for this source model element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod(ElementName, LVSource.XmlNamespace),
        ExportDefinitionFactory(ElementName, LVSource.XmlNamespace)]
        public static UdrDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must run before the element is returned, because the parser and the definition
            // factory both use this method for new and loaded elements.
            var element = new UdrDefinition();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Uses an alternate localized value if the CustomTitle is empty.
        /// </summary>
        static UdrDefinition()
        {
            // When CustomTitle is empty the definition shows its Title instead.
            ElementLocalizationHelpers.UseAlternateValueIfEmpty<UdrDefinition>(CustomTitlePropertySymbol,
                                                                                 (e, s) => e.Title);
        }
        /// <summary>
        /// Don't cache UDR definitions.
        /// </summary>
        protected override bool IsCacheableDefinition => false;
    }

    /// <summary>
    /// The service binds to UdrClass envoys and is created once the model has loaded, so each
    /// loaded class gets its own registration.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(UdrRegistrationService)),
    BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass"),
    BindOnLoaded]
    internal class UdrRegistrationServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<UdrRegistrationService>();
        }
    }

    /// <summary>
    /// Registers a loaded UDR class with decomposition, type helper, target, resource and URI
    /// services, and undoes the first four on detach.
    /// </summary>
    internal sealed class UdrRegistrationService : EnvoyService
    {
        private IPropertyNodeDecomposition _propertyNodeDecomposition;
        private IPropertyNodeTypeHelper _propertyNodeTypeHelper;

        [Import]
        public PropertyNodeTypeHelperManager PropertyNodeTypeHelperManager { get; set; }

        [Import]
        public PropertyNodeDecompositionManager PropertyNodeDecompositionManager { get; set; }

        /// <summary>
        /// Default 'preamble' transformation to apply when a node is decomposed.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IUdrPropertyNodePreamble, IUdrPropertyNodePreambleInfo>>
            UdrPropertyNodePreambles { get; set; }

        /// <summary>
        /// Default 'postamble' transformation to apply when a node is decomposed.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IUdrPropertyNodePostamble, IUdrPropertyNodePostambleInfo>> UdrPropertyNodePostambles 
        { get; set; }

        /// <summary>
        /// Called when the envoy model is loaded.  Registers the UDR class unless it is under the null target or already decomposed.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            // Classes under the null target are never registered, so OnDetach then finds nothing
            // to undo.
            if (AssociatedEnvoy.IsUnderNullTarget())
                return;
            var udrClassReference = AssociatedEnvoy;
            var udrClass = (UdrClass)udrClassReference.ReferenceDefinition;
            // Registration reads the class, so it holds the model read lock for the whole
            // sequence.
            using (udrClass.AcquireModelReadLock())
            {
                // if the udrClass data type is already being decomposed we don't need to perform any work.
                var udrClassType = udrClass.CreateType();
                // If another decomposer already handles this class type, the method returns with
                // _propertyNodeDecomposition still null, and OnDetach then skips all
                // unregistration.
                var udrClassIsAlreadyBeingDecomposed = PropertyNodeDecompositionManager.Decomposers.Any(d => d.CanDecomposeInstanceDataType(udrClassType));
                if (udrClassIsAlreadyBeingDecomposed)
                    return;

                // The decomposition is stored first because OnDetach treats a non-null value as
                // the sign that registration happened.
                _propertyNodeDecomposition = RegisterPropertyNodeDecomposition(udrClass);

                // register property node type helper
                _propertyNodeTypeHelper = PropertyNodeTypeHelperManager.GetTypeHelper(udrClassType);

                // Finding no target registration service is not an error; the class is just not
                // registered there.
                RegisterUdrClassWithTarget(udrClass);

                RegisterUdrClassWithResourceRegistrationService(udrClass);

                // Plug-in to the existing "UDR URI Parser," which is tied to path refnums
                RegisterUriWithCustomTypeSerializer();
            }
        }

        /// <summary>
        /// Called when the envoy is detached from its parent. Undoes the registration, if any.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // This check relies on the decomposition having been set before the other
            // registrations.
            if (_propertyNodeDecomposition != null)    // If registration occurred
            {
                //Remove the decomposer cache
                PropertyNodeDecompositionManager.RemoveDecomposer(_propertyNodeDecomposition);

                // Unregister property node type helper.
                PropertyNodeTypeHelperManager.UnregisterTypeHelper(_propertyNodeTypeHelper);

                UnregisterUdrClassWithTarget(associatedEnvoy);
                UnregisterUdrClassWithResourceRegistrationService(associatedEnvoy);
                // The stored assembly path on the class definition is cleared, so a reattached
                // class starts without it.
                AttachedPropertyStorage.Instance.ClearAttachedValue(RcxReferencedFileService.AssemblyStoragePathSymbol,
                                                                    associatedEnvoy.ReferenceDefinition);
            }

            // The base detach runs last, after the envoy has been used to find the services to
            // unregister from.
            base.OnDetach(associatedEnvoy);
        }

        private IPropertyNodeDecomposition RegisterPropertyNodeDecomposition(UdrClass udrClass)
        {
            // The preamble and postamble are picked by the last segment of the class's namespace;
            // when nothing matches they are null and the decomposition gets none.
            var preamble = UdrPropertyNodePreambles
                .FirstOrDefault(t => t.Metadata.UdrNamespace.Equals(udrClass.NamespaceName.Last))?.Value;
            var postamble = UdrPropertyNodePostambles.FirstOrDefault(t => t.Metadata.UdrNamespace.Equals(udrClass.NamespaceName.Last))?.Value;

            var decomposition = new UdrPropertyNodeDecomposition(AssociatedEnvoy, preamble, postamble);

            PropertyNodeDecompositionManager.AddDecomposer(decomposition);
            return decomposition;
        }

        void RegisterUdrClassWithTarget(UdrClass udrClass)
        {
            // This needs to happen so we can handle the UDR-based node mode inference
            udrClass.ReferencingEnvoy
                .QueryInheritedService<IUdrTargetRegistration>()
                .FirstOrDefault()
                ?.RegisterUdrClass(udrClass);
        }

        void UnregisterUdrClassWithTarget(Envoy associatedEnvoy)
        {
            // This uses the envoy passed in at detach time, not AssociatedEnvoy.
            var udrClass = (UdrClass)associatedEnvoy.ReferenceDefinition;

            associatedEnvoy
                .QueryInheritedService<IUdrTargetRegistration>()
                .FirstOrDefault()
                ?.UnregisterUdrClass(udrClass);
        }

        private void RegisterUdrClassWithResourceRegistrationService(UdrClass udrClass)
        {
            udrClass.ReferencingEnvoy
                .QueryInheritedService<IUdrResourceRegistrationService>()
                .FirstOrDefault()
                ?.RegisterUdr(udrClass);
        }

        /// <summary>
        /// First throws if no serializer with the UDR prefix is exported, and the cast throws if
        /// that export is not a UdrCustomTypeSerializer.
        /// </summary>
        private void RegisterUriWithCustomTypeSerializer()
        {
            // the prefix here must match what the URL Path serializer expects
            const string udrTypePrefix = "UDR";
            // This needs to be invoked in the OnModelLoaded() since the URI is a hard path, not a NamingPath, so naming changes would be
            // made to it otherwise.
            ((UdrCustomTypeSerializer)Host.GetExports<ICustomTypeSerializer, ICustomTypeSerializerMetadataView>()
                 .First(t => t.Metadata.TypePrefix == udrTypePrefix)
                 .Value).RegisterUri(AssociatedEnvoy);
        }

        private void UnregisterUdrClassWithResourceRegistrationService(Envoy udrClassReference)
        {
            var udrClass = (UdrClass)udrClassReference.ReferenceDefinition;
            udrClassReference.QueryInheritedService<IUdrResourceRegistrationService>()
                .FirstOrDefault()
                ?.UnregisterUdr(udrClass);
        }

        /// <summary>
        /// Locate the parent class of a UDR class.
        /// </summary>
        /// <remarks>
        /// The current limitation is that UDR inheritance is only supported within a single .lvclass.
        /// </remarks>
        internal static Envoy RuntimeEngineParentClass(UdrClass udr)
        {
            // Base references that point at interfaces sort after the others, since false
            // orders before true.
            var result = udr.Components.OfType<UdrBaseClassReference>()
                .OrderBy(r => r.ReferencesInterface)
                .FirstOrDefault()
                ?.Dependency
                ?.SelectedTargetEnvoy;
            // only return a class if it's a sibling of this UDR class
            if (result != null && result.ParentScope.Name != udr.NamespaceName)
                result = null;
            // Returns null when there is no base reference, when its target does not resolve, or
            // when the target lives in another namespace.
            return result;
        }
    }
}
