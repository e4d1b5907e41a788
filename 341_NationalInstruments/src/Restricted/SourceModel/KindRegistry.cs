/*
 * Keeps the KindInfo for each registered kind, keyed by its XName, and is exported as a shared
 * IKindRegistry. The constructor gives a registration strategy a helper that calls back into
 * DeriveKind. Each kind the strategy registers is either derived from a base kind or becomes the
 * single root kind, and is then stored under its inner name. KindName lookups forward to the XName
 * overloads, and GetKind throws KindNotFoundException where TryGetKind returns false. Every
 * KindInfo created here receives the same KindServiceRegistry built from the host.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// This registry keeps track of the metadata (type, and element name) for all SystemModelContent subclasses. 
    /// </summary>
    [global::Foundation.Preserve(AllMembers = true)]
    [Export(typeof(IKindRegistry))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class KindRegistry : IKindRegistry
    {
        #region Fields

        private readonly ICompositionHost _host;
        private readonly GenericRegistry<KindInfo> _registry;
        private readonly IKindServiceRegistry _services;

        private bool _createdRootKind;

        #endregion Fields

        [ImportingConstructor]
        public KindRegistry(ICompositionHost host)
        {
            _host = host;
            // Assigned before the strategy and registry are built, so it is already set when
            // DeriveKind passes it to new KindInfo objects.
            _services = new KindServiceRegistry(host);

            var registrationHelper = new KindRegistrationHelper(this);
            var strategy = new KindRegistrationStrategy(host, registrationHelper);
            _registry = new GenericRegistry<KindInfo>(strategy);
        }

        bool IKindRegistry.TryGetKind(KindName name, out KindInfo kind)
        {
            // The members are implemented explicitly, so forwarding has to go through the
            // interface cast.
            return ((IKindRegistry)this).TryFindKind(name.InnerName, out kind);
        }

        bool IKindRegistry.TryFindKind(XName name, out KindInfo kind)
        {
            return _registry.TryGetValue(name, out kind);
        }

        KindInfo IKindRegistry.GetKind(KindName name)
        {
            return ((IKindRegistry)this).GetKind(name.InnerName);
        }

        KindInfo IKindRegistry.GetKind(XName name)
        {
            if (!_registry.TryGetValue(name, out var kind))
            {
                throw new KindNotFoundException(name);
            }
            return kind;
        }

        private KindInfo DeriveKind(KindInfo baseKind, XName name, KindAttribute attribute)
        {
            // A null base kind means a root kind is requested; otherwise the base kind's
            // DeriveKind result, not the freshly built KindInfo, is what gets stored.
            var kind = baseKind != null
                ? baseKind.DeriveKind(new KindInfo(name, attribute, _services))
                : CreateRootKind(name, attribute);
            _registry.AddValue(kind.Name.InnerName, kind);
            return kind;
        }

        private KindInfo CreateRootKind(XName name, KindAttribute attribute)
        {
            // The flag is never cleared, so a second root kind on the same registry always throws.
            if (_createdRootKind)
            {
                throw new InvalidOperationException("There can only be one root kind.");
            }
            _createdRootKind = true;
            return new KindInfo(name, attribute, _services);
        } 

        /// <summary>
        /// Implements IKindRegistrationHelper
        /// </summary>
        private class KindRegistrationHelper : IKindRegistrationHelper
        {
            #region Fields

            private readonly KindRegistry _kindRegistry;

            #endregion Fields

            public KindRegistrationHelper(KindRegistry kindRegistry)
            {
                _kindRegistry = kindRegistry;
            }

            public KindInfo DeriveKind(KindInfo baseKind, XName derivedKindName, KindAttribute attribute)
            {
                // Lets the strategy reach the private DeriveKind without it being part of the
                // registry's public surface.
                return _kindRegistry.DeriveKind(baseKind, derivedKindName, attribute);
            }
        }
    }
}
