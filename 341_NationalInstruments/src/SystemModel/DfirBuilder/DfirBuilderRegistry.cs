using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel.DfirBuilder
{
    /// <summary>
    /// Container for processes and targets able to build dfir.
    /// </summary>
    [Export(typeof(IDfirBuilderRegistry))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class DfirBuilderRegistry : IDfirBuilderRegistry
    {
        /// <summary>
        /// Values are stored as object because one registry holds both target builders, keyed by
        /// one name, and process builders, keyed by a process and target name pair.
        /// </summary>
        private readonly GenericRegistry<object> _registry;
        private readonly IKindRegistry _kindRegistry;
        [ImportingConstructor]
        public DfirBuilderRegistry(ICompositionHost host)
        {
            // Each exported registrant is handed to InvokeRegistrant, which checks that it
            // registered within exactly the namespaces it declared.
            var strategy = new GenericRegistrationStrategy<IDfirBuilderRegistrant>(host, InvokeRegistrant);
            _registry = new GenericRegistry<object>(strategy);
            _kindRegistry = host.GetSharedExportedValue<IKindRegistry>();
        }

        /// <summary>
        /// Find process/target dfir builder to handle combination.
        /// Returns the found process builder (or null if none found).
        /// </summary>
        /// <param name="processKind">The process kind.</param>
        /// <param name="targetKind">The target kind.</param>
        public IProcessDfirBuilder FindProcessDfirBuilder(KindInfo processKind, KindInfo targetKind)
        {
            IProcessDfirBuilder builder = null;

            KindInfo selectedProcessKind = null;
            KindInfo selectedTargetKind = null;
            // The process kind is the outer loop, so every base of the target kind is tried with
            // the most specific process kind before the process kind is widened. A builder for (P,
            // base of T) therefore wins over one for (base of P, T).
            for (KindInfo kindToSearchForProcess = processKind; kindToSearchForProcess != null && builder == null; kindToSearchForProcess = kindToSearchForProcess.BaseKind)
            {
                for (KindInfo kindToSearchForTarget = targetKind; kindToSearchForTarget != null && builder == null; kindToSearchForTarget = kindToSearchForTarget.BaseKind)
                {
                    builder = GetProcessDfirBuilder(kindToSearchForProcess, kindToSearchForTarget);
                    // If we found a builder, keep track of the most specific kinds we searched for it.
                    if (builder != null)
                    {
                        // Both loop conditions stop once builder is non-null, so these hold the
                        // first match found in that order.
                        selectedProcessKind = kindToSearchForProcess;
                        selectedTargetKind = kindToSearchForTarget;
                    }
                }
            }

            // If the match needed a target base kind, a builder registered for a process base kind
            // with a more specific target kind would be an equally close match. Such a tie is
            // rejected instead of being resolved by loop order.
            if (builder != null)
            {
                // We had to search up the target kind hierarchy to find the target kind that the builder was registered for.
                // Verify that we did not have to do the same for the process kind hierarchy.
                for (KindInfo targetKindWhichPotentiallyMatches = targetKind; targetKindWhichPotentiallyMatches != selectedTargetKind; targetKindWhichPotentiallyMatches = targetKindWhichPotentiallyMatches.BaseKind)
                {
                    // Only process kinds above the selected one are tried here. The selected
                    // process kind with these target kinds already came up empty in the search.
                    for (KindInfo processKindWhichPotentiallyMatches = selectedProcessKind.BaseKind; processKindWhichPotentiallyMatches != null; processKindWhichPotentiallyMatches = processKindWhichPotentiallyMatches.BaseKind)
                    {
                        if (GetProcessDfirBuilder(processKindWhichPotentiallyMatches, targetKindWhichPotentiallyMatches) != null)
                        {
                            // For example, with a builder for (P, TBase) and another for (PBase,
                            // T), a lookup of (P, T) finds (P, TBase) first and then throws here.
                            throw new ArgumentException("ambiguous resolution");
                        }
                    }
                }
            }

            // Null when no pair in either hierarchy has a registration, including when either kind
            // passed in is null.
            return builder;
        }

        /// <summary>
        /// Find target dfir builder to handle the target kind.
        /// Returns the found target builder (or null if none found).
        /// </summary>
        public ITargetDfirBuilder FindTargetDfirBuilder(KindInfo targetKind)
        {
            ITargetDfirBuilder builder = null;

            // Walks from the given kind up through its base kinds, so a builder registered for a
            // base target kind also serves every derived target kind.
            for (KindInfo targetToSearch = targetKind; targetToSearch != null && builder == null; targetToSearch = targetToSearch.BaseKind)
            {
                builder = GetTargetDfirBuilder(targetToSearch);
            }

            return builder;
        }

        /// <summary>
        /// Gets a process dfir builder that can handle the process kind/target kind combination.
        /// </summary>
        /// <param name="processKind">The process kind.</param>
        /// <param name="targetKind">The target kind.</param>
        private IProcessDfirBuilder GetProcessDfirBuilder(KindInfo processKind, KindInfo targetKind)
        {
            object value = null;
            // Keys are the inner names only, so kinds that share an inner name but sit in
            // different namespaces map to the same entry. When nothing is registered, value stays
            // null and the cast below yields null.
            _registry.TryGetValue(processKind.Name.InnerName, targetKind.Name.InnerName, out value);
            return (IProcessDfirBuilder)value;
        }

        /// <summary>
        /// Gets a target dfir builder that can handle the target kind.
        /// </summary>
        private ITargetDfirBuilder GetTargetDfirBuilder(KindInfo targetKind)
        {
            object value = null;
            _registry.TryGetValue(targetKind.Name.InnerName, out value);
            return (ITargetDfirBuilder)value;
        }

        /// <summary>
        /// Callback per plugin which actually registers and does some validation.
        /// </summary>
        private void InvokeRegistrant(IDfirBuilderRegistrant registrant, IRegistrantCapabilities capabilities)
        {
            DfirBuilderRegistrantHelper helper = new DfirBuilderRegistrantHelper(this, capabilities.AssociatedNamespaces);
            registrant.Register(helper);
            // A registrant must register at least one builder in each namespace it declares. A
            // registration that touches no declared namespace is rejected earlier, in the helper.
            if (!helper.ReferencedNamespaces.SetEquals(capabilities.AssociatedNamespaces))
            {
                // Verify that we did not declare a namespace but did not provide registration within it
                throw new InvalidOperationException("Cannot declare namespace and not register a dfir builder for a kind with that namespace.");
            }
        }

        #region IDfirBuilderRegistrant Registration Methods

        private void Register(KindName targetKind, ITargetDfirBuilder builder)
        {
            // Only the target kind is checked. The process kind is passed on without a check on
            // its kind type.
            if (!KindUtilities.IsKind<TargetKind>(_kindRegistry.GetKind(targetKind)))
            {
                throw new ArgumentException("This must be a TargetKind", "targetKind");
            }

            _registry.AddValue(targetKind.InnerName, builder);
        }

        private void Register(KindName processKind, KindName targetKind, IProcessDfirBuilder builder)
        {
            if (!KindUtilities.IsKind<TargetKind>(_kindRegistry.GetKind(targetKind)))
            {
                throw new ArgumentException("This must be a TargetKind", "targetKind");
            }

            _registry.AddValue(processKind.InnerName, targetKind.InnerName, builder);
        }

        #endregion

        /// <summary>
        /// Helper class for dfir builder registration - used to verify registrations.
        /// </summary>
        private sealed class DfirBuilderRegistrantHelper : IDfirBuilderRegistrantHelper
        {
            public DfirBuilderRegistrantHelper(DfirBuilderRegistry registry, IEnumerable<string> associatedNamespaces)
            {
                _registry = registry;
                // The namespaces are copied to an array once, so Contains does not enumerate the
                // source again on each registration.
                _associatedNamespaces = associatedNamespaces.ToArray();
            }

            /// <summary>
            /// Registers a target dfir builder.
            /// </summary>
            /// <param name="targetKind">The target the builder can handle.</param>
            /// <param name="service">The target dfir builder.</param>
            public void RegisterTargetDfirBuilder(KindName targetKind, ITargetDfirBuilder service)
            {
                if (!_associatedNamespaces.Contains(targetKind.NamespaceName))
                {
                    throw new InvalidOperationException("Cannot register a dfir builder for a kind that doesn't belong to the builders associated namespaces.");
                }
                _referencedNamespaces.Add(targetKind.NamespaceName);
                _registry.Register(targetKind, service);
            }

            /// <summary>
            /// Registers a process dfir builder.
            /// </summary>
            /// <param name="processKind">The process the builder can handle.</param>
            /// <param name="targetKind">The target the builder can handle.</param>
            /// <param name="service">The process dfir builder.</param>
            public void RegisterProcessDfirBuilder(KindName processKind, KindName targetKind, IProcessDfirBuilder service)
            {
                bool associatedNamespaceFound = false;
                // A process builder is accepted if either the process kind or the target kind lies
                // in a declared namespace. Every declared namespace it touches counts as
                // referenced.
                if (_associatedNamespaces.Contains(processKind.NamespaceName))
                {
                    associatedNamespaceFound = true;
                    _referencedNamespaces.Add(processKind.NamespaceName);
                }
                if (_associatedNamespaces.Contains(targetKind.NamespaceName))
                {
                    associatedNamespaceFound = true;
                    _referencedNamespaces.Add(targetKind.NamespaceName);
                }
                if (!associatedNamespaceFound)
                {
                    throw new InvalidOperationException("Cannot register a dfir builder for a kind that doesn't belong to the builders associated namespaces.");
                }
                // The TargetKind check in Register may still throw after the namespaces have been
                // marked as referenced.
                _registry.Register(processKind, targetKind, service);
            }

            /// <summary>
            /// Tracks the namespaces who actually had registrations made within.
            /// </summary>
            public HashSet<string> ReferencedNamespaces
            {
                get { return _referencedNamespaces; }
            }

            private readonly string[] _associatedNamespaces;
            private readonly DfirBuilderRegistry _registry;
            private readonly HashSet<string> _referencedNamespaces = new HashSet<string>();
        }
    }
}
