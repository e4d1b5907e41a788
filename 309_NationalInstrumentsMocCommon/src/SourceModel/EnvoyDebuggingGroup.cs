using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Class for Envoy's model root's properties, which associate own envoy with envoys Referencing the Same element in the Project
    /// </summary>
    public static class EnvoyDebuggingGroup
    {
        /// <summary>
        /// Symbol that holds a list of envoys in an opposite grouping state
        /// </summary>
        public static readonly PropertySymbol DebuggingGroupTargetsPropertySymbol = new PropertySymbol(
            XName.Get(DebuggingGroupTargetsPropertyName, XmlNamespaces.MocCommon),
            Enumerable.Empty<Envoy>(),
            typeof(IEnumerable<Envoy>),
            typeof(EnvoyDebuggingGroup),
            // Saved with the source model and deep copied: in this generation's flags, none of DoNotPersist/DoNotCopy.
            PropertySymbolAttributes.None);

        /// <summary>
        /// Symbol that holds true if the envoy which this property is associated with is the source target
        /// of the debugging group.
        /// </summary>
        public static readonly PropertySymbol IsDebuggingGroupSourceTarget = new PropertySymbol(
            XName.Get(IsDebuggingGroupSourceTargetPropertyName, XmlNamespaces.MocCommon),
            false,
            typeof(bool),
            typeof(EnvoyDebuggingGroup),
            // Saved with the source model and deep copied: in this generation's flags, none of DoNotPersist/DoNotCopy.
            PropertySymbolAttributes.None);

        private const string DebuggingGroupTargetsPropertyName = "DebuggingGroupTargets";
        private const string IsDebuggingGroupSourceTargetPropertyName = "IsDebuggingGroupSourceTarget";

        /// <summary>
        /// Gets DebuggingStateTargets from the owning target envoy
        /// </summary>
        /// <param name="envoy">Envoy to look for linked envoys</param>
        /// <returns>Linked Envoys of the current model</returns>
        public static IEnumerable<Envoy> GetDebuggingGroupTargets(Envoy envoy)
        {
            // The target-envoy check below relies on the project lookup, so a null argument is
            // rejected before any other call.
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));

            // If the owning project is closing, return since we couldn't get the owning
            // target scope (which is needed below)
            if (((EnvoyManager)envoy.Project).IsClosing)
            {
                // Closing projects are reported as an empty result, the same as "no group".
                return Enumerable.Empty<Envoy>();
            }

            // Deleted envoys and envoys with no real target scope have no group; an empty sequence
            // is returned rather than the default property value.
            if (envoy.IsDeleted || envoy.IsNullTargetOrUnderNullTarget()
                || envoy.GetOwningTrueTargetScope() is null)
            {
                return Enumerable.Empty<Envoy>();
            }

            // Used to make sure we're calling it on the target envoy
            var owningTargetEnvoy = envoy;
            // The group list is stored only on target envoys, so a non-target envoy reads it from
            // its owning true target scope.
            if (!envoy.IsTargetScopingEnvoy())
            {
                owningTargetEnvoy = envoy.GetOwningTrueTargetScope().Envoy;
            }

            // get the DebuggingGroupTarget envoys from the target envoy
            return (IEnumerable<Envoy>)owningTargetEnvoy.GetPropertyValue(DebuggingGroupTargetsPropertySymbol);
        }

        /// <summary>
        /// A API used to update PropertyValue for given 2 target envoys
        /// </summary>
        /// <param name="sourceTarget">The target Envoy used to find sourceGroup Envoys</param>
        /// <param name="debugTarget">The target Envoy used to find debuggingGroup Envoys</param>
        public static void AssociateDebuggingGroupTarget(Envoy sourceTarget, Envoy debugTarget)
        {
            Verifier.VerifyArgumentIsNotNull(sourceTarget, nameof(sourceTarget));
            VerifyArgumentIsTargetEnvoy(sourceTarget, nameof(sourceTarget));
            Verifier.VerifyArgumentIsNotNull(debugTarget, nameof(debugTarget));
            VerifyArgumentIsTargetEnvoy(debugTarget, nameof(debugTarget));

            // Links are added in both directions so each target sees the other; skipping either
            // call makes IsInSameDebuggingGroup asymmetric.
            AddEnvoyToDebuggingGroupTargets(sourceTarget, debugTarget);
            AddEnvoyToDebuggingGroupTargets(debugTarget, sourceTarget);

            // Only the source side is flagged; the debug target keeps the default false, which
            // IsSourceEnvoyInDebuggingGroup depends on.
            sourceTarget.SetPropertyValue(IsDebuggingGroupSourceTarget, true);
        }

        private static void VerifyArgumentIsTargetEnvoy(Envoy targetEnvoy, string parameterName)
        {
            if (!targetEnvoy.IsTargetScopingEnvoy())
            {
                throw new ArgumentException($"{targetEnvoy} is not a target envoy", parameterName);
            }
        }

        private static void AddEnvoyToDebuggingGroupTargets(Envoy targetEnvoy, Envoy otherTargetEnvoy)
        {
            // The default property value is an empty enumerable, not a set, so it cannot be cast
            // to ISet and added to.
            var debuggingGroupTargets = GetDebuggingGroupTargets(targetEnvoy);
            if (!debuggingGroupTargets.Any())
            {
                // On first use a HashSet is stored on the target; later calls mutate it in place,
                // and duplicate adds are ignored.
                debuggingGroupTargets = new HashSet<Envoy>();
                targetEnvoy.SetPropertyValue(DebuggingGroupTargetsPropertySymbol, debuggingGroupTargets);
            }

            ((ISet<Envoy>)debuggingGroupTargets).Add(otherTargetEnvoy);
        }

        /// <summary>
        /// A API used to update PropertyValue for given target envoy
        /// </summary>
        /// <param name="targetEnvoy">The target Envoy used to find DebuggingGroup Envoys</param>
        /// <param name="targetEnvoyToRemove">The target Envoy to remove from the debugging group</param>
        public static void RemoveDebuggingGroupTarget(Envoy targetEnvoy, Envoy targetEnvoyToRemove)
        {
            Verifier.VerifyArgumentIsNotNull(targetEnvoy, nameof(targetEnvoy));
            VerifyArgumentIsTargetEnvoy(targetEnvoy, nameof(targetEnvoy));
            Verifier.VerifyArgumentIsNotNull(targetEnvoyToRemove, nameof(targetEnvoyToRemove));
            VerifyArgumentIsTargetEnvoy(targetEnvoyToRemove, nameof(targetEnvoyToRemove));

            var debuggingGroupTargets = GetDebuggingGroupTargets(targetEnvoy);
            // An empty result means no set has been stored yet, so there is nothing to remove from
            // and the cast would fail.
            if (debuggingGroupTargets.IsEmpty())
            {
                return;
            }
            ((ISet<Envoy>)debuggingGroupTargets).Remove(targetEnvoyToRemove);
        }

        /// <summary>
        /// A API used to clear debugging group information from the specified target envoy
        /// </summary>
        /// <param name="targetEnvoy">The target Envoy used to clear debugging group
        /// information</param>
        public static void ClearDebuggingGroupTarget(Envoy targetEnvoy)
        {
            Verifier.VerifyArgumentIsNotNull(targetEnvoy, nameof(targetEnvoy));
            VerifyArgumentIsTargetEnvoy(targetEnvoy, nameof(targetEnvoy));

            // Clears only this target's list; other targets still list this one until removed from
            // them too.
            targetEnvoy.ClearPropertyValue(DebuggingGroupTargetsPropertySymbol);
        }

        /// <summary>
        /// Checks to see if the current envoy is in the same debugging group as the linked envoy
        /// </summary>
        /// <param name="envoy">Envoy for calling api</param>
        /// <param name="linkedEnvoy">Envoy that is in the same debugging model of the other</param>
        /// <returns>whether both envoys are in the same debugging group or not </returns>
        public static bool IsInSameDebuggingGroup(this Envoy envoy, Envoy linkedEnvoy)
        {
            // Either side lacking a true target scope means neither can be in a group, so this
            // returns false instead of throwing.
            if (envoy.IsNullTargetOrUnderNullTarget() || envoy.GetOwningTrueTargetScope() is null
                || linkedEnvoy.IsNullTargetOrUnderNullTarget() || linkedEnvoy.GetOwningTrueTargetScope() is null)
            {
                return false;
            }

            // The group stores target envoys, so the linked envoy is mapped to its owning target
            // before the lookup.
            return GetDebuggingGroupTargets(envoy).Contains(linkedEnvoy.GetOwningTrueTargetScope().Envoy);
        }

        /// <summary>
        /// Returns the linked envoy that is in the debugging group with the provided envoy.
        /// </summary>
        /// <param name="envoy">Envoy that needs to compare with linked envoys</param>
        /// <returns> Returns linked Envoy in the debugging group</returns>
        public static Envoy GetLinkedEnvoyInDebuggingGroup(this Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));

            if (envoy.GetOwningTrueTargetScope() is null)
            {
                return null;
            }

            var originalTargetEnvoy = envoy.GetOwningTrueTargetScope().Envoy;
            // Picks the first linked envoy whose group contains this envoy's target; null when
            // none is linked for debugging.
            return envoy.LinkedEnvoys.FirstOrDefault(e => GetDebuggingGroupTargets(e).Contains(originalTargetEnvoy));
        }

        /// <summary>
        /// Tells whether the envoy is the source envoy in the debugging group.
        /// </summary>
        /// <param name="envoy">Envoy needed to test if it is a source envoy in the debugging group</param>
        /// <returns>Returns whether the envoy is the source envoy in the debugging group</returns>
        public static bool IsSourceEnvoyInDebuggingGroup(Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));

            if (envoy.GetOwningTrueTargetScope() is null)
            {
                return false;
            }

            // The flag lives on the owning target, so any envoy under a source target reports
            // true.
            var state = envoy.GetOwningTrueTargetScope().Envoy.GetPropertyValue(IsDebuggingGroupSourceTarget);

            return (bool)state;
        }

        /// <summary>
        /// Checks to see if an envoy is in an opposite debugging group state
        /// </summary>
        /// <param name="envoy">Envoy to be debugged </param>
        /// <returns>whether the envoy has a linked envoy in its debugging group</returns>
        public static bool IsEnvoyBeingDebugged(Envoy envoy)
        {
            return GetLinkedEnvoyInDebuggingGroup(envoy) != null;
        }
    }
}
