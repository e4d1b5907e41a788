using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Implementation of <see cref="IComponentTypeEnvoyKeywordsInitializer"/>
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IComponentTypeEnvoyKeywordsInitializer))]
    [BindsToKeyword("ComponentDefinition")]
    internal class ComponentTypeEnvoyKeywordInitializerFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an instance of <see cref="ComponentEnvoyKeywordInitializer"/>
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new ComponentEnvoyKeywordInitializer();
        }

        /// <summary>
        /// Envoy service bound to ComponentDefinition envoys. It tags a component envoy and its
        /// linked envoys with the binding keyword for the component's type, either library or
        /// application.
        /// </summary>
        private class ComponentEnvoyKeywordInitializer : EnvoyService, IComponentTypeEnvoyKeywordsInitializer
        {
            /// <summary>
            /// Stays null until latched. It is only ever set to true, so a false answer is computed
            /// again on every read.
            /// </summary>
            private bool? _isEnvoyInitializedWithComponentTypeKeyword;

            public bool IsEnvoyInitializedWithComponentTypeKeywords
            {
                get
                {
                    ComponentType componentType;
                    var result = AssociatedEnvoy.TryGetComponentTypeUnsafe(out componentType);

                    // if it is definitively false, we want to latch the value so that we don't have to call TryGetComponentTypeUnsafe every time
                    if (_isEnvoyInitializedWithComponentTypeKeyword == null)
                    {
                        // only if it has the keyword we should latch the value
                        if (result)
                        {
                            _isEnvoyInitializedWithComponentTypeKeyword = true;
                        }
                        return result;
                    }
                    // Reached only after true was latched, either here or by SetKeyword.
                    return _isEnvoyInitializedWithComponentTypeKeyword.Value;
                }

                private set { _isEnvoyInitializedWithComponentTypeKeyword = value; }
            }

            public void InitializeComponentTypeEnvoyKeywords(Envoy componentEnvoy)
            {
                // The keyword is chosen once from the definition's component type and then applied
                // to every envoy in the group.
                var keyword = GetKeyword(componentEnvoy.GetAssociatedComponentDefinition());

                // The group is a HashSet, so each envoy is tagged at most once even if it is
                // reached twice.
                foreach (var envoy in SelfAndLinkedEnvoysUnderMasterAndMirrors(componentEnvoy))
                {
                    // this will be the component type envoy associated with the respective envoy model object, if it exists
                    var componentEnvoyKeywordInitializer =
                            envoy.QueryService<IComponentTypeEnvoyKeywordsInitializer>().FirstOrDefault()
                                as ComponentEnvoyKeywordInitializer;

                    // if there is no initializer service, then we don't need to initialize the envoy
                    if (componentEnvoyKeywordInitializer != null)
                    {
                        // Each envoy is changed in a separate transaction on its own transaction
                        // manager.
                        SetKeyword(componentEnvoyKeywordInitializer, keyword);
                    }
                }
            }

            private HashSet<Envoy> SelfAndLinkedEnvoysUnderMasterAndMirrors(Envoy envoy)
            {
                IList<ITargetScopeService> masterAndMirrorScopes;

                var envoys = new HashSet<Envoy>();

                // The read lock is held only for the scope lookup. Each linked envoy is then
                // checked under its own read lock.
                using (envoy.AcquireModelReadLock())
                {
                    // We need to grab all linked envoys under the document scope as well 
                    // as its mirrors and mirror parents because these mirrors could be under
                    // different components, and therefore they could be linked in component
                    // panels.

                    // Find the target scope and its master and mirrors.
                    var myScope = envoy.GetOwningTrueTargetScope();
                    masterAndMirrorScopes = FindMasterAndAllMirrorScopes(myScope).ToList();
                }

                // Add yourself as a top-level envoy.
                envoys.Add(envoy);

                // Now find all other linked envoys under your linked envoys that are under
                // any of the master/mirror scopes.
                foreach (var linkedEnvoy in envoy.LinkedEnvoys)
                {
                    using (linkedEnvoy.AcquireModelReadLock())
                    {
                        // Get only linked envoys 
                        if (linkedEnvoy.GetAncestors().OfType<Envoy>()
                               .Any(x => masterAndMirrorScopes.Contains(x.GetTargetScopeService())))
                        {
                            envoys.Add(linkedEnvoy);
                        }
                    }
                }
                return envoys;
            }

            private IEnumerable<ITargetScopeService> FindMasterAndAllMirrorScopes(
                ITargetScopeService targetScope)
            {
                // Find the master scope.  If there is no master, this is that master.
                var master = FindMasterScope(targetScope);

                // Find the children that are rooted and return that as the mirroring group.
                var mirroringGroup =
                    master.MirroringScopes.Where(nse => nse.Envoy.Rooted).ToHashSet();
                // Now we use a queue to traverse the mirroring graph until all mirrors are found.
                var scopesToVisit = new Queue<ITargetScopeService>(mirroringGroup);
                // Breadth-first walk. The Contains test in the filter stops cycles from visiting a
                // scope twice.
                while (scopesToVisit.Count > 0)
                {
                    // Get all rooted, unvisited edges from the graph.
                    var edges = scopesToVisit.Dequeue().MirroringScopes.Where(
                        nse => nse.Envoy.Rooted && !mirroringGroup.Contains(nse));

                    // Add them to the queue to be visited and the mirroring group.
                    scopesToVisit.EnqueueRange(edges);
                    // edges is a lazy query that is evaluated again here. It must be enqueued
                    // first, because once its scopes are in the group the filter excludes them.
                    mirroringGroup.AddRange(edges);
                }
                // We want to return the mirroring group with the master scope.
                mirroringGroup.Add(master);
                return mirroringGroup;
            }

            private ITargetScopeService FindMasterScope(ITargetScopeService targetScope)
            {
                if (targetScope.MirroredScope == null)
                {
                    return targetScope;
                }
                var root = targetScope.MirroredScope;
                // Follows MirroredScope links until one is null. The last scope reached is the
                // master.
                while (root.MirroredScope != null)
                {
                    root = root.MirroredScope;
                }
                return root;
            }

            private static BindingKeyword GetKeyword(ComponentDefinition definition)
            {
                BindingKeyword keyword = null;
                // Any type other than Library or Application leaves keyword null. The assertion
                // logs this and null is returned.
                switch (definition.ComponentType)
                {
                    case ComponentType.Library:
                        keyword = ComponentDefinition.LibraryComponentTypeKeyword;
                        break;
                    case ComponentType.Application:
                        keyword = ComponentDefinition.ApplicationComponentTypeKeyword;
                        break;
                }
                Log.Assert(1481220195u, keyword != null,
                    "The Distribution type of the component is invalid. Every component must be an application or a library.");
                return keyword;
            }

            private static void SetKeyword(ComponentEnvoyKeywordInitializer service, 
                BindingKeyword componentTypeKeyword)
            {
                service.AssociatedEnvoy.TransactionManager.Transact(
                    "Add component type binding keyword",
                    TransactionPurpose.ModifiesModel,
                    () =>
                        {
                            service.AssociatedEnvoy.AddBindingKeyword(componentTypeKeyword);
                            // Latches the getter to true from now on.
                            service.IsEnvoyInitializedWithComponentTypeKeywords = true;
                        });
            }
        }
    }
}
