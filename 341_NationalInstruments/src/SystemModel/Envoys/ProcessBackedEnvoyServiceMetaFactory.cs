using System;
using System.ComponentModel.Composition;
using System.Diagnostics.Contracts;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
#pragma warning disable 618
namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// A meta factory that creates a decorated process backed envoy services.
    /// </summary>
    [Export(typeof(IDynamicEnvoyServiceFactory))]
    [BindsToKeyword(BindingKeywordLocalName, "http://www.ni.com/SystemDesigner/EnvoyManagement")]
    internal sealed class ProcessBackedEnvoyServiceMetaFactory : IDynamicEnvoyServiceFactory
    {
        /// <summary>
        /// The binding keyword local name.
        /// </summary>
        public const string BindingKeywordLocalName = "ProcessBackedEnvoyServiceMetaFactory";

        /// <summary>
        /// The binding keyword for one to bind this factory.
        /// </summary>
        public static readonly BindingKeyword BindingKeyword = new BindingKeyword(BindingKeywordLocalName, "http://www.ni.com/SystemDesigner/EnvoyManagement");

        /// <summary>
        /// Creates an envoy service for the given envoy
        /// </summary>
        /// <typeparam name="T">The type of service to create</typeparam>
        /// <param name="envoy">The envoy on which the service is being created</param>
        /// <returns>
        /// An envoy service for the given envoy, as well as metadata about the service
        /// </returns>
        public Tuple<EnvoyService, IEnvoyServiceMetadataView> CreateService<T>(Envoy envoy) where T : class
        {
            // The read lock stays held while the kinds and factories are looked up, so the envoy's
            // kind and target kind are read from one consistent model state.
            using (envoy.AcquireModelReadLock())
            {
                var applicationKindRegistry = envoy.Host.GetSharedExportedValue<IKindRegistry>();
                KindInfo kindInfo;
                if (!envoy.TryExtractKind(applicationKindRegistry, out kindInfo))
                {
                    // If the envoy has no kind there is no factory to ask, so the service is not
                    // created and null is returned.
                    return null;
                }

                KindInfo targetKind;
                if (!envoy.TryExtractTargetKind(applicationKindRegistry, out targetKind))
                {
                    // Envoys without a target kind fall back to the general TargetKind, so the
                    // target-specific lookup still gets a target to dispatch on.
                    targetKind = envoy.Host.GetSharedExportedValue<ICurator>().GetKind<TargetKind>();
                }
                var openServices = kindInfo.QueryDoubleDispatchService<IProcessBackedEnvoyServiceFactory<T>>(targetKind);
                // A factory registered for both this kind and this target is preferred; if there
                // is none, any factory registered for the kind alone is used.
                var serviceFactory = openServices.FirstOrDefault() ?? kindInfo.QueryService<IProcessBackedEnvoyServiceFactory<T>>().FirstOrDefault();
                object service = serviceFactory?.CreateProcessBackedEnvoyService();

                // If no factory is found or the factory returns null, the result is null rather
                // than a tuple holding a null service.
                return service != null ? Tuple.Create<EnvoyService, IEnvoyServiceMetadataView>((EnvoyService)service, new MetadataView<T>()) : null;
            }
        }

        /// <summary>
        /// This metadata states that the created service provides only T, identified by its full
        /// type name, and it uses no keyword binding.
        /// </summary>
        private sealed class MetadataView<T> : IEnvoyServiceMetadataView
            where T : class
        {
            /// <summary>
            /// The set of interfaces provided by this service.
            /// </summary>
            public ISet<string> ProvidedInterface
            {
                get { return EnumerableHelper.ToHashSet(new[] { typeof(T).FullName }); }
            }

            /// <summary>
            /// ImmediateBind and MustSignalModelLoadedFromUIThread return null, not an empty
            /// sequence, so callers reading them must handle null.
            /// </summary>
            public IEnumerable<bool> ImmediateBind
            {
                get { return null; }
            }

            public IEnumerable<bool> MustSignalModelLoadedFromUIThread
            {
                get { return null; }
            }

            public IEnumerable<BindingKeyword> RequiredKeywords
            {
                get
                {
                    return Enumerable.Empty<BindingKeyword>();
                }
            }

            public IEnumerable<BindingKeyword> BindsToKeywords
            {
                get
                {
                    return Enumerable.Empty<BindingKeyword>();
                }
            }

            public IEnumerable<BindingKeyword> ExcludedIfKeywords
            {
                get
                {
                    return Enumerable.Empty<BindingKeyword>();
                }
            }

            public IEnumerable<BindingKeyword> BindsToModelDefinitionType
            {
                get { return Enumerable.Empty<BindingKeyword>(); }
            }

            public IEnumerable<BindingKeyword> BindsIfOwningTargetHasKeyword
            {
                get { return Enumerable.Empty<BindingKeyword>(); }
            }

            public bool UsesKeywordBinding
            {
                get { return false; }
            }

            public double Weight => 0.5;
        }
    }
}
#pragma warning restore 618
