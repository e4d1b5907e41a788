using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Provides a mechanism to create an instance of <see cref="SystemDiagramResourceCacheServiceFactory"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [BindsToKeyword(KeywordName, KeywordNamespace)]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindOnLoaded]
    sealed class SystemDiagramResourceCacheServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Binding Keyword Name for SystemDiagramResourceCacheService.
        /// </summary>
        public const string KeywordName = "Signature";

        /// <summary>
        /// Registered XML Namespace for SystemDiagramResourceCacheService.
        /// </summary>
        public const string KeywordNamespace = "http://www.ni.com/SystemDesigner/EnvoyManagement";

        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new SystemDiagramResourceCacheService();
        }

        /// <summary>
        /// An EnvoyService implementation that maintains a cache of the externally exposed signature of the diagram.
        /// </summary>
        private sealed class SystemDiagramResourceCacheService : MethodCallTargetService, IDependencyTargetExportChanged
        {
            /// <summary>
            /// Gets the cast instance of the cache used for this service.
            /// </summary>
            private SystemDiagramResourceCache Cache => (SystemDiagramResourceCache)BasicModelCache;

            /// <inheritdoc />
            protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
            {
                // We don't look at edits to find changes because we need to react when the
                // underlying RDG changes.
                return Enumerable.Empty<string>();
            }

            private IEnumerable<string> GetExportChanges()
            {
                // This check signals that we are torn down or the underlying cache is no longer valid.
                return Cache?.OnModelEdits(_helper.Content, _signatureService) ?? Enumerable.Empty<string>();
            }

            /// <inheritdoc/>
            public override bool ShouldPersistCache => false;

            /// <inheritdoc/>
            protected override BasicModelCache CreateBasicModelCache()
            {
                // Use entity is immutable so we don't need to keep it in sync with downloading changes, etc.
                var cacheCreateInfo = new ElementCreateInfo(Host);
                return SystemDiagramResourceCache.Create(cacheCreateInfo);
            }

            /// <inheritdoc/>
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);

                _helper = new ProcessBackedEnvoyServiceHelper(this);
                _helper.Attach(associatedEnvoy);

                _signatureService = FindSystemDiagramResourceSignatureService(_helper.Content);

                _observerRegistrar = associatedEnvoy.QueryInheritedService<ISystemDiagramProcessChangedObserverRegistrar>().First();
                // This registers only for this service's own envoy. OnDetach removes the
                // registration from every envoy.
                // Priority 1: observers run in descending priority, so the cache is brought up to date before the shared
                // resource compiler's observer (0.5) reads it.
                _observerRegistrar.AddObserver(this, associatedEnvoy.ToEnumerable(), 1);
            }

            /// <inheritdoc/>
            protected override void OnDetach(Envoy associatedEnvoy)
            {
                // Unregistering happens before the helper is released, so no callback can reach a
                // detached helper.
                _observerRegistrar.RemoveObserver(this);
                _observerRegistrar = null;

                _signatureService = null;
                _helper.Detach();
                _helper = null;
                base.OnDetach(associatedEnvoy);
            }

            /// <inheritdoc />
            public System.Threading.Tasks.Task OnExportsChangedAsync(Envoy envoy,  ExportsChangedData data)
            {
                // Notifications that arrive after the envoy is unrooted are ignored.
                if (AssociatedEnvoy != null && AssociatedEnvoy.Rooted)
                {
                    SignalStateChanged(GetExportChanges());
                }
                return AsyncHelpers.CompletedTask;
            }

            private ProcessBackedEnvoyServiceHelper _helper;
            private ISystemDiagramResourceSignatureService _signatureService;
            private ISystemDiagramProcessChangedObserverRegistrar _observerRegistrar;
        }

        /// <summary>
        /// Finds the system diagram resource signature service in the content hierarchy.
        /// </summary>
        /// <param name="content">The starting point of traversal.</param>
        /// <returns>The first service found that was registered for this kind.</returns>
        private static ISystemDiagramResourceSignatureService FindSystemDiagramResourceSignatureService(ISystemModelContent content)
        {
            // When several services are found, the first wins; null is returned when none is
            // registered.
            return content.QueryService<ISystemDiagramResourceSignatureService>().FirstOrDefault();
        }

        /// <summary>
        /// Provides a basic implementation of <see cref="MethodCallTargetCache"/>.
        /// </summary>
        private sealed class SystemDiagramResourceCache : MethodCallTargetCache
        {
            private ValriTor _signature;

            private const string ElementName = "SystemDiagramResourceCache";

            /// <inheritdoc />
            public override XName XmlElementName
            {
                get { return XName.Get(ElementName, KeywordNamespace); }
            }

            /// <inheritdoc/>
            public override ValriTor Signature
            {
                get { return _signature; }
            }

            /// <summary>
            /// Creates an instance of MethodCallTargetCache.
            /// </summary>
            /// <param name="createInfo">Parameters needed to initialize instance.</param>
            /// <returns>Instance of this class.</returns>
            [XmlParserFactoryMethod(ElementName, KeywordNamespace)]
            public static SystemDiagramResourceCache Create(IElementCreateInfo createInfo)
            {
                var signature = new SystemDiagramResourceCache();
                signature.Initialize(createInfo);
                return signature;
            }

            /// <summary>
            ///  Initializes a <see cref="SystemDiagramResourceCache"/>.
            /// </summary>
            private SystemDiagramResourceCache()
            {
            }

            /// <inheritdoc/>
            public override RecursionSupport Recursion
            {
                get { return RecursionSupport.NotSupported; }
            }

            /// <inheritdoc/>
            protected override void InitializeFromModel(Element model)
            {
                base.InitializeFromModel(model);

                // If the model is content then we are constructing it from a known content.
                var content = model as ISystemModelContent;

                if (content == null)
                {
                    // When the model is a definition rather than content, the content is resolved
                    // through its referencing envoy; otherwise content stays null.
                    var definition = model as Definition;
                    if (definition != null)
                    {
                        content = EnvoyManagementUtilities.GetAssociatedContent(definition.ReferencingEnvoy);
                    }
                }

                var signatureService = content != null ? FindSystemDiagramResourceSignatureService(content) : null;

                // If there is no service then leave the signature as it is.
                if (signatureService != null)
                {
                    _signature = signatureService.GetSignature(content);
                }
            }

            internal IEnumerable<string> OnModelEdits(ISystemModelContent model, ISystemDiagramResourceSignatureService signatureService)
            {
                if (signatureService == null)
                {
                    return Enumerable.Empty<string>();
                }
                ValriTor sig = signatureService.GetSignature(model);

                // A changed signature is reported as the cache signature property; an unchanged
                // one is still reported as an "Exports" change, so observers are notified either
                // way.
                if (Signature != sig)
                {
                    _signature = sig;
                    return BasicModelCache.CacheSignaturePropertyName.ToEnumerable();
                }
                else
                {
                    return "Exports".ToEnumerable();
                }
            }

            /// <summary>
            /// Static instance of <see cref="PropertySymbol"/> for <see cref="SystemDiagramResourceCache.Signature"/>.
            /// </summary>
            public static readonly PropertySymbol SignaturePropertySymbol = ExposeStaticProperty(nameof(Signature), (SystemDiagramResourceCache obj) => obj.Signature,
                (SystemDiagramResourceCache obj, object value) => { obj._signature = (ValriTor)value; }, PropertySerializers.DataTypeSerializer, ValriTor.Unset);
        }
    }
}
