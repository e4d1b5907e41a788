using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    /// <summary>
    /// Factory for creating and adorning <see cref="ProcessBackedEnvoyService{T}"/> services with metadata views
    /// </summary>
    [Export(typeof(IDynamicEnvoyServiceFactory))]
    [BindsToKeyword(BindingKeywordLocalName, "http://www.ni.com/SystemDesigner/EnvoyManagement")]
    public class ProcessBackedEnvoyServiceMetaFactory : IDynamicEnvoyServiceFactory
    {
        /// <summary>
        /// BindingKeyword that points to this type.
        /// </summary>
        public static readonly BindingKeyword BindingKeyword = new BindingKeyword(BindingKeywordLocalName, "http://www.ni.com/SystemDesigner/EnvoyManagement");

        /// <summary>
        /// The local name part of the BindingKeyword
        /// </summary>
        public const string BindingKeywordLocalName = nameof(ProcessBackedEnvoyServiceMetaFactory);

        /// <summary>
        /// Metadata view describing a <see cref="ProcessBackedEnvoyService{T}"/> service.
        /// </summary>
        private class MetadataView<T> : IEnvoyServiceMetadataView
        {
            /// <summary>
            /// Calculates the set of provided interface string based on the service type
            /// </summary>
            public ISet<string> ProvidedInterface => ((IEnumerable<string>)(new[] { typeof(T).FullName })).ToHashSet();

            /// <summary>
            /// Should the host call the Bind method on the unavailable service when adding it to Core
            /// </summary>
            /// <returns>Returns null</returns>
            public IEnumerable<bool> ImmediateBind => null;

            /// <summary>
            /// Calculates if the service registration should attempt to call SignalModelLoadedOnUIThreadAsync(), if they're not already loaded
            /// </summary>
            public IEnumerable<bool> MustSignalModelLoadedFromUIThread => null;

            /// <summary>
            /// Required keywords that must exist before this service can be instantiated
            /// </summary>
            /// <returns>Returns an empty enumerable since keywords are ignored</returns>
            public IEnumerable<BindingKeyword> RequiredKeywords => Enumerable.Empty<BindingKeyword>();

            /// <summary>
            /// Keywords used to bind to this service
            /// </summary>
            /// <returns>Returns an empty enumerable since keywords are ignored</returns>
            public IEnumerable<BindingKeyword> BindsToKeywords => Enumerable.Empty<BindingKeyword>();

            /// <summary>
            /// Optional plug-in keyword to exclude plug-ins that require them
            /// </summary>
            /// <returns>Returns an empty enumerable since keywords are ignored</returns>
            public IEnumerable<BindingKeyword> ExcludedIfKeywords => Enumerable.Empty<BindingKeyword>();

            /// <summary>
            /// Keywords used to indicate the model definition type compatibility.
            /// </summary>
            /// <returns>Returns an empty enumerable since keywords are ignored</returns>
            public IEnumerable<BindingKeyword> BindsToModelDefinitionType => Enumerable.Empty<BindingKeyword>();

            /// <summary>
            /// Boolean flag for keyword binding.
            /// When the flag is false, keyword values are ignored by the source model, and the registered services are bound
            /// purely based on the interface type.
            /// </summary>
            /// <returns>Returns false since keywords are ignored</returns>
            public bool UsesKeywordBinding => false;

            /// <summary>
            /// Weights this service over others that provide an identical interface string.
            /// </summary>
            /// <returns>Returns 0.5</returns>
            public double Weight => 0.5;
        }

        /// <inheritdoc/>
        public Tuple<EnvoyService, IEnvoyServiceMetadataView> CreateService<T>(Envoy envoy) where T : class
        {
            // The read lock is held for the whole lookup and creation, so the kind and target read
            // from the envoy cannot change between the two extractions and the factory query.
            using (((Element)envoy).AcquireModelReadLock())
            {
                // Kinds are looked up through the host's shared registry.
                var curator = ((Element)envoy).Host.GetSharedExportedValue<IKindRegistry>();
                KindInfo declaringKind;
                // An envoy whose kind cannot be resolved gets no service; callers must handle a
                // null result.
                if (!envoy.TryExtractKind(curator, out declaringKind))
                {
                    return null;
                }

                KindInfo targetKind;
                if (!envoy.TryExtractTargetKind(curator, out targetKind))
                {
                    // An envoy without its own target kind is treated as targeting the general
                    // TargetKind, so double-dispatch lookup still has a target to match against.
                    targetKind = ((Element)envoy).Host.GetSharedExportedValue<ICurator>().GetKind<TargetKind>();
                }

                // A factory registered for the pair of declaring kind and target kind wins; only
                // when none exists does a factory registered for the declaring kind alone get
                // used. The first match from each query is taken and any others are ignored.
                var factory = declaringKind.QueryDoubleDispatchService<IProcessBackedEnvoyServiceFactory<T>>(targetKind).FirstOrDefault() ??
                              declaringKind.QueryService<IProcessBackedEnvoyServiceFactory<T>>().FirstOrDefault();
                // With no factory found, the fallback is default(T); since T is constrained to a
                // class, that is null, so the method then returns null rather than a tuple.
                object service = (object)factory?.CreateProcessBackedEnvoyService() ?? default(T);

                // The metadata view turns off keyword binding and lists T's full name as the only
                // provided interface, so the service binds by interface type alone, at weight 0.5
                // against others offering the same interface.
                return service != null
                    ? System.Tuple.Create((EnvoyService)service, (IEnvoyServiceMetadataView)new MetadataView<T>())
                    : null;
            }
        }
    }
}
