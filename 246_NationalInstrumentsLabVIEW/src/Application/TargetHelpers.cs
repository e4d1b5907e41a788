using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.Application
{
    /// <summary>
    /// Static helpers.
    /// </summary>
    public static class TargetHelpers
    {
        /// <summary>
        /// Drops targets whose envoy carries the "Hls" binding keyword. The list is built eagerly
        /// so the result can be returned as a read-only collection.
        /// </summary>
        private static IReadOnlyCollection<ITargetScopeService> FilterHlsTargets(
            IEnumerable<ITargetScopeService> targets)
        {
            return targets.Where((ITargetScopeService e) => !e.Envoy.BindingKeywords.Contains((BindingKeyword)"Hls"))
                .ToList();
        }

        internal static ITargetScopeService SelectScopeForItems(ICompositionHost host, Project project,
            IEnumerable<ModelDefinitionTypePair> modelDefinitionTypes, out bool isSupported)
        {
            // The project's dev system target is passed as the default scope, with Hls targets
            // filtered out of the choices.
            var defaultTarget = DevSystemUtilities.FindDevSystemTarget(project);
            return ApplicationFeatureSet.SelectScopeForItemsCore(host, project, modelDefinitionTypes, defaultTarget,
                FilterHlsTargets, out isSupported);
        }

        internal static IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy)
        {
            var project = envoy.Project;
            //find all envoys that will be launched by the edit verb on the clicked envoy
            var preferredEnvoys = envoy.FindPreferredEnvoys().ToList();
            // An empty list does not return here. It falls through and comes back empty, because
            // All() is true for no elements.
            if (preferredEnvoys.Count == 1)
            {
                //when a single envoy is going to be launched, we have no extra disambiguation to do. 
                return preferredEnvoys;
            }

            var devSystem = DevSystemUtilities.FindDevSystemTarget(project);
            if (devSystem != null)
            {
                //if all the possible envoys are not under the devSystem just return them
                if (preferredEnvoys.All(e => IsUnderDevSystem(e, devSystem)))
                {
                    // If every candidate belongs to the dev system, nothing better exists to open,
                    // so the list is returned unchanged.
                    return preferredEnvoys;
                }

                //in these cases, remove envoys under the devSystem so we only open real target files
                preferredEnvoys.RemoveAll(e => IsUnderDevSystem(e, devSystem));
                if (preferredEnvoys.Count == 0)
                {
                    Log.ReportErrorInternal(79821032,
                        $"Unexpectedly removed all envoys from list when removing those under the DevSystem - {envoy.MakeDebugAbsoluteQualifiedName()}");
                    return new List<Envoy>() { envoy }; //just give up and return the original
                }
            }

            return preferredEnvoys;
        }

        /// <summary>
        /// Equality is tested against the nearest true target scope only, not against every owner.
        /// </summary>
        private static bool IsUnderDevSystem(Envoy envoy, ITargetScopeService devSystem)
        {
            // we could just use envoy.IsOwnedBy(devSystem) but retreiving the target scope
            // will be faster since it short-circuits instead of going all the way up the owner chain
            return envoy.GetOwningTrueTargetScope() == devSystem;
        }
    }
}
