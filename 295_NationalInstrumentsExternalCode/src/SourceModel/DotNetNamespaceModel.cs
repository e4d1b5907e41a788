using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Model for a .NET namespace
    /// </summary>
    public class DotNetNamespaceModel : Content, IDotNetEntryPointModelInitialization
    {
        internal const string ElementName = "DotNetNamespaceModel";

        private OwnerComponentCollection _components;

        /// <summary>name scope envoy to the "namespace scope", used to scope the type names contained in this namespace model</summary>
        private Envoy _namespaceScope;

        /// <summary>Does this namespace model need to be deleted</summary>
        private bool _isMarkedForDelete;

        /// <summary>
        /// Gets the .NET namespace
        /// </summary>
        public string DotNetNamespace { get; private set; }

        /// <summary>Gets the name scoping envoy for the namespace scope</summary>
        public Envoy NamespaceNameScopingEnvoy => _namespaceScope ?? (_namespaceScope = DotNetInterfaceDefinition?.DotNetNamespaceNameScopingEnvoys?.FirstOrDefault(n => n.Name.First == DotNetNamespace));

        /// <summary>
        /// Gets the .NET interface
        /// </summary>
        public DotNetInterfaceDefinition DotNetInterfaceDefinition => Owner as DotNetInterfaceDefinition;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler");

        /// <summary>
        /// Gets all the DotNetTypeModels in the the namespace
        /// </summary>
        public IEnumerable<DotNetTypeModel> TypeModels => Components.OfType<DotNetTypeModel>();

        /// <summary>
        /// Gets all the type name scoping envoys in this namespace
        /// Note that we do not use the namespace scoping envoys, but instead scope
        /// directly off of the dotnet namespace name, which is not displayed by default.
        /// That implicit scope will look up into the contents of the namespace
        /// scope. This is done for two reasons:
        /// 1) Namespace scope uniqueness checking incrementally fills a username scope when a new
        ///    qualified scope is added. By having the "usernamespace" not be the the namespace,
        ///    we avoid that problem.
        /// 2) We don't want the namespace username to be name resolved, because it will fail the
        ///    uniqueness checks made when we created entry points in types, which are not name
        ///    resolved, but do get added to the un-filled unique name scope 
        /// </summary>
        public IEnumerable<Envoy> DotNetTypeNameScopingEnvoys => NamespaceNameScopingEnvoy?.Envoys;

        /// <summary>
        /// Creates a DotNetNamespaceModel
        /// </summary>
        private DotNetNamespaceModel()
        {
        }

        /// <summary>
        /// Creates a DotNetNamespaceModel
        /// </summary>
        /// <param name="dotNetNamespace">The .NET namespace</param>
        private DotNetNamespaceModel(string dotNetNamespace)
        {
            // Only this constructor sets the namespace directly; the parameterless one used by the
            // XML factory leaves it null until the persisted DotNetNamespace property is loaded.
            DotNetNamespace = dotNetNamespace;
        }

        /// <summary>
        /// Factory method used by <see cref="ElementXmlParser"/> to create an element from its serialized data.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation data</param>
        /// <returns>An object with loaded property data</returns>
        [XmlParserFactoryMethod(DotNetNamespaceModel.ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Elements' lifetimes are handled by the Site")]
        public static DotNetNamespaceModel Create(IElementCreateInfo elementCreateInfo)
        {
            // Created without a namespace because the parser fills DotNetNamespace from the
            // serialized property symbol after construction.
            var model = new DotNetNamespaceModel();
            model.Initialize(elementCreateInfo);

            return model;
        }

        /// <summary>
        /// Factory method for creating an element
        /// </summary>
        /// <param name="elementCreateInfo">Element creation data</param>
        /// <param name="dotNetNamespace">Namespace of types being instantiated</param>
        /// <returns>Created element</returns>
        public static DotNetNamespaceModel Create(IElementCreateInfo elementCreateInfo, string dotNetNamespace)
        {
            var model = new DotNetNamespaceModel(dotNetNamespace);
            model.Initialize(elementCreateInfo);

            return model;
        }

        /// <summary>
        /// Creates a <see cref="DotNetTypeModel"/> representing the given <paramref name="dotNetType"/>.
        /// The new model is NOT initialized.  Call <see cref="IDotNetEntryPointModelInitialization"/> methods on the returned value to initialize it.
        /// </summary>
        /// <param name="dotNetType">.NET class type</param>
        /// <returns>Created element</returns>
        public DotNetTypeModel CreateUninitializedTypeModel(Type dotNetType)
        {
            // The type scope is passed as null, so the new model finds its scope lazily by name
            // once Initialize has created it under this namespace.
            var typeModel = DotNetTypeModel.Create(new ElementCreateInfo(Host), dotNetType, null);
            // The model must be owned before it is initialized, because its initialization reaches
            // the interface definition and namespace scope through Owner.
            AddComponent(typeModel);
            return typeModel;
        }

        /// <summary>
        /// Creates a <see cref="DotNetTypeModel"/> representing the given <paramref name="dotNetType"/>,
        /// and initializes it.  The model must not already exist.
        /// </summary>
        /// <param name="dotNetType">.NET class type</param>
        /// <returns>Created element</returns>
        public DotNetTypeModel CreateInitializedTypeModel(Type dotNetType)
        {
            // Calling this for a type that already has a model adds a second model for the same
            // type; use FindOrCreateInitializedTypeModel when the model may exist.
            var typeModel = CreateUninitializedTypeModel(dotNetType);
            typeModel.Initialize();
            return typeModel;
        }

        /// <summary>
        /// Returns the existing <see cref="DotNetTypeModel"/> instance for the given <see cref="Type"/>,
        /// or creates a new one if none exists.  If this method returns an instance, it is guaranteed to
        /// be initialized, though it may need to be updated against the external assembly.
        /// </summary>
        /// <param name="dotNetType">The type to look up</param>
        /// <returns>New or existing model</returns>
        public DotNetTypeModel FindOrCreateInitializedTypeModel(Type dotNetType)
        {
            // Lookup compares Type instances by reference equality, so a Type loaded again from
            // another context does not match an existing model.
            var typeModel = FindTypeModel(dotNetType);
            if (typeModel == null)
            {
                typeModel = CreateInitializedTypeModel(dotNetType);
            }
            else if (!typeModel.IsInitialized())
            {
                // An existing but uninitialized model, for example one just parsed from XML, is
                // initialized here so the method always returns an initialized model.
                typeModel.Initialize();
            }
            return typeModel;
        }

        /// <summary>
        /// Creates a name scope for a specific type inside this namespace
        /// </summary>
        /// <param name="dotNetType">type to create a scope for</param>
        /// <returns>The created name-scoping envoy</returns>
        internal Envoy CreateTypeNameScope(Type dotNetType)
        {
            var typeName = new QualifiedName(DotNetReflector.GetDotNetTypeDisplayName(dotNetType));
            // Throws if the namespace scope has not been created yet; callers must initialize this
            // namespace model first so NamespaceNameScopingEnvoy is not null.
            return NamespaceNameScopingEnvoy.AddNewAutoResolveUpScope(typeName, NameUniqueness.Unique).Envoy;
        }

        /// <summary>
        /// Removes the element.
        /// </summary>
        /// <param name="typeModel">Model to delete</param>
        public void RemoveTypeModel(DotNetTypeModel typeModel)
        {
            RemoveComponent(typeModel);
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <inheritdoc/>
        protected override void OnDeleting()
        {
            // The namespace scope is deleted before the base deletion while Owner still resolves,
            // because finding the scope goes through the owning interface definition.
            NamespaceNameScopingEnvoy?.Delete();
            base.OnDeleting();
        }

        /// <summary>
        /// Find the DotNetTypeModel corresponding to the give .NET type
        /// </summary>
        /// <param name="dotNetType">.NET type</param>
        /// <returns>The DotNetTypeModel for the given dotnet type, unless none could be found</returns>
        public DotNetTypeModel FindTypeModel(Type dotNetType)
        {
            // Models whose DotNetType is null, meaning missing from the assembly, never match a
            // non-null type.
            return TypeModels.FirstOrDefault(m => m.DotNetType == dotNetType);
        }

        /// <inheritdoc/>
        /// <remarks>In version zero, the DotNetNamespaceModel element was not explicitly serialized to XML.</remarks>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var previousCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return previousCompatibility;
                }

                // Declares that files written before this element was serialized still parse,
                // since VersionZero is accepted for this XML namespace.
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.NativeBackEndCompiler", NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Initialization is judged only by whether the namespace scope can be found, so a freshly
        /// created scope makes the model count as initialized.
        /// </summary>
        bool IDotNetEntryPointModelInitialization.IsInitialized => NamespaceNameScopingEnvoy != null;

        bool IDotNetEntryPointModelInitialization.IsMarkedForDelete
        {
            get
            {
                return _isMarkedForDelete;
            }
            set
            {
                if (_isMarkedForDelete != value)
                {
                    // The flag is not persisted but is still enlisted in the transaction, so undo
                    // and redo restore it through the setter lambda.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(IDotNetEntryPointModelInitialization.IsMarkedForDelete), _isMarkedForDelete, value, (x, _) => _isMarkedForDelete = x);
                    _isMarkedForDelete = value;
                }
            }
        }

        /// <summary>
        /// Creating the scope here leaves _namespaceScope null, so the next
        /// NamespaceNameScopingEnvoy access looks it up by namespace name and caches it.
        /// </summary>
        void IDotNetEntryPointModelInitialization.Initialize()
        {
            // Ensure that there is always a name scope for the namespace, because even if there are no classes, the VI could define synchronous display entry points that explicitly scope to the namespace level.
            DotNetInterfaceDefinition.CreateNamespaceNameScope(DotNetNamespace);
        }

        /// <summary>
        /// Returns true if the DotNetNamespaceModel possesses no DotNetTypeModels or only DotNetTypeModels that are missing from the assembly.
        /// </summary>
        internal bool IsMissingFromAssembly()
        {
            // Also true for an empty namespace with no type models, because Any returns false.
            return !TypeModels.Any(tm => tm.DotNetType != null);
        }

        #region Property Symbols
        /// <summary>Dot Net Namespace</summary>
        public static readonly PropertySymbol DotNetNamespacePropertySymbol = ExposeStaticProperty<DotNetNamespaceModel>(
            nameof(DotNetNamespace),
            obj => obj.DotNetNamespace,
            (obj, value) => obj.DotNetNamespace = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        #endregion
    }
}
