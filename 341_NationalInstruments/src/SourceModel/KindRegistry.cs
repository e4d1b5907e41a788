/*
 * Holds every KindInfo by its XName and creates each one as the registration strategy derives it.
 * The constructor wires a KindServiceRegistry for service lookups, a helper that exposes the
 * private DeriveKind to the strategy, and the GenericRegistry that stores the kinds. Lookups by
 * KindName forward to the XName overloads through the inner name.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Registry for <see cref="KindInfo"/> types.
    /// </summary>
    [Export(typeof(IKindRegistry))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
    internal sealed class KindRegistry : IKindRegistry
    {
        private readonly GenericRegistry<KindInfo> _registry;
        private readonly IKindServiceRegistry _services;

        private bool _createdRootKind = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="KindRegistry"/> class.
        /// </summary>
        /// <param name="host">The MEF host to use.</param>
        [ImportingConstructor]
        public KindRegistry(ICompositionHost host)
        {
            // Every kind created here receives this same _services instance, so service queries on
            // any kind go to one registry.
            _services = new KindServiceRegistry(host);
            KindRegistrationHelper kindHelper = new KindRegistrationHelper(this);
            KindRegistrationStrategy strategy = new KindRegistrationStrategy(host, kindHelper);
            _registry = new GenericRegistry<KindInfo>(strategy);
        }

        /// <inheritdoc />
        bool IKindRegistry.TryGetKind(KindName name, out KindInfo kind)
        {
            return ((IKindRegistry)this).TryFindKind(name.InnerName, out kind);
        }

        /// <inheritdoc />
        bool IKindRegistry.TryFindKind(XName name, out KindInfo kind)
        {
            return _registry.TryGetValue(name, out kind);
        }

        /// <inheritdoc />
        KindInfo IKindRegistry.GetKind(KindName name)
        {
            return ((IKindRegistry)this).GetKind(name.InnerName);
        }

        /// <inheritdoc />
        KindInfo IKindRegistry.GetKind(XName name)
        {
            KindInfo kind;
            if (!_registry.TryGetValue(name, out kind))
            {
                // Unlike TryFindKind, a missing name is an error here, and the name is included in
                // the message.
                throw new KindNotFoundException(name);
            }

            return kind;
        }

        private KindInfo DeriveKind(KindInfo baseKind, XName name, KindAttribute attribute)
        {
            // A non-null base attaches the new kind through KindInfo.DeriveKind, which rejects
            // sealed bases and kinds that already have a base; a null base creates the root kind.
            KindInfo kind = (baseKind != null) ? baseKind.DeriveKind(new KindInfo(name, attribute, _services)) : CreateRootKind(name, attribute);
            // The kind is stored by its InnerName, which is the same key the XName lookups use.
            _registry.AddValue(kind.Name.InnerName, kind);
            return kind;
        }

        private KindInfo CreateRootKind(XName name, KindAttribute attribute)
        {
            // The first null-base kind becomes the root and any later one throws, so at most one
            // exported kind may omit its base.
            if (_createdRootKind)
            {
                throw new InvalidOperationException("There can only be one root kind.");
            }

            _createdRootKind = true;
            return new KindInfo(name, attribute, _services);
        }

        private sealed class KindRegistrationHelper : IKindRegistrationHelper
        {
            private readonly KindRegistry _kindRegistry;

            public KindRegistrationHelper(KindRegistry kindRegistry)
            {
                _kindRegistry = kindRegistry;
            }

            public KindInfo DeriveKind(KindInfo baseKind, XName derivedKindName, KindAttribute attribute)
            {
                return _kindRegistry.DeriveKind(baseKind, derivedKindName, attribute);
            }
        }
    }
}
