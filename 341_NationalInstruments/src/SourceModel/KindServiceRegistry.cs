using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel;

/// <summary>
/// Maps kind names, or pairs of kind names, to service containers that are filled by process
/// service builders found through the composition host.
/// </summary>
internal sealed class KindServiceRegistry : KindServiceLookup
{
    public KindServiceRegistry(
        ICompositionHost host)
    {
        _host = host;

        // The strategy calls Build for each IProcessServiceBuilder so that every builder fills the
        // registry through a helper bound to its declared namespaces.
        var registrationStrategy = new GenericRegistrationStrategy<IProcessServiceBuilder>(
            host,
            Build);
        
        _registry = new GenericRegistry<KindServiceContainer>(registrationStrategy);
    }

    protected override IEnumerable<T> QueryLocalService<T>(KindInfo kind)
    {
        return GetContainer(kind).QueryService<T>();
    }

    protected override IEnumerable<T> QueryLocalService<T>(KindInfo primary, KindInfo secondary)
    {
        return GetContainer(primary, secondary).QueryService<T>();
    }


    /// <summary>
    /// An unregistered kind yields the shared empty container, so a lookup returns an empty
    /// sequence and never throws.
    /// </summary>
    private KindServiceContainer GetContainer(KindInfo kind)
    {
        if (!_registry.TryGetValue(kind.Name.InnerName, out var value))
        {
            return _nullKindServiceContainer;
        }
        
        return value;
    }

    /// <summary>
    /// The pair is keyed as primary then secondary, so swapping the two arguments looks up a
    /// different entry.
    /// </summary>
    private KindServiceContainer GetContainer(KindInfo primary, KindInfo secondary)
    {
        if (!_registry.TryGetValue(primary.Name.InnerName, secondary.Name.InnerName, out var value))
        {
            return _nullKindServiceContainer;
        }
        
        return value;
    }

    /// <summary>
    /// Runs one builder and then checks that it registered at least one service in every namespace
    /// it declared.
    /// </summary>
    private void Build(IProcessServiceBuilder builder, IRegistrantCapabilities capabilities)
    {
        var helper = new KindServiceBuilderHelper(
            this, 
            capabilities.AssociatedNamespaces,
            _host.GetSharedExportedValue<ICurator>());
        
        builder.Build(helper);
        
        // SetEquals also fails if a namespace was declared but never used; registrations outside
        // the declared namespaces are already rejected in RegisterService.
        if (!helper.ReferencedNamespaces.SetEquals(capabilities.AssociatedNamespaces))
        {
            throw new InvalidOperationException("Cannot declare namespace and not register a service for a kind with that namespace.");
        }
    }

    /// <summary>
    /// A single shared instance serves every miss, so it must stay read-only.
    /// </summary>
    private static readonly NullKindServiceContainer _nullKindServiceContainer = new NullKindServiceContainer();

    private sealed class NullKindServiceContainer : KindServiceContainer
    {
        public override IEnumerable<T> QueryService<T>()
        {
            return Enumerable.Empty<T>();
        }

        /// <summary>
        /// Adding to the shared empty container would leak services to every unregistered kind, so
        /// it refuses.
        /// </summary>
        public override void AddService<T>(T service)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Given to one builder at a time and records which of that builder's declared namespaces it
    /// actually used.
    /// </summary>
    private sealed class KindServiceBuilderHelper : IProcessServiceBuilderHelper, IKindServiceBuilderHelper
    {
        public HashSet<string> ReferencedNamespaces { get; } = new();

        public KindServiceBuilderHelper(
            KindServiceRegistry registry,
            IEnumerable<string> associatedNamespaces,
            ICurator curator)
        {
            _registry = registry;
            // Copied into an array so a lazy source sequence is enumerated only once.
            _associatedNamespaces = associatedNamespaces.ToArray();
            _curator = curator;
        }
        
        /// <summary>
        /// Gets the kind for the given kind type.
        /// </summary>
        public KindInfo GetKind<TKind>()
            where TKind : Kind
        {
            return _curator.GetKind<TKind>();
        }

        /// <summary>
        /// Associates a kind for the process with the given SystemDesigner service instance.
        /// </summary>
        public void RegisterService<TService, TKind>(object service)
            where TService : class
            where TKind : Kind
        {
            RegisterService<TService>(KindUtilities.GetName<TKind>(), service);
        }
        /// <summary>
        /// Registers a service for a particular kind.
        /// </summary>
        /// <typeparam name="T">The <see cref="Type"/> of the service.</typeparam>
        /// <param name="kind">The kind for which the service is being registered.</param>
        /// <param name="service">The service being registered.</param>
        /// <remarks>
        /// <b>Warning:</b> Only stability approved SystemDesigner interfaces are valid to use as a <typeparamref name="T"/>. 
        /// Failure to adhere to this may result in unexpected behavior.
        /// </remarks>        
        public void RegisterService<T>(KindName kind, object service)
            where T : class
        {
            // The degenerate kind is rejected before the namespace check.
            if (kind == KindInfo.DegenerateKind.Name)
            {
                throw new ArgumentException("Cannot register a service for a degenerate kind.", nameof(kind));
            }
            
            // A single kind must lie in one of the builder's declared namespaces.
            if (!_associatedNamespaces.Contains(kind.NamespaceName))
            {
                throw new ArgumentException("Cannot register a service for a kind that isn't in the builders declared namespaces.", nameof(kind));
            }
            
            ReferencedNamespaces.Add(kind.NamespaceName);
            // The cast throws InvalidCastException if the service does not implement T, and by
            // then the namespace has already been recorded.
            GetContainer(kind).AddService((T)service);
        }

        /// <summary>
        /// Associates a secondary kind for the process with the given SystemDesigner service instance.
        /// </summary>
        /// <typeparam name="T">The <see cref="Type"/> of the service.</typeparam>
        /// <param name="primaryKind">The kind name of the primary kind.</param>
        /// <param name="secondaryKind">The kind name of the secondary kind.</param>
        /// <param name="service">The service being registered.</param>
        /// <remarks>
        /// <b>Warning:</b> Only stability approved SystemDesigner interfaces are valid to use as a <typeparamref name="T"/>. 
        /// Failure to adhere to this may result in unexpected behavior.
        /// </remarks>        
        public void RegisterServiceForDoubleDispatch<T>(KindName primaryKind, KindName secondaryKind, object service)
            where T : class
        {
            if (primaryKind == KindInfo.DegenerateKind.Name)
            {
                throw new ArgumentException("Cannot register a service for a degenerate kind.", nameof(primaryKind));
            }

            if (secondaryKind == KindInfo.DegenerateKind.Name)
            {
                throw new ArgumentException("Cannot register a service for a degenerate kind.", nameof(secondaryKind));
            }
            
            // For a pair, only one of the two kinds needs to be in a declared namespace, and each
            // matching one counts as referenced.
            var anyInNamespace = false;

            if (_associatedNamespaces.Contains(primaryKind.NamespaceName))
            {
                anyInNamespace = true;
                ReferencedNamespaces.Add(primaryKind.NamespaceName);
            }

            if (_associatedNamespaces.Contains(secondaryKind.NamespaceName))
            {
                anyInNamespace = true;
                ReferencedNamespaces.Add(secondaryKind.NamespaceName);
            }

            if (!anyInNamespace)
            {
                throw new ArgumentException("Cannot register a service for a kind that doesn't belong to the builders associated namespaces.");
            }

            // The service is added to the container for this ordered pair, which is created on
            // first use.
            GetContainer(primaryKind, secondaryKind).AddService((T)service);
        }

        /// <summary>
        /// Containers are created on the first registration, so several services for one kind
        /// accumulate in the same container.
        /// </summary>
        private KindServiceContainer GetContainer(KindName kind)
        {
            if (!_registry._registry.TryGetValueForMerge(kind.InnerName, out var value))
            {
                value = new KindServiceContainer();
                _registry._registry.AddValue(kind.InnerName, value);
            }

            return value;
        }

        private KindServiceContainer GetContainer(KindName primaryKind, KindName secondaryKind)
        {
            if (!_registry._registry.TryGetValueForMerge(
                primaryKind.InnerName,
                secondaryKind.InnerName,
                out var value))
            {
                value = new KindServiceContainer();
                _registry._registry.AddValue(
                    primaryKind.InnerName, 
                    secondaryKind.InnerName, 
                    value);
            }
            
            return value;
        }
        
        private readonly string[] _associatedNamespaces;
        private readonly KindServiceRegistry _registry;
        private readonly ICurator _curator;
    }
    
    private readonly ICompositionHost _host;
    private readonly GenericRegistry<KindServiceContainer> _registry;
}
