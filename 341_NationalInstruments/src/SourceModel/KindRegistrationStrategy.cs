/*
 * Builds every exported Kind into a KindInfo hierarchy. The constructor keeps the metadata of all
 * Kind exports from the composition host. Register and RegisterAll both go through the same
 * _registrationAction, which wraps BuildAllKinds. BuildAllKinds makes one Builder per metadata
 * entry, keyed by fully qualified name, and asks each one to Build. A Builder builds its base
 * first through the shared dictionary, then hands the result to the helper, which creates the
 * KindInfo. Namespaces reports the distinct namespaces of the exported kind names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Implement a component that can build Kinds from exports.
    /// </summary>
    internal sealed class KindRegistrationStrategy : IRegistrationStrategy
    {
        private readonly IKindExportMetadata[] _kindMetadata;
        private readonly IKindRegistrationHelper _helper;
        private readonly DoOnce _registrationAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="KindRegistrationStrategy"/> class.
        /// </summary>
        /// <param name="host">The GIM host.</param>
        /// <param name="helper">The context helper.</param>
        public KindRegistrationStrategy(ICompositionHost host, IKindRegistrationHelper helper)
        {
            IEnumerable<Lazy<Kind, IKindExportMetadata>> exports = host.GetExports<Kind, IKindExportMetadata>();
            // Only the metadata of each Lazy export is kept, and its value is not evaluated here.
            _kindMetadata = exports.Select(x => x.Metadata).ToArray();
            _helper = helper;
            _registrationAction = new DoOnce(BuildAllKinds);
        }

        public void Register(XName name1, XName name2)
        {
            // The requested names are not consulted, so any call runs the same registration as
            // RegisterAll.
            _registrationAction.DoIt();
        }

        public void RegisterAll()
        {
            _registrationAction.DoIt();
        }

        public IEnumerable<XNamespace> Namespaces => _kindMetadata.Select(GetNamespaceFromMetadata).Distinct();

        private void BuildAllKinds()
        {
            var builders = new Dictionary<XName, Builder>();
            foreach (var metadata in _kindMetadata)
            {
                Builder builder = new Builder(metadata);
                // Two exports with one fully qualified name stop the whole build with
                // InvalidExportException before any kind is derived; so does a Builder whose
                // metadata carries an error message.
                if (builders.ContainsKey(builder.Name))
                {
                    throw new InvalidExportException("Kind with the same name is already exported: " + builder.Name);
                }

                builders[builder.Name] = builder;
            }

            try
            {
                // Dictionary order does not matter. With A as root, B based on A and C based on B,
                // visiting C first builds B, which builds A, and the later visits to A and B
                // return their cached kinds.
                foreach (var builder in builders.Values)
                {
                    builder.Build(builders, _helper);
                }
            }
            catch (CompositionException e)
            {
                // Only the first root cause is reported and the exception is not rethrown, so
                // kinds derived before the failure stay derived.
                Exception rootCause = e.GetRootCauses()[0];
                Log.ReportError(1049313532, rootCause, rootCause.Message);
            }
        }

        private XNamespace GetNamespaceFromMetadata(IKindExportMetadata metadata)
        {
            return XName.Get(metadata.FullyQualifiedKindName).Namespace;
        }

        private sealed class Builder
        {
            private readonly IKindExportMetadata _metadata;
            private KindInfo _kind;
         
            public Builder(IKindExportMetadata metadata)
            {
                _metadata = metadata;
                ThrowExceptionIfMetadataInvalid();
            }

            public XName Name => _metadata.FullyQualifiedKindName;
            private XName BaseName => _metadata.FullyQualifiedBaseKindName;
            /// <summary>
            /// Exports can only mark a kind abstract, so this mapping never yields IsSealed.
            /// </summary>
            private KindAttribute KindAttribute => _metadata.IsAbstract ? KindAttribute.IsAbstract : KindAttribute.None;
            
            public KindInfo Build(IDictionary<XName, Builder> builders, IKindRegistrationHelper helper)
            {
                // _kind caches the result, so each builder calls DeriveKind at most once, however
                // many derived kinds reach it.
                if (_kind == null)
                {
                    KindInfo baseKind = GetBaseKind(builders, helper);
                    _kind = helper.DeriveKind(baseKind, Name, KindAttribute);
                }

                return _kind;
            }

            private KindInfo GetBaseKind(IDictionary<XName, Builder> builders, IKindRegistrationHelper helper)
            {
                // A kind with no base name goes to the helper with a null base, which the registry
                // treats as the root kind.
                if (BaseName == null)
                {
                    return null;
                }
                
                Builder baseBuilder = GetBaseBuilder(builders);
                return baseBuilder.Build(builders, helper);
            }

            private Builder GetBaseBuilder(IDictionary<XName, Builder> builders)
            {
                Builder baseBuilder;
                if (!builders.TryGetValue(BaseName, out baseBuilder))
                {
                    throw new InvalidExportException(FormattableString.Invariant($"The base kind could not be found. Kind={_metadata.FullyQualifiedKindName}, BaseKind={_metadata.FullyQualifiedBaseKindName}"));
                }
                return baseBuilder;
            }

            private void ThrowExceptionIfMetadataInvalid()
            {
                if (!string.IsNullOrEmpty(_metadata.ErrorMessage))
                {
                    throw new InvalidExportException(_metadata.ErrorMessage);
                }
            }
        }
    }
}
