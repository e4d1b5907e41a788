/*
 * Cleans up a project file's system-model XML and adds missing software placements. It removes
 * software instances whose envoy ids don't resolve, instances whose Source is the FPGA bitfile
 * process, and software instances placed under FPGA SCL subtargets. Then, for each superimposed
 * target, it superimposes any software envoy beneath that target that has no instance yet.
 * MutateForward accepts only project files and hands the root to the nested helper. The helper's
 * Mutate runs these steps in a fixed order, and the shared _mutated flag records whether any step
 * changed the XML. In debug or test code a validation step then rechecks the result.
 */
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    internal partial class AddMissingSubVIsToSdMutation : ForwardMutation
    {
        public AddMissingSubVIsToSdMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation adds no namespaces, so the out value is always null.
            addedNamespaces = null;

            // Only project files are mutated; any other root is left unchanged and false is
            // returned.
            if (!rootElement.IsProjectFile())
            {
                return false;
            }
            
            // A fresh helper is built per call; its Mutate result is the return value of this
            // mutation.
            var mutationHelper = new AddMissingSubVIsToSdMutationHelper(rootElement);
            return mutationHelper.Mutate();
        }

        private partial class AddMissingSubVIsToSdMutationHelper
        {
            /// <summary>
            /// Expanded XName form (namespace in braces, then local name), compared as a string
            /// against the Source attribute of mapping instances.
            /// </summary>
            private const string FpgaBitfileProcessId = "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaBitfile";

            private readonly MutationHelper _mutationHelper;
            /// <summary>
            /// Set by every step that edits the XML; Mutate returns it, and validation uses it to
            /// decide whether to run the second-pass check.
            /// </summary>
            private bool _mutated;
            /// <summary>
            /// Maps each name-scoping target envoy (one without a MirrorName attribute) to the
            /// descendant software envoys that should appear under it; filled in Mutate before it
            /// is read in the superimposing loop.
            /// </summary>
            private readonly Dictionary<XElement, XElement[]> _pelsaLorEnvoys = new Dictionary<XElement, XElement[]>();

            public AddMissingSubVIsToSdMutationHelper(XElement root)
            {
                _mutationHelper = new MutationHelper(root);
            }

            public bool Mutate()
            {
                // Id-to-element map of all contents, used here to drop instances with invalid
                // envoy ids and passed on to find software envoys under subtargets.
                var content = _mutationHelper.GetAllContents(true);
                _mutated = _mutationHelper.RemoveSoftwareInstanceWithInvalidEnvoyIds(content);
                var instancesToRemove = new HashSet<XElement>();
                var mappingManager = _mutationHelper.MappingManager;

                // Matches are collected first and removed after the loop, so the mapping manager's
                // elements are not changed while being enumerated.
                foreach (var instance in mappingManager.Elements(MutationHelper.InstanceXName)
                    .Where(x => x.Attribute("Source").Value == FpgaBitfileProcessId))
                {
                    instancesToRemove.Add(instance);
                }

                // _mutated is set only when something is removed, so a file that is already in
                // shape keeps a false result.
                if (instancesToRemove.Any())
                {
                    _mutationHelper.RemoveInstances(instancesToRemove);
                    _mutated = true;
                }

                // Runs before the instance infos are built below, so the instances it removes are
                // not among the existing ones checked later.
                DeleteSoftwareInstancesUnderSubTargets(content);

                // Invalid targets are skipped; the rest are split by the MirrorName attribute into
                // mirror targets and name-scoping targets.
                var targets = _mutationHelper.TargetEnvoys
                    .Where(x => x.Value != MutationHelper.TargetType.Invalid)
                    .Select(x => x.Key)
                    .ToArray();
                var mirrorTargets = targets
                    .Where(t => t.Attribute("MirrorName") != null)
                    .ToArray();                
                var nameScopingTargets = targets
                    .Where(t => t.Attribute("MirrorName") == null)
                    .ToArray();

                foreach (var nameScopingEnvoy in nameScopingTargets)
                {
                    // Each descendant is tested against this target and the mirror targets; the
                    // matches are the software envoys this target should show.
                    var programmingEnvoys = nameScopingEnvoy.Descendants()
                        .Where(x => IsSoftwareUnderTargetShouldHaveSDPresence(x, nameScopingEnvoy, mirrorTargets))
                        .ToArray();

                    _pelsaLorEnvoys.Add(nameScopingEnvoy, programmingEnvoys);
                }

                // Keyed by each instance's Id attribute; Dictionary.Add throws if two recorded
                // instances share an Id.
                var softwareInstanceInfos = new Dictionary<string, MutationHelper.TargetOrSoftwareInstanceInfo>();
                foreach (var instance in mappingManager.Elements(MutationHelper.InstanceXName))
                {
                    var softwareInstanceInfo = MutationHelper.TargetOrSoftwareInstanceInfo
                        .CreateTargetOrSoftwareInstanceInfo(instance, nameScopingTargets, _pelsaLorEnvoys);

                    // A null info means the instance is not recorded and cannot count as existing
                    // software.
                    if (softwareInstanceInfo != null)
                    {
                        softwareInstanceInfos.Add(instance.Attribute("Id").Value, softwareInstanceInfo);
                    }
                }

                var targetSuperImposeInfo = new List<MutationHelper.TargetSuperimposeInfo>();
                // Only superimpositions for which GetIfTargetSuperimposeInfo returns a value are
                // kept.
                foreach (var superImpose in _mutationHelper.Superimposition.Descendants(MutationHelper.SuperimposeXName))
                {
                    var targetSuperImpose = MutationHelper.TargetSuperimposeInfo.GetIfTargetSuperimposeInfo(superImpose, softwareInstanceInfos);
                    if (targetSuperImpose != null)
                    {
                        targetSuperImposeInfo.Add(targetSuperImpose);
                    }
                }

                // Values is a view of the dictionary; nothing is added to it below, so it holds
                // exactly the instances that existed before superimposing.
                var oldInstanceInfos = softwareInstanceInfos.Values;
                foreach (var targetSuperImpose in targetSuperImposeInfo)
                {
                    var targetEnvoy = targetSuperImpose.TargetEnvoy;

                    // Each superimposed target must be a key of _pelsaLorEnvoys; the indexer
                    // throws otherwise.
                    foreach (var softwareEnvoy in _pelsaLorEnvoys[targetEnvoy])
                    {
                        // Software envoys already referenced by an instance are compared by object
                        // reference, not by name, and are left alone.
                        if (oldInstanceInfos.FirstOrDefault(i => ReferenceEquals(i.Envoy, softwareEnvoy)) == null)
                        {
                            // The last segment of the qualified name is the alias; for example, a
                            // software envoy whose name ends in "Main" is skipped if the target
                            // already has a "Main" alias.
                            var softwareServiceName = QualifiedName.Parse(
                                softwareEnvoy.Attribute("Name").Value)
                                .Last;

                            if (!targetSuperImpose.SoftwareAliases.Contains(softwareServiceName))
                            {
                                // New ids come from the helper's id generator passed as a
                                // delegate.
                                targetSuperImpose.SuperimposeExistingSoftware(softwareEnvoy, true, _mutationHelper.GetNextId_DoNotCallInNewMutations);
                                _mutated = true;
                            }
                        }
                    }
                }

                // Performs checks only in debug or test code; otherwise it has no effect.
                ValidateAddMissingSubVIsToSdMutation();
                return _mutated;
            }

            private void DeleteSoftwareInstancesUnderSubTargets(IReadOnlyDictionary<string, XElement> allIdToContents)
            {
                // Only FpgaSclSubtarget targets are considered; with none, no instances are
                // scanned.
                var subTargets = _mutationHelper.TargetEnvoys
                    .Where(x => x.Value == MutationHelper.TargetType.FpgaSclSubtarget)
                    .Select(x => x.Key)
                    .ToArray();

                if (!subTargets.Any())
                {
                    return;
                }

                var softwareInstancesUnderSubTargets = new HashSet<XElement>();

                foreach (var instance in _mutationHelper.MappingManager
                    .Elements(MutationHelper.InstanceXName)
                    .Where(MutationHelper.IsSoftwareInstance))
                {
                    // Instances with an empty envoy id, or an id not found in the contents map,
                    // are kept.
                    var softwareEnvoyId = MutationHelper.GetSoftwareEnvoyIdentifier(instance);

                    if (!string.IsNullOrEmpty(softwareEnvoyId)
                        && allIdToContents.TryGetValue(softwareEnvoyId, out var softwareEnvoy))
                    {
                        // Ancestors walks outward from the parent, so this is the nearest
                        // enclosing subtarget.
                        var softwareContainer = softwareEnvoy.Ancestors()
                            .FirstOrDefault(x => subTargets.Contains(x));

                        if (softwareContainer != null)
                        {                            
                            // Takes the first superimposition whose Source equals the instance Id;
                            // the instance is removed only if its Parent ends in "/SCL" under an
                            // ordinal comparison.
                            var superimpose = _mutationHelper.Superimposition.Descendants(MutationHelper.SuperimposeXName)
                                .FirstOrDefault(x => x.Attribute("Source").Value == instance.Attribute("Id").Value);
                            if (superimpose != null)
                            {
                                var parentAttribute = superimpose.Attribute("Parent");
                                if (parentAttribute != null && parentAttribute.Value.EndsWith("/SCL", StringComparison.Ordinal))
                                {
                                    softwareInstancesUnderSubTargets.Add(instance);
                                }
                            }
                        }
                    }
                }

                // Removal waits until the scan ends so that the mapping elements are not modified
                // during enumeration.
                if (softwareInstancesUnderSubTargets.Any())
                {
                    _mutationHelper.RemoveInstances(softwareInstancesUnderSubTargets);
                    _mutated = true;
                }
            }

            internal void ValidateAddMissingSubVIsToSdMutation()
            {
                if(NationalInstruments.GlobalTestingState.IsDebugOrTestCode)
                {
                    // Fails if any instance still has an envoy id that doesn't resolve after
                    // mutating.
                    if (_mutationHelper.SoftwareInstancesWithInvalidEnvoyId(_mutationHelper.GetAllContents(true)).Any())
                    {
                        throw new ModelParserException("Invalid Softare instances");
                    }

                    // Fails if any bitfile process instance survived the removal step.
                    foreach(var instance in _mutationHelper.MappingManager.Elements(MutationHelper.InstanceXName))
                    {
                        if(instance.Attribute("Source").Value == FpgaBitfileProcessId)
                        {
                            throw new ModelParserException("Contains Software process for bitfile");
                        }
                    }

                    // A new helper over the same, now mutated, root must report no change. The
                    // nested run validates too, but it stops there because its own _mutated stays
                    // false when it changes nothing.
                    if (_mutated && new AddMissingSubVIsToSdMutationHelper(_mutationHelper.Root).Mutate())
                    {
                        throw new ModelParserException("Mutates again !");
                    }
                }
            }
        }
    }
}
