using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// New state starts expanded; PropertyChanged is raised only when the value actually changes.
    /// </summary>
    internal sealed class DebuggingParentContainerState : INotifyPropertyChanged
    {
        private bool _isExpanded = true;
        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpanded)));
                }
            }
        }
        public event PropertyChangedEventHandler? PropertyChanged;
    }

    internal sealed class DebuggingParentContainerStateManager
    {
        private Func<bool> CheckUIThreadAccessFunction { get; }

        private DebuggingParentContainerStateMap ContainerStateMap { get; } = new DebuggingParentContainerStateMap();

        public DebuggingParentContainerStateManager(Func<bool> checkUIThreadAccessFunction)
        {
            CheckUIThreadAccessFunction = checkUIThreadAccessFunction;
        }

        public DebuggingParentContainerState GetOrAddParentContainerState(Envoy envoy)
        {
            // The map is not synchronized, so all access is limited to the UI thread.
            Log.Assert(3883029599, CheckUIThreadAccessFunction(), "GetOrAddParentContainerState can only be called on the UI thread.");
            return ContainerStateMap.GetOrAddDebuggingParentContainerState(envoy, HandleTargetAdded, HandleEnvoyAdded);
        }

        private void HandleTargetAdded(Envoy targetEnvoy)
        {
            // This logic attempts to clean up the DebuggingParentContainerStateMap
            // when the state is managing an unneeded dictionary. Since this method is called on each envoy added,
            // we store the sourceTargetEnvoy and what would be the targetEnvoy on each Detached event. As long
            // as each targetEnvoy's state was clean up and now points to zero children, they would be removed from the map.
            var linkedSourceEnvoy = GetSourceTargetEnvoyInDebuggingGroup(targetEnvoy);
            // The handler captures linkedSourceEnvoy now, because by the time the target detaches
            // its debugging group may already be gone.
            targetEnvoy.Detaching += TargetEnvoy_Detaching;
            void TargetEnvoy_Detaching(object? sender, EventArgs e)
            {
                // Unsubscribing first makes the handler run at most once and lets the closure over
                // targetEnvoy and linkedSourceEnvoy be collected.
                targetEnvoy.Detaching -= TargetEnvoy_Detaching;
                if (linkedSourceEnvoy is not null)
                {
                    // Runs before RemoveTarget so the states under the target are still in the map
                    // when they are expanded again.
                    ExpandDebuggingParentContainersUnderTargetIfNoLongerPartOfDebugSession(linkedSourceEnvoy);
                }
                ContainerStateMap.RemoveTarget(targetEnvoy);
            }
        }

        private void HandleEnvoyAdded(Envoy envoy)
        {
            // Make sure the envoy and it's target have been collapsed when they are added to the cache if they are part of a debugging group
            var linkedSourceEnvoy = GetSourceEnvoyInDebuggingGroup(envoy);
            if (linkedSourceEnvoy is not null)
            {
                // The state for this envoy has already been added to the map before this callback
                // runs, so a source envoy can be collapsed here; a linked source that has no state
                // yet is left alone.
                CollapseDebuggingParentContainer(linkedSourceEnvoy);
            }

            // The target is resolved at add time and captured, so detach removes from the same
            // inner dictionary the state was added to, even if the target scope can no longer be
            // resolved then.
            var targetEnvoy = TargetScopeServiceHelpers.GetOwningTrueTargetScope(envoy).Envoy;
            envoy.Detaching += Envoy_Detaching;
            void Envoy_Detaching(object? sender, EventArgs e)
            {
                ContainerStateMap.RemoveEnvoy(targetEnvoy, envoy);

                // Since dictionaries are lazily created and might not exist when detaching an envoy, this is handled in HandleTargetAdded
                envoy.Detaching -= Envoy_Detaching;
            }
        }

        private void CollapseDebuggingParentContainer(Envoy envoy)
        {
            if (ContainerStateMap.TryGetDebuggingParentContainerState(envoy, out DebuggingParentContainerState debuggingParentContainerState))
            {
                debuggingParentContainerState.IsExpanded = false;
            }
        }

        private void ExpandDebuggingParentContainersUnderTargetIfNoLongerPartOfDebugSession(Envoy targetEnvoy)
        {
            // Returning early leaves the states collapsed; the target's own detach still removes
            // its entry from the map.
            if (Project.GetProject(targetEnvoy).IsClosing)
            {
                // If the project is closing, still collapsing and detaching the parent container will still ensure
                // that all state is accounted for.
                return;
            }

            // Any remaining debugging group target means the session is still active, so the
            // panels stay collapsed.
            if (EnvoyDebuggingGroup.GetDebuggingGroupTargets(targetEnvoy).Any())
            {
                return;
            }

            // If the target no longer has the DebuggingAttribute (probably because it was the only Envoy under that target), then it is no longer part of the Debugging Group.
            // We need to set the side bar buttons to expanded so that they are in the correct state if the target is used later.
            foreach (var debuggingParentContainerState in ContainerStateMap.GetDebuggingParentContainerStatesForEnvoysUnderTarget(targetEnvoy))
            {
                // Later lookups get these same instances, so setting them here notifies any bound
                // panels.
                debuggingParentContainerState.IsExpanded = true;
            }
        }

        private Envoy? GetSourceEnvoyInDebuggingGroup(Envoy envoy)
        {
            return EnvoyDebuggingGroup.IsSourceEnvoyInDebuggingGroup(envoy) ? envoy : EnvoyDebuggingGroup.GetLinkedEnvoyInDebuggingGroup(envoy);
        }

        private Envoy? GetSourceTargetEnvoyInDebuggingGroup(Envoy envoy)
        {
            // If the envoy is not itself a source, the group's source target is taken from its
            // targets; SingleOrDefault throws if more than one target is a source and yields null
            // if none is.
            return EnvoyDebuggingGroup.IsSourceEnvoyInDebuggingGroup(envoy) ? envoy : EnvoyDebuggingGroup.GetDebuggingGroupTargets(envoy).SingleOrDefault(envoy => EnvoyDebuggingGroup.IsSourceEnvoyInDebuggingGroup(envoy));
        }

        /// <summary>
        /// This map caches state for an envoy. It always relies on a corresponding parent Envoy (as determined by TargetScopeService At RunTime),
        /// which in the VI case would be the VIEnvoy. The current non-hierarchical containers are immediate child Envoys of the VIEnvoy/VersionedVIEnvoy.
        /// </summary>
        private sealed class DebuggingParentContainerStateMap
        {
            /// <summary>
            /// Keyed by target and then by envoy. An inner dictionary exists only after an envoy
            /// under that target has been requested, and it is dropped as a whole when the target
            /// detaches.
            /// </summary>
            private Dictionary<Envoy, Dictionary<Envoy, DebuggingParentContainerState>> TargetToParentContainerState { get; }
                = new Dictionary<Envoy, Dictionary<Envoy, DebuggingParentContainerState>>();

            public DebuggingParentContainerState GetOrAddDebuggingParentContainerState(Envoy envoy, Action<Envoy> onNewTargetAdded, Action<Envoy> onNewEnvoyAdded)
            {
                var targetEnvoy = TargetScopeServiceHelpers.GetOwningTrueTargetScope(envoy).Envoy;
                if (!TargetToParentContainerState.TryGetValue(targetEnvoy, out var debuggingParentContainerStates))
                {
                    debuggingParentContainerStates = new Dictionary<Envoy, DebuggingParentContainerState>();
                    TargetToParentContainerState.Add(targetEnvoy, debuggingParentContainerStates);
                    // Called before the envoy's state is added, so the target's detach handler is
                    // in place before any envoy under it can be collapsed.
                    onNewTargetAdded(targetEnvoy);
                }

                if (!debuggingParentContainerStates.TryGetValue(envoy, out var debuggingParentContainerState))
                {
                    debuggingParentContainerState = new DebuggingParentContainerState();
                    debuggingParentContainerStates.Add(envoy, debuggingParentContainerState);
                    // Called only for the first request of an envoy, so each envoy gets a single
                    // Detaching subscription.
                    onNewEnvoyAdded(envoy);
                }

                return debuggingParentContainerState;
            }

            /// <summary>
            /// Returns false when the target's dictionary was never created or was already removed
            /// by the target's detach.
            /// </summary>
            public bool RemoveEnvoy(Envoy targetEnvoy, Envoy envoy)
            {
                if (TargetToParentContainerState.TryGetValue(targetEnvoy, out var debuggingParentContainerStates))
                {
                    return debuggingParentContainerStates.Remove(envoy);
                }
                return false;
            }

            public bool RemoveTarget(Envoy targetEnvoy)
            {
                return TargetToParentContainerState.Remove(targetEnvoy);
            }

            public bool TryGetDebuggingParentContainerState(Envoy envoy, out DebuggingParentContainerState parentContainerState)
            {
                // Unlike the add path, this tolerates envoys with no owning target scope and
                // reports no state.
                var targetEnvoy = TargetScopeServiceHelpers.GetOwningTrueTargetScope(envoy)?.Envoy;
                if (targetEnvoy is null)
                {
                    parentContainerState = null;
                    return false;
                }
                if (TargetToParentContainerState.TryGetValue(targetEnvoy, out var debuggingParentContainerStates) && debuggingParentContainerStates.TryGetValue(envoy, out parentContainerState))
                {
                    return true;
                }
                parentContainerState = null;
                return false;
            }

            /// <summary>
            /// Gets all of the <see cref="DebuggingParentContainerState"/>s stored for any envoys that have <paramref name="targetEnvoy"/> as their target.
            /// </summary>
            public IEnumerable<DebuggingParentContainerState> GetDebuggingParentContainerStatesForEnvoysUnderTarget(Envoy targetEnvoy)
            {
                // Returns the live value collection, so callers should not add or remove entries
                // while enumerating it.
                return TargetToParentContainerState.TryGetValue(targetEnvoy, out var debuggingParentContainerStates) ? debuggingParentContainerStates.Values : Enumerable.Empty<DebuggingParentContainerState>();
            }
        }
    }
}
