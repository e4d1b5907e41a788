/*
 * Decides whether system-model content is locked by examining the component definition envoys
 * found beneath it, including those reached by recursing into envoy managers. A component linked
 * into a debugging group takes precedence and yields a Debugging lock. Otherwise the first
 * component lacking delete, move or rename permission yields a Running lock. With neither case,
 * the content is unlocked.
 */
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Linq;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal sealed class ComponentLockStatusProvider : ILockStatusProvider
    {
        public ILockStatus GetLockStatus(ISystemModelContent content)
        {
            // These flags decide how the breadth-first walk recurses into envoy managers when
            // collecting descendants.
            var searchFlags = EnvoySearchFlags.SearchChildrenOnly | EnvoySearchFlags.SearchDependentMembers;
            // locked for rename, delete or move components
            // find the component definition envoys
            var componentDefinitionEnvoys = EnvoyManagementUtilities.GetDescendantEnvoys(content)
                .SelectMany(e => e.GetSelfAndDescendantsBreadthFirst(element => EnvoySearchExtensions.RecurseIntoEnvoyManagers(element, searchFlags)).OfType<Envoy>())
                .Where(e => e.IsComponentDefinitionEnvoy());
            // check if they or one of their parents are in debugging group
            var componentBeingDebugged = componentDefinitionEnvoys.Where(IsEnvoyBeingDebugged);
            if (componentBeingDebugged.Any())
            {
                // The lock is reported under the last segment of the first debugged component's
                // name.
                return new LockStatus(componentBeingDebugged.First().Name.Last, LockReason.Debugging);
            }
            // if not, check if envoy cant be deleted, moved or renamed
            foreach (var envoy in componentDefinitionEnvoys)
            {
                if (envoy.LacksPermission(EnvoyPermissions.Delete | EnvoyPermissions.Move | EnvoyPermissions.Rename))
                {
                    return new LockStatus(envoy.Name.Last, LockReason.Running);
                }
            }
            
            return LockStatus.Unlocked;
        }

        /// <summary>
        /// An envoy counts as debugged when it has a linked envoy in a debugging group; a null
        /// result means it does not.
        /// </summary>
        private static bool IsEnvoyBeingDebugged(Envoy envoy)
        {
            return envoy.GetLinkedEnvoyInDebuggingGroup() != null;
        }
    }
}
