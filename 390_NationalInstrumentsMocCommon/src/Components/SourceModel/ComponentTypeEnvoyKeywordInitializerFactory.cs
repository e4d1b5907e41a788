/*
 * Creates, for envoys bound to the ComponentDefinition keyword, a service that records whether an
 * envoy carries its component-type binding keywords. The record is kept twice: as a synchronous
 * flag and as a task that completes once. InitializeComponentTypeEnvoyKeywords builds the keywords
 * from the definition's type and subtype. It gathers the envoy and those linked envoys that sit
 * under its master target scope or any of that scope's mirrors. It then applies the keywords to
 * each in a persistent transaction that also marks that envoy's service as initialized. A load
 * failure faults the task instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Creates <see cref="IComponentTypeEnvoyKeywordsInitializer"/> services for <see cref="ComponentDefinition"/> envoys.
    /// <remarks>The services created by this factory are used to flow keywords to other envoys.</remarks>
    /// </summary>
    [BindsToKeyword("ComponentDefinition")]
    [ExportEnvoyServiceFactory(typeof(IComponentTypeEnvoyKeywordsInitializer))]
    [Preserve(AllMembers = true)]
    internal class ComponentTypeEnvoyKeywordInitializerFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new ComponentEnvoyKeywordInitializer();
        }

        private class ComponentEnvoyKeywordInitializer : EnvoyService, IComponentTypeEnvoyKeywordsInitializer
        {
            private bool _isEnvoyInitializedWithComponentTypeKeyword;
            private TaskCompletionSource<bool> _taskCompletionSource = new TaskCompletionSource<bool>();

            public bool IsEnvoyInitializedWithComponentTypeKeywords
            {
                get
                {
                    // Until the task completes, the answer is read live from the envoy, and
                    // finding a component type completes the task with true. Once the task is
                    // complete, the stored flag is returned. This holds even when a load failure
                    // completed it with false.
                    var hasComponentType = AssociatedEnvoy.TryGetComponentTypeUnsafe(out _);
                    if (!_taskCompletionSource.Task.IsCompleted)
                    {
                        if (hasComponentType)
                        {
                            SetTaskComplete(true);
                        }

                        return hasComponentType;
                    }

                    return _isEnvoyInitializedWithComponentTypeKeyword;
                }
                // The private setter is used by SetKeywords, so marking initialized also completes
                // any pending task.
                private set => SetTaskComplete(value);
            }

            public void InitializeComponentTypeEnvoyKeywords(Envoy componentEnvoy)
            {
                // GetKeywords is an iterator, so each enumeration of keywords reruns the type
                // switch and the assertion.
                var keywords = GetKeywords(componentEnvoy.GetAssociatedComponentDefinition());
                foreach (var envoy in SelfAndLinkedEnvoysUnderMasterAndMirrors(componentEnvoy))
                {
                    // Envoys whose first initializer service is not this private type are skipped
                    // rather than failed.
                    if (envoy.QueryService<IComponentTypeEnvoyKeywordsInitializer>().FirstOrDefault() is ComponentEnvoyKeywordInitializer envoyInitializer)
                    {
                        SetKeywords(envoyInitializer, keywords);
                    }
                }
            }

            public void ComponentEnvoyLoadFailed(EnvoyLoadException envoyLoadException)
            {
                // The task is faulted with the load exception, so awaiters see that exception
                // instead of a result.
                SetTaskComplete(false, envoyLoadException);
            }

            public Task<bool> GetIsEnvoyInitializedWithComponentKeywordsAsync()
            {
                // The same task instance is returned on every call, so all callers observe the
                // first outcome.
                return _taskCompletionSource.Task;
            }

            private void SetTaskComplete(bool result, EnvoyLoadException? envoyLoadException = null)
            {
                // The flag is overwritten on every call. The Try methods leave the task at its
                // first outcome, and after TrySetException the following TrySetResult has no
                // effect.
                _isEnvoyInitializedWithComponentTypeKeyword = result;
                if (envoyLoadException != null)
                {
                    _taskCompletionSource.TrySetException(envoyLoadException);
                }
                _taskCompletionSource.TrySetResult(result);
            }

            /// <summary>
            /// Selects the passed in <paramref name="envoy"/> and all of its Linked Envoys
            /// that are under a Mirroring Manager. Linked envoys of the passed in envoy that are not in the
            /// mirroring manager are not guaranteed to be in the return value.
            /// </summary>
            /// <param name="envoy">The envoy.</param>
            private HashSet<Envoy> SelfAndLinkedEnvoysUnderMasterAndMirrors(Envoy envoy)
            {
                IList<ITargetScopeService> masterAndMirrorScopes;
                var results = new HashSet<Envoy>();
                // Scopes are gathered under the envoy's own read lock, and each linked envoy is
                // then checked under its own lock.
                using (envoy.AcquireModelReadLock())
                {
                    var targetScope = envoy.GetOwningTrueTargetScope();
                    masterAndMirrorScopes = FindMasterAndAllMirrorScopes(targetScope).ToList();
                }

                results.Add(envoy);
                foreach (var linkedEnvoy in envoy.LinkedEnvoys)
                {
                    using (linkedEnvoy.AcquireModelReadLock())
                    {
                        // A linked envoy qualifies when any of its Envoy ancestors has a target
                        // scope service in the master-and-mirrors group. The HashSet keeps the
                        // result free of duplicates.
                        if (linkedEnvoy.GetAncestors().OfType<Envoy>().Any(x => masterAndMirrorScopes.Contains(x.GetTargetScopeService())))
                        {
                            results.Add(linkedEnvoy);
                        }
                    }
                }

                return results;
            }

            private IEnumerable<ITargetScopeService> FindMasterAndAllMirrorScopes(ITargetScopeService targetScope)
            {
                // Breadth-first search from the master over rooted mirroring scopes, skipping
                // scopes already in the group. For example, if A mirrors master M and B mirrors A,
                // the group grows {A}, then {A, B}, then gains M, giving {A, B, M}.
                var master = FindMasterScope(targetScope);
                var mirroringGroup = master.MirroringScopes
                                           .Where(nse => nse.Envoy.Rooted)
                                           .ToHashSet();
                var queue = new Queue<ITargetScopeService>(mirroringGroup);
                while (queue.Count > 0)
                {
                    var qse = queue.Dequeue();
                    var mirrors = qse.MirroringScopes
                                     .Where(nse => nse.Envoy.Rooted && !mirroringGroup.Contains(nse));
                    queue.EnqueueRange(mirrors);
                    mirroringGroup.AddRange(mirrors);
                }
                // The master is added to the result as well. Callers get the master and all
                // mirror scopes.
                mirroringGroup.Add(master);
                return mirroringGroup;
            }

            private ITargetScopeService FindMasterScope(ITargetScopeService targetScope)
            {
                if (targetScope.MirroredScope is null) // root scope is mirroring scope
                {
                    return targetScope;
                }

                // Follows MirroredScope links upward until a scope mirrors nothing. For example, C
                // mirrors B and B mirrors A, whose MirroredScope is null, so A is returned.
                var result = targetScope.MirroredScope;
                while (result.MirroredScope is not null)
                {
                    result = result.MirroredScope;
                }

                return result;
            }

            private static IEnumerable<BindingKeyword> GetKeywords(ComponentDefinition definition)
            {
                BindingKeyword keyword = null!;

                // Only Library and Application pick a keyword; any other ComponentType leaves it
                // null, which the assertion reports.
                switch (definition.ComponentType)
                {
                    case ComponentType.Library:
                        keyword = ComponentDefinition.LibraryComponentTypeKeyword;
                        break;
                    case ComponentType.Application:
                        keyword = ComponentDefinition.ApplicationComponentTypeKeyword;
                        break;
                }

                Log.Assert(1481220195, keyword != null,
                    "The Distribution type of the component is invalid. Every component must be an application or a library.");
                yield return keyword;

                // Subtype keywords come from the default configuration only and follow the type
                // keyword.
                foreach (var additionalKeyword in definition.DefaultConfiguration.ComponentSubtype.AdditionalBindingKeywords)
                {
                    yield return additionalKeyword;
                }
            }

            private static void SetKeywords(ComponentEnvoyKeywordInitializer service, IEnumerable<BindingKeyword> componentKeywords)
            {
                // The keyword change and the initialized flag are committed together in one
                // persistent transaction.
                service.AssociatedEnvoy.TransactionManager.Transact("Add component type binding keyword", TransactionPurpose.Persistent,
                    () =>
                    {
                        // Components with localized text can have multiple binding keywords. Localized text binding keywords
                        // currently do not have a mechanism to be removed so we don't remove any nor add any to the envoy that has
                        // been flagged with IComponentTypeEnvoyKeywordsInitializer.
                        service.AssociatedEnvoy.ChangeBindingKeywords(componentKeywords, null);
                        service.IsEnvoyInitializedWithComponentTypeKeywords = true;
                    });
            }
        }
    }
}
