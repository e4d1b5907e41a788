using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A strategy for registering all exported Kinds found in the host's catalog.
    /// </summary>
    internal class KindRegistrationStrategy : IRegistrationStrategy
    {
        private readonly IKindExportMetadata[] _kindMetadata;
        private readonly DoOnce _registrationAction;
        private readonly IKindRegistrationHelper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="KindRegistrationStrategy"/> class.
        /// </summary>
        /// <param name="host"><see cref="ICompositionHost"/> that has all discovered Kind exports.</param>
        /// <param name="helper"><see cref="IKindRegistrationHelper"/> to use with the registration strategy.</param>
        public KindRegistrationStrategy(ICompositionHost host, IKindRegistrationHelper helper)
        {
            // Only the metadata is kept, so the Kind exports themselves are never instantiated by
            // this strategy.
            var kindExports = host.GetExports<Kind, IKindExportMetadata>();
            _kindMetadata = kindExports.Select(x => x.Metadata).ToArray();
            _helper = helper;
            _registrationAction = new DoOnce(BuildAllKinds);
        }

        /// <inheritdoc />
        public void Register(XName name1, XName name2)
        {
            // Both names are ignored: any single registration request builds every exported kind,
            // and only the first call does any work.
            _registrationAction.DoIt();
        }

        /// <inheritdoc />
        public void RegisterAll()
        {
            _registrationAction.DoIt();
        }

        /// <inheritdoc />
        public IEnumerable<XNamespace> Namespaces => _kindMetadata.Select(GetNamespaceFromMetadata).Distinct();

        private void BuildAllKinds()
        {
            var builders = new Dictionary<XName, Builder>();

            foreach (var metadata in _kindMetadata)
            {
                var builder = new Builder(metadata);

                // Names must be unique across all exports; a second export of the same fully
                // qualified name aborts registration before any kind is built.
                if (builders.ContainsKey(builder.Name))
                {
                    throw new InvalidExportException("Kind with the same name is already exported: " + builder.Name);
                }
                builders[builder.Name] = builder;
            }

            // Only composition failures are caught and logged. InvalidExportException from a
            // missing base or a duplicate propagates to the caller, and building stops at the
            // first failure, leaving later kinds unbuilt.
            try
            {
                foreach (var builder in builders.Values)
                {
                    builder.Build(builders, _helper);
                }
            }
            catch (CompositionException e)
            {
                // Report the first composition error (although there may be more than one).
                var exception = e.RootCauses[0];
                // RootCauses is indexed without a count check, so this relies on a
                // CompositionException always carrying at least one root cause.
                Log.ReportError(1049313532u, exception, exception.Message);
            }
        }

        private XNamespace GetNamespaceFromMetadata(IKindExportMetadata metadata)
        {
            // The namespace is the part of the expanded name before the local name, so kinds
            // sharing it collapse to one entry.
            return XName.Get(metadata.FullyQualifiedKindName).Namespace;
        }

        /// <summary>
        /// Manages the building of a kind.
        /// </summary>
        class Builder
        {
            private readonly IKindExportMetadata _metadata;

            /// <summary>
            /// Reference to the built kind.
            /// </summary>
            private KindInfo _kind;

            /// <summary>
            /// Initializes a new instance of the <see cref="Builder"/> class
            /// </summary>
            /// <param name="metadata">The kind metadata.</param>
            public Builder(IKindExportMetadata metadata)
            {
                _metadata = metadata;
                // Validating at construction means an export with an error message fails during
                // the duplicate scan, before any building begins.
                ThrowExceptionIfMetadataInvalid();
            }

            /// <summary>
            /// Gets the name of the derived kind to build
            /// </summary>
            public XName Name => _metadata.FullyQualifiedKindName;
            private XName BaseName => _metadata.FullyQualifiedBaseKindName;
            private KindAttribute KindAttribute => _metadata.IsAbstract ? KindAttribute.IsAbstract : KindAttribute.None;

            /// <summary>
            /// Builds the kind
            /// </summary>
            /// <param name="resolver">Kind name resolver.</param>
            /// <param name="helper"><see cref="IKindRegistrationHelper"/> to use with building of the kind.</param>
            /// <returns>The kind</returns>
            public KindInfo Build(IDictionary<XName, Builder> resolver, IKindRegistrationHelper helper)
            {
                // Memoized so a kind is derived at most once even when several derived kinds reach
                // it as a base, and so the base is always derived before the kind itself. Cycles
                // among base names are not detected here.
                if (_kind == null)
                {
                    var baseKind = GetBaseKind(resolver, helper);
                    _kind = helper.DeriveKind(baseKind, Name, KindAttribute);
                }
                return _kind;
            }

            private KindInfo GetBaseKind(IDictionary<XName, Builder> resolver, IKindRegistrationHelper helper)
            {
                // A null base name marks a root kind, which is derived with a null base.
                if (BaseName == null)
                {
                    return null;
                }

                // Recursion through the resolver lets kinds be built in any dictionary order; a
                // chain of N bases builds each link once.
                return GetBaseBuilder(resolver).Build(resolver, helper);
            }

            private Builder GetBaseBuilder(IDictionary<XName, Builder> resolver)
            {
                Builder retVal;
                if (!resolver.TryGetValue(BaseName, out retVal))
                {
                    throw new InvalidExportException(
                        FormattableString.Invariant($"The base kind could not be found. Kind={_metadata.FullyQualifiedKindName}, BaseKind={_metadata.FullyQualifiedBaseKindName}"));
                }

                return retVal;
            }

            private void ThrowExceptionIfMetadataInvalid()
            {
                if (!String.IsNullOrEmpty(_metadata.ErrorMessage))
                {
                    throw new InvalidExportException(_metadata.ErrorMessage);
                }
            }
        }
    }
}
