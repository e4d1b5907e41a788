/*
 * Holds the compiled-DLL side of a C code node and acts as its compilable model. It names itself
 * from its identifier and works out its absolute name once, from its scope. Through its service
 * scoping envoy it reaches the text-code compiler service, either to start semantic analysis or to
 * read the state hash of the last built package. A persistent Guid is exposed as the serialized
 * "DllId" property. Its custom serializer swaps in a fresh Guid when writing for non-factory
 * serialization and when parsing a copy. ServiceScope stays null until OnContentReferenceAvailable
 * supplies the envoy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.CCode.Build;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Compiler;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    [StaticBindingKeywords("CCodeMocForCLibraryComponent")]
    public class CCodeNodeDll :
        Content,
        ICompilableModel,
        IReflectableModel,
        ITransactionServices,
        IElementServices
    {
        /// <summary>
        /// The XML element name used for serialization
        /// </summary>
        internal const string ElementName = "CCodeNodeDll";

        /// <summary>
        /// Cache for AbsoluteName. It is filled on the first read and is not assigned anywhere
        /// else, so a scope that changes later is not reflected.
        /// </summary>
        private QualifiedName _absoluteName;

        /// <summary>
        /// Binds "DllId" to PersistentId, with Guid.Empty as the default and PersistentIdSerializer
        /// for reading and writing. The setter casts to Guid, so a value that is not a Guid throws
        /// InvalidCastException.
        /// </summary>
        public static readonly PropertySymbol SavedDllPropertySymbol = ExposeStaticProperty<CCodeNodeDll>(
            "DllId",
            (dll) => { return dll.PersistentId; },
            (dll, value) => { dll.PersistentId = (Guid) value; },
            new PersistentIdSerializer(),
            Guid.Empty);

        /// <summary>
        /// Parser factory for elements named CCodeNodeDll in the C node namespace. The constructor
        /// first gives the node a new Guid, and then Init applies the create info.
        /// </summary>
        [StaticBindingKeywords("CCodeMocForCLibraryComponent")]
        [XmlParserFactoryMethod(ElementName, CNodeNamespaceSchema.ParsableNamespaceName)]
        public static CCodeNodeDll CreateCNodeDll(IElementCreateInfo createInfo)
        {
            var node = new CCodeNodeDll();
            node.Init(createInfo);
            return node;
        }

        /// <summary>
        /// Does nothing if there is no service scoping envoy or no compiler service. Otherwise it
        /// asks for semantic analysis with compile invalidation, so the DLL is built again.
        /// </summary>
        internal void TriggerFrontEndBackEndCompile()
        {
            if (ServiceScopingEnvoy != null)
            {
                var compilerService = TextCodeCompilerService.GetCompilerService(ServiceScopingEnvoy);
                if (compilerService != null)
                {
                    compilerService.TriggerSemanticAnalysis(CompileInvalidationMode.InvalidateCompile);
                }
            }
        }

        /// <summary>
        /// Returns true with the package's StateHash only when the envoy and the compiler service
        /// exist and the package built for the default compile specification is a
        /// CNodeDllBuiltPackage. A missing package, or one of another type (the "as" cast gives
        /// null), ends in hash 0 and false.
        /// </summary>
        internal bool GetLastBuiltStateHash(out int hash)
        {
            if (ServiceScopingEnvoy != null)
            {
                var compilerService = TextCodeCompilerService.GetCompilerService(ServiceScopingEnvoy);
                if (compilerService != null)
                {
                    var specAndName = compilerService.DefaultCompileSpecification;
                    var builtPackage = compilerService.TargetCompiler.GetBuiltPackage(specAndName) as CNodeDllBuiltPackage;
                    if (builtPackage != null)
                    {
                        hash = builtPackage.StateHash;
                        return true;
                    }
                }
            }
            hash = 0;
            return false;
        }

        /// <summary>
        /// Starts as a new Guid in the constructor. It is changed afterwards only through the DllId
        /// property setter.
        /// </summary>
        internal Guid PersistentId { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CCodeNodeDll()
        {
            PersistentId = System.Guid.NewGuid();
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // For ISearchable, returns exactly one service with Searchable set to false. It reuses
            // the base service if there is one, and otherwise creates a DefaultSearchableService
            // for this element. Every other service type goes to the base class.
            if (typeof(T) == typeof(ISearchable))
            {
                // Disable searching in CCode Prim
                var searchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchable == null)
                    searchable = new DefaultSearchableService(this);
                searchable.Searchable = false;
                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        #region ICompilableModel

        /// <inheritdoc/>
        public bool NeedsLoading
        {
            // This model has no loading step and reports no dependencies.
            get { return false; }
        }

        /// <inheritdoc/>
        public IEnumerable<IQualifiedDependency> AllDependencies
        {
            get { return Enumerable.Empty<IQualifiedDependency>(); }
        }

        /// <inheritdoc/>
        public QualifiedName Name { get { return new QualifiedName(AutoContentReferenceName); } }

        /// <inheritdoc/>
        public QualifiedName AbsoluteName
        {
            get
            {
                if (_absoluteName == null)
                {
                    // Joins the scope's absolute qualified name with Name, or uses Name alone when
                    // there is no scope. Name is always "CCodeNodeDll-" followed by the
                    // identifier.
                    _absoluteName = QualifiedName.Join(
                        (ElementServices.Scope != null) ? ElementServices.Scope.MakeAbsoluteQualifiedName() : QualifiedName.Empty,
                        Name);
                }
                return _absoluteName;
            }
        }

        /// <inheritdoc/>
        public Envoy ModelReference { get { return ServiceScopingEnvoy; } }

        /// <inheritdoc/>
        public IQualifiedScope Scope { get { return ElementServices.Scope; } }

        /// <inheritdoc/>
        public Envoy ReferencingEnvoy { get { return ElementServices.ReferencingEnvoy; } }

        /// <inheritdoc/>
        public IServiceScope ServiceScope { get; private set; }

        /// <inheritdoc/>
        public Element TopLevelMessageTarget { get { return Definition; } }

        /// <inheritdoc/>
        public IEnumerable<BindingKeyword> AutoContentReferenceBindingKeywords
        {
            get { return new List<BindingKeyword>() { "IAutoCreateContentReference" }; }
        }

        /// <inheritdoc/>
        public string AutoContentReferenceName
        {
            get { return "CCodeNodeDll-" + this.Identifier; }
        }

        /// <inheritdoc/>
        public void OnContentReferenceAvailable(Envoy envoy, bool created)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, "envoy");
            // Throws if envoy is null. ServiceScope becomes null when the envoy does not implement
            // IServiceScope.
            ServiceScope = envoy as IServiceScope;
        }

        /// <inheritdoc />
        public BindingKeyword ModelDefinitionType
        {
            get { return BindingKeyword.Empty; }
        }

        #endregion

        #region ITransactionServices

        /// <inheritdoc/>
        ITransactionManager ITransactionServices.TransactionManager
        {
            // The transaction manager and recruiter both come from the element services'
            // transaction services.
            get { return ElementServices.GetTransactionServices().TransactionManager; }
        }

        /// <inheritdoc/>
        ITransactionRecruiter ITransactionServices.TransactionRecruiter
        {
            get { return ElementServices.GetTransactionServices().TransactionRecruiter; }
        }

        /// <inheritdoc/>
        IDisposable ICompilableModel.AcquireReadLock()
        {
            return this.AcquireModelReadLock();
        }

        #endregion

        #region IXmlSerializable

        /// <summary>
        /// Gets the name of this element's XML element
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, CNodeNamespaceSchema.ParsableNamespaceName); }
        }


        #endregion

        #region CNodeDll

        /// <summary>
        /// Casts the base owner, so an owner that is not a CCodeNode throws InvalidCastException.
        /// </summary>
        public new CCodeNode Owner { get { return (CCodeNode)base.Owner; } }

        internal string SourceFileNameForDebugger
        {
            get
            {
                // The model read lock is held while the owner's qualified node name is read.
                using (AcquireModelReadLock())
                {
                    return Restricted.CCode.Modeling.CCodeNodeDll.SourceFileNameForDebuggerFromNodePath(Owner.QualifiedNodeName);
                }
            }
        }

        internal static string SourceFileNameForDebuggerFromNodePath(string nodePath)
        {
            // For example, a node path "Outer.Inner" gives "__cnode_Outer.Inner.c".
            return "__cnode_" + nodePath + ".c";
        }

        #endregion

        // To support robust serialization, we use a modified Guid serializer, which generates a new guid
        // just before writing a nonfactory element to disk. This should address the TFS 279614 bug where
        // multiple copies and paste of a CCNodeDll would end up sharing the same DLL
        private class PersistentIdSerializer : BasePropertySerializer
        {
            public override void Generate(
                SerializablePropertySymbol symbol,
                IElementPropertyGenerator generator,
                object value)
            {
                // During non-factory element serialization, or the create step that comes before
                // it, the saved Guid is a new one and not the current value. Every other reason
                // writes the value unchanged through the Guid serializer.
                if (generator.GenerationReason == GenerationReason.NonFactoryElementSerialization
                    || generator.GenerationReason == GenerationReason.PreNonFactoryElementSerializeCreate)
                {
                    value = Guid.NewGuid();
                }

                _guidSerializer.Generate(symbol, generator, value);
            }

            public override bool TryParse(
                SerializablePropertySymbol symbol,
                IElementPropertyParser parser,
                out object value)
            {
                // A copy parse ignores the stored text and returns a new Guid, so a pasted element
                // does not share the source element's id.
                if (parser.ParseReason == ParseReason.Copy)
                {
                    value = Guid.NewGuid();
                    return true;
                }

                return _guidSerializer.TryParse(symbol, parser, out value);
            }

            public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            {
                get
                {
                    // Declares that this serializer can read the C node namespace from version
                    // zero.
                    yield return new ParsableNamespaceVersionCompatibility(
                        CNodeNamespaceSchema.ParsableNamespaceName,
                        NamespaceSchema.VersionZero);
                }
            }

            public override bool IsSet(
                SerializablePropertySymbol symbol,
                Element element,
                object currentValue,
                object defaultValue)
            {
                // IsSet, deep copy and equality use the plain Guid serializer unchanged.
                return _guidSerializer.IsSet(symbol, element, currentValue, defaultValue);
            }

            public override bool TryDeepCopy(
                SerializablePropertySymbol symbol,
                Element owner,
                out object copiedValue)
            {
                return _guidSerializer.TryDeepCopy(symbol, owner, out copiedValue);
            }

            public override bool AreEqual(object sourceValue, object targetValue)
            {
                return _guidSerializer.AreEqual(sourceValue, targetValue);
            }

            private readonly IElementPropertySerializer _guidSerializer = PropertySerializers.GuidSerializer;
        }
    }
}
