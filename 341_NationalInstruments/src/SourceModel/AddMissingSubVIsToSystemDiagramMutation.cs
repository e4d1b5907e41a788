/*
 * Runs a forward mutation on a project file that prunes software instances from the mapping
 * manager and then superimposes existing software under target superimpositions that lack it. A
 * fresh helper is built per call, and Mutate runs the steps in a fixed order over one shared
 * MutationHelper. The order is: drop instances with invalid envoy ids, drop bitfile process
 * instances, drop software instances under SCL subtargets, then add the missing superimpositions.
 * The _mutated flag collects a change from any step and becomes the return value. In debug or test
 * builds the result is then checked, and a second run over the same root must change nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This SRI adds missing SubVIs to the system diagram.
    /// </summary>
    internal sealed partial class AddMissingSubVIsToSystemDiagramMutation : ForwardMutation
    {
        public AddMissingSubVIsToSystemDiagramMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Returns false and leaves the XML alone for anything that is not a project file;
        /// addedNamespaces is always null because this mutation never requests namespaces.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // The helper keeps per-run state, so a new one is created for each call.
            var mutationHelper = new AddMissingSubVIsToSystemDiagramMutationHelper(rootElement);
            return mutationHelper.Mutate();
        }

        private sealed partial class AddMissingSubVIsToSystemDiagramMutationHelper
        {
            readonly MutationHelper _mutationHelper;
            bool _mutated;
            /// <summary>
            /// Maps each non-mirror target envoy to its descendants that pass
            /// IsSoftwareUnderTargetShouldHaveSDPresence; it is filled once in Mutate, so calling
            /// Mutate twice on one helper would throw on the duplicate keys.
            /// </summary>
            private readonly Dictionary<XElement, XElement[]> _pelsaLorEnvoys = new Dictionary<XElement, XElement[]>();

            public AddMissingSubVIsToSystemDiagramMutationHelper(XElement root)
            {
                _mutationHelper = new(root);
            }

            public bool Mutate()
            {
                // This id-to-element map is built once, before any removal, and is reused by the
                // subtarget step.
                var allIdToContents = _mutationHelper.GetAllContents(true);

                // This assignment seeds the flag; every later step only sets it to true, so a
                // change in any step makes Mutate return true.
                _mutated = _mutationHelper.RemoveSoftwareInstanceWithInvalidEnvoyIds(allIdToContents);

                // Matches are gathered first and removed afterwards, because removing elements
                // during a lazy Elements() enumeration can end the loop early; every Instance must
                // carry a Source attribute or the Value read throws.
                var processesWithBitfilesToDelete = new HashSet<XElement>();
                foreach (var softwareEnvoy in _mutationHelper.MappingManager.Elements(MutationHelper.InstanceXName))
                {
                    if (softwareEnvoy.Attribute("Source").Value == "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaBitfile")
                    {
                        processesWithBitfilesToDelete.Add(softwareEnvoy);
                    }
                }

                if (processesWithBitfilesToDelete.Any())
                {
                    _mutationHelper.RemoveInstances(processesWithBitfilesToDelete);
                    _mutated = true;
                }

                DeleteSoftwareInstancesUnderSubTargets(allIdToContents);

                // Adding existing software
                var targets = _mutationHelper.TargetEnvoys.Where(x => x.Value != MutationHelper.TargetType.None).Select(x => x.Key).ToArray();
                // Targets with a MirrorName attribute are kept apart and only passed to the
                // descendant filter; the others are the keys of _pelsaLorEnvoys.
                var mirrorTargets = targets.Where(t => t.Attribute("MirrorName") != null).ToArray();
                var softwareEnvoys = targets.Where(t => t.Attribute("MirrorName") == null).ToArray();

                foreach (var nameScopingEnvoy in softwareEnvoys)
                {
                    var descendantsUnderThisTarget = nameScopingEnvoy.Descendants().Where(x => IsSoftwareUnderTargetShouldHaveSDPresence(x, nameScopingEnvoy, mirrorTargets)).ToArray();
                    _pelsaLorEnvoys.Add(nameScopingEnvoy, descendantsUnderThisTarget);
                }

                // Keyed by the instance Id attribute; Add throws if two instances share an Id, and
                // instances for which no info is created are left out.
                var targetIdToInfoMap = new Dictionary<string, MutationHelper.TargetOrSoftwareInstanceInfo>();
                foreach (var instance in _mutationHelper.MappingManager.Elements(MutationHelper.InstanceXName))
                {
                    var instanceInfo = MutationHelper.TargetOrSoftwareInstanceInfo.CreateTargetOrSoftwareInstanceInfo(instance, softwareEnvoys, _pelsaLorEnvoys);

                    if (instanceInfo != null)
                    {
                        targetIdToInfoMap.Add(instance.Attribute("Id").Value, instanceInfo);
                    }
                }

                var targetSuperimpositions = new List<MutationHelper.TargetSuperimposeInfo>();
                foreach (var superimpose in _mutationHelper.Superimposition.Descendants(MutationHelper.SuperimposeXName))
                {
                    var possibleTargetSuperimposition = MutationHelper.TargetSuperimposeInfo.GetIfTargetSuperimposeInfo(superimpose, targetIdToInfoMap);

                    if (possibleTargetSuperimposition != null)
                    {
                        targetSuperimpositions.Add(possibleTargetSuperimposition);
                    }
                }

                // Add as many existing software as superimpositions exist.
                var allTargetInfos = targetIdToInfoMap.Values;
                foreach (var targetSuperimposition in targetSuperimpositions)
                {
                    var targetEnvoy = targetSuperimposition.TargetEnvoy;
                    // The indexer throws if a superimposition's target envoy is not one of the
                    // non-mirror targets collected above.
                    foreach (var softwareEnvoy in _pelsaLorEnvoys[targetEnvoy])
                    {
                        // A software envoy that already has any instance info is skipped.
                        // allTargetInfos is not updated inside this loop, so an envoy under a
                        // target with several superimpositions can be added to each of them.
                        var softwareAlreadySuperimposeUnderTarget = allTargetInfos.FirstOrDefault(i => i.Envoy == softwareEnvoy);
                        if (softwareAlreadySuperimposeUnderTarget == null)
                        {
                            // verify that the software is not already superimposed here

                            var softwareName = QualifiedName.Parse(softwareEnvoy.Attribute("Name").Value).Last;
                            // Only the last segment of the parsed qualified name is compared
                            // against the aliases already under this superimposition.
                            if (!targetSuperimposition.SoftwareAliases.Contains(softwareName))
                            {
                                targetSuperimposition.SuperimposeExistingSoftware(softwareEnvoy, true, _mutationHelper.GetNextId_DoNotCallInNewMutations);
                                _mutated = true;
                            }
                        }
                    }
                }

                ValidateAddMissingSubVIsToSystemDiagramMutation();

                return _mutated;
            }

            /// <summary>
            /// Removes software instances whose envoy sits below an FPGA SCL subtarget and whose
            /// matching Superimpose has a Parent ending in "/SCL". For example, a Parent of "T/SCL"
            /// matches, while "T/SCL/X" does not.
            /// </summary>
            private void DeleteSoftwareInstancesUnderSubTargets(System.Collections.Generic.IReadOnlyDictionary<string, XElement> allIdToContents)
            {
                var subTargetFpgaSCL = _mutationHelper.TargetEnvoys.Where(x => x.Value == MutationHelper.TargetType.FpgaSclSubtarget).Select(x => x.Key).ToArray();
                if (!subTargetFpgaSCL.Any())
                {
                    return;
                }

                var hardwareMapping = new HashSet<XElement>();
                foreach (var instance in _mutationHelper.MappingManager.Elements(MutationHelper.InstanceXName).Where(MutationHelper.IsSoftwareInstance))
                {
                    var softwareEnvoyIdentifier = MutationHelper.GetSoftwareEnvoyIdentifier(instance);
                    if (!string.IsNullOrEmpty(softwareEnvoyIdentifier))
                    {
                        // Instances whose envoy id is empty or not found in the map are left in
                        // place.
                        var softwareEnvoy = allIdToContents.TryGetValue(softwareEnvoyIdentifier, out var envoy) ? envoy : null;
                        if (softwareEnvoy != null)
                        {
                            var targetIsASubTargetFpgaSCL = softwareEnvoy.Ancestors().FirstOrDefault(x => subTargetFpgaSCL.Contains(x));
                            if (targetIsASubTargetFpgaSCL != null)
                            {
                                // Only the first Superimpose whose Source equals the instance Id
                                // is checked; every Superimpose must have a Source attribute.
                                var superimposeAssociate = _mutationHelper.Superimposition.Descendants(MutationHelper.SuperimposeXName).FirstOrDefault(x => x.Attribute("Source").Value == instance.Attribute("Id").Value);
                                if (superimposeAssociate != null)
                                {
                                    var parent = superimposeAssociate.Attribute("Parent");
                                    if (parent != null && parent.Value.EndsWith(@"/SCL", StringComparison.Ordinal))
                                    {
                                        hardwareMapping.Add(instance);
                                    }
                                }
                            }
                        }
                    }
                }

                if (hardwareMapping.Any())
                {
                    _mutationHelper.RemoveInstances(hardwareMapping);
                    _mutated = true;
                }
            }

            /// <summary>
            /// Does nothing outside debug or test code. There it throws if invalid-envoy instances
            /// or bitfile processes remain. It also throws if a new helper on the same root still
            /// reports a change, which proves a second run is a no-op. That nested run validates
            /// again, but its flag stays false when it passes, so the check stops after one level.
            /// </summary>
            internal void ValidateAddMissingSubVIsToSystemDiagramMutation()
            {
                if (GlobalTestingState.IsDebugOrTestCode)
                {
                    bool containsInvalidSoftwareInstances = _mutationHelper.SoftwareInstancesWithInvalidEnvoyId(_mutationHelper.GetAllContents(true)).Any();

                    if (containsInvalidSoftwareInstances)
                    {
                        throw new ModelParserException("Invalid Softare instances");
                    }

                    foreach (var softwareEnvoy in _mutationHelper.MappingManager.Elements(MutationHelper.InstanceXName))
                    {
                        if (softwareEnvoy.Attribute("Source").Value == "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaBitfile")
                        {
                            throw new ModelParserException("Contains Software process for bitfile");
                        }
                    }

                    if (_mutated)
                    {
                        if (new AddMissingSubVIsToSystemDiagramMutationHelper(_mutationHelper.Root).Mutate())
                        {
                            throw new ModelParserException("Mutates again !");
                        }
                    }
                }
            }
        }
    }
}
