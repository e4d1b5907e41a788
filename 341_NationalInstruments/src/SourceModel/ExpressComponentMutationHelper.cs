/*
 * Rewrites an XML project model, reached through a MutationHelper built from the root element, so
 * that source files live under one component definition beneath the null target and each target
 * reaches them through build specifications. One mutation creates that default component, moves
 * sources into it, and gives each desktop, FPGA-family or HLS target an Interactive build
 * specification that uses it. The others turn HLS target name scopes and BuildSpec instances into
 * component configurations plus build specifications, and rewire or drop the superimposes and
 * instances that pointed at the old structures. Each mutation returns false when its preconditions
 * are not met and throws InvalidParseException on malformed structure. The nested X* classes are
 * XElement subclasses that draw ids from the helper's shared counter as they build new model
 * nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This class will help us to do mutations on the GModel
    /// </summary>
    internal sealed class ExpressComponentMutationHelper
    {
        /// <summary>
        /// Shared by every mutation. Lookups such as TargetEnvoys, NullTarget and FindMirrorTarget
        /// run against the same live tree that the mutations edit, so edits made earlier in a
        /// method are visible to later lookups.
        /// </summary>
        private readonly MutationHelper _mutationHelper;
        /// <summary>
        /// Filled in the first pass of DoExpressComponentMutation and read in its second pass.
        /// Entries are never cleared, so a second call on the same helper reaches Dictionary.Add
        /// with existing keys and throws.
        /// </summary>
        private readonly Dictionary<XElement, XElement[]> _targetAndSources = new Dictionary<XElement, XElement[]>();
        /// <summary>
        /// Set only by DoExpressComponentMutation once it has created the default component under
        /// the null target.
        /// </summary>
        private XComponent _defaultComponentUnderNullTarget = null;

        internal ExpressComponentMutationHelper(XElement root)
        {
            _mutationHelper = new MutationHelper(root);
        }

        /// <summary>
        /// Converts BuildSpec instances that the superimposition attaches to FPGA targets into
        /// Bitfile configurations on the default component, plus named build specifications under
        /// each target that use those configurations. It expects the Interactive build
        /// specifications and the default component that DoExpressComponentMutation creates. It
        /// also expects any FPGA IP configurations from MutateHlsTargetsToComponents, because new
        /// specs are linked to sibling HLS specs at the end. Returns false, with nothing changed,
        /// when there is no superimposition or no BuildSpec instance.
        /// </summary>
        internal bool MutateAltairBitfileBuildSpecsToComponent(out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation adds no namespace, so the out value stays null on every path,
            // including success.
            addedNamespaces = null;
            if (_mutationHelper.Superimposition == null)
            {
                return false;
            }

            // This corrupted model is from 2014 (Altair)
            // At this time, each HLS target contained its own BuildSpec, since each build spec produced a single NI Legacy IP Core with specific data in each of its symbols
            var buildSpecInstances = _mutationHelper.MappingManager.Elements(MutationHelper.InstanceXName).Where(i => i.Attribute("Source").Value == "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}BuildSpec").ToArray();
            // With no BuildSpec instance there is nothing to convert, and the tree is left
            // untouched.
            if (buildSpecInstances.Length == 0)
            {
                return false;
            }

            // Maps the associated-envoy id on each instance symbol to that instance and symbol. It
            // is used both to find a target's own instance and to find the VI instances tied to
            // file references left over under a target. Add throws if two symbols name the same
            // envoy.
            Dictionary<string, Tuple<XElement, XElement>> envoyIdToInstanceAndSymbol = new Dictionary<string, Tuple<XElement, XElement>>();
            foreach (var instance in _mutationHelper.MappingManager.Elements(MutationHelper.InstanceXName))
            {
                foreach (var symbol in instance.Elements(MutationHelper.SymbolsXName))
                {
                    if (symbol != null)
                    {
                        XAttribute associatedEnvoyAttribute = symbol.Attribute(MutationHelper.ProcessAssociatedIdentifierXName);
                        if (associatedEnvoyAttribute != null)
                        {
                            envoyIdToInstanceAndSymbol.Add(associatedEnvoyAttribute.Value, new Tuple<XElement, XElement>(instance, symbol));
                        }
                    }
                }
            }

            // The result is keyed by non-mirroring targets only. Mirrors reach their master's
            // entries through FindOldBuildSpecInfo.
            Dictionary<XElement, List<BuildSpecInfo>> buildSpecsPerTarget = MapTargetToBuildSpecs(buildSpecInstances, envoyIdToInstanceAndSymbol, _mutationHelper.Superimposition);

            // Find Default Component Under Null Target
            XElement defaultEmbeddedDefinitionUnderNullTarget =
                _mutationHelper.NullTarget.Elements(MutationHelper.EmbeddedDefinitionReferenceXName)
                    .First(c =>
                    {
                        // Both the fully qualified and the short definition type name are accepted
                        // as the default component here.
                        string apiValue = c.Attribute("ModelDefinitionType").Value;
                        return apiValue == "NationalInstruments.MocCommon.Modeling.ComponentDefinition" || apiValue == "ComponentDefinition";
                    });

            if (defaultEmbeddedDefinitionUnderNullTarget == null)
            {
                throw new Persistence.InvalidParseException("Failed to find default Component under NullTarget");
            }

            // Configurations are read back from this ComponentDefinition child at the end, when
            // the method looks for FPGA IP configurations.
            XElement defaultComponentDefinition = defaultEmbeddedDefinitionUnderNullTarget.Element(MutationHelper.ComponentDefinitionXName);
            if (defaultComponentDefinition == null)
            {
                throw new Persistence.InvalidParseException("Failed to find defaultComponentDefinition");
            }

            // Every BuildSpec instance is queued for removal, whether or not it matched a target.
            // VI instances tied to unmatched file references are added below, and the set keeps
            // each instance only once.
            HashSet<XElement> instancesToRemove = new HashSet<XElement>();
            instancesToRemove.AddRange(buildSpecInstances);

            // Per each mutation , maintain a list of added Buildspec envoys and instances to remove
            List<Tuple<XElement, string, string>> previousBuildspecMutationForCurrentTarget = new List<Tuple<XElement, string, string>>();
            // Collected so the final pass can add references from each new spec to its sibling HLS
            // specs.
            List<XElement> addedBuildSpecs = new List<XElement>();

            foreach (KeyValuePair<XElement, MutationHelper.TargetType> targetAndType in _mutationHelper.TargetEnvoys)
            {
                XElement target = targetAndType.Key;
                MutationHelper.TargetType targetType = targetAndType.Value;

                switch (targetType)
                {
                    case MutationHelper.TargetType.Fpga:
                    case MutationHelper.TargetType.FpgaSclSubtarget:
                    case MutationHelper.TargetType.FpgaHardwareSubtarget:
                        {
                            // These are the SourceFileReference children of the SparseEnvoyManager
                            // under the target's Interactive build specification. First throws if
                            // the target has no Interactive spec, so DoExpressComponentMutation
                            // must have run on this model.
                            List<XElement> sourceFiles = target.Elements(MutationHelper.NameScopingEnvoyXName)
                                        .Where(e => e.Attribute("ModelDefinitionType").Value == "BuildSpecification" && e.Attribute("Name").Value == "Interactive")
                                        .First().Elements(MutationHelper.EmbeddedDefinitionReferenceXName).Where(e => e.Attribute("ModelDefinitionType").Value == "SparseEnvoyManager").Elements()
                                        .Where(s => s.Name == MutationHelper.SourceFileReferenceXName)
                                        .ToList();

                            // Pairs each build spec recorded for the master target with the file
                            // reference whose Name equals its top-level VI. Specs with no such
                            // file are skipped.
                            var foundBuildSpecs = FindOldBuildSpecInfo(target, sourceFiles, buildSpecsPerTarget).ToArray();
                            if (foundBuildSpecs.Any())
                            {
                                XElement originalTarget;
                                string currentTargetKey;
                                // For a mirror, the master is used as the key into the
                                // shared-configuration list, while the new spec is still created
                                // under the mirror itself.
                                var mirrorTarget = _mutationHelper.FindMirrorTarget(target, out currentTargetKey);
                                if (mirrorTarget == null)
                                {
                                    originalTarget = target;
                                }
                                else
                                {
                                    originalTarget = mirrorTarget;
                                }

                                foreach (var buildspecPair in foundBuildSpecs)
                                {
                                    var buildSpec = buildspecPair.Item1;
                                    var buildSpecPropertySymbols = buildspecPair.Item2.BuildSpecPropertySymbols;
                                    // Consumed files leave sourceFiles, so the loop after this one
                                    // only sees references that no build spec claimed.
                                    sourceFiles.Remove(buildSpec);

                                    // Spaces and dots are backslash-escaped for the qualified
                                    // name. For example, "My Spec.v2" becomes "My\ Spec\.v2".
                                    string buildspecName = buildspecPair.Item2.BuildSpecName.Replace(" ", @"\ ").Replace(".", @"\.");
                                    var buildspecMutationForCurrentTarget = previousBuildspecMutationForCurrentTarget.FirstOrDefault(m => m.Item1 == originalTarget && m.Item2 == buildspecName);
                                    // The configuration name is empty only when no earlier target
                                    // in this pair created one. In that case a fresh GUID-based
                                    // name is made and recorded.
                                    string configurationName = (buildspecMutationForCurrentTarget != null) ? buildspecMutationForCurrentTarget.Item3 : string.Empty;
                                    if (string.IsNullOrEmpty(configurationName))
                                    {
                                        configurationName = "Config_" + Guid.NewGuid().ToString();
                                        previousBuildspecMutationForCurrentTarget.Add(new Tuple<XElement, string, string>(originalTarget, buildspecName, configurationName));
                                        // The new configuration is a Bitfile configuration named
                                        // after the source file. AddConfiguration links item
                                        // properties only if the default component holds a file
                                        // reference with that Name.
                                        XElement addConfiguration = XComponent.AddConfiguration(defaultEmbeddedDefinitionUnderNullTarget, _mutationHelper.GetNextId_DoNotCallInNewMutations, configurationName, "Bitfile", buildSpec.Attribute("Name").Value, true);
                                        // The BuildSpec instance's symbol attributes become output
                                        // properties of the configuration. Attributes that have no
                                        // mapping are dropped.
                                        var bitfileOutputTypeProperties = new BitfileOutputTypeProperties(_mutationHelper.GetNextId_DoNotCallInNewMutations, buildSpecPropertySymbols);
                                        addConfiguration.Add(bitfileOutputTypeProperties);
                                    }

                                    // A build specification is added under the actual target,
                                    // whether master or mirror, so each target gets its own spec
                                    // even when the configuration is shared.
                                    XBuildSpecification algorithmBuildSpec = new XBuildSpecification(_mutationHelper.GetNextId_DoNotCallInNewMutations, buildspecName, target, "VILibFpga");
                                    addedBuildSpecs.Add(algorithmBuildSpec);

                                    if (mirrorTarget != null)
                                    {
                                        // The MirrorName is the master key plus the spec name, so
                                        // key K and spec "Spec" give "K:Spec". The mirroring
                                        // binding is appended to the default bindings.
                                        string mirrorName = currentTargetKey + ":" + buildspecName;
                                        algorithmBuildSpec.SetAttributeValue("MirrorName", mirrorName);
                                        algorithmBuildSpec.SetAttributeValue("Bindings", algorithmBuildSpec.Attribute("Bindings").Value + ",MirroringNameScopingEnvoy");
                                    }

                                    // The file reference is detached first. When UseComponent's
                                    // AddSources adds it under the component usage, it is moved
                                    // there; adding an element that still has a parent would make
                                    // a copy instead.
                                    buildSpec.Remove();
                                    // This overload checks the configuration by its Name attribute
                                    // under the component definition and names the usage after
                                    // ":NullTarget:" plus the component's Name.
                                    algorithmBuildSpec.UseComponent(_mutationHelper.GetNextId_DoNotCallInNewMutations, defaultEmbeddedDefinitionUnderNullTarget, configurationName, new[] { buildSpec }, true);
                                }

                                // remove other connection to file reference
                                foreach (var symbols in sourceFiles)
                                {
                                    // A remaining file reference's Id is the envoy id that a VI
                                    // instance symbol points to. That instance is queued for
                                    // removal, while the file reference itself stays under the
                                    // Interactive spec.
                                    string associatedEnvoyId = symbols.Attribute("Id").Value;
                                    Tuple<XElement, XElement> instanceAndMatchingSymbol;
                                    if (envoyIdToInstanceAndSymbol.TryGetValue(associatedEnvoyId, out instanceAndMatchingSymbol))
                                    {
                                        XElement viInstance = instanceAndMatchingSymbol.Item1;
                                        instancesToRemove.Add(viInstance);
                                    }
                                }
                            }

                            break;
                        }

                    case MutationHelper.TargetType.Desktop:
                        {
                            break;
                        }
                }
            }

            // find instances that didn't have a build spec mapped to a target.
            // This happens in the case where the corrupt "build spec" defers its properties to a different target.  we need to remove these hidden instances.
            HashSet<XElement> hostedBuildSpecs = new HashSet<XElement>();
            // Content references bound as Process.BuildSpec are collected for every target first
            // and removed afterwards. Removing them while the lazy Descendants query is still
            // running would disturb the enumeration.
            foreach (KeyValuePair<XElement, MutationHelper.TargetType> rootTarget in _mutationHelper.TargetEnvoys)
            {
                foreach (XElement nse in rootTarget.Key.Descendants(MutationHelper.ContentReferenceXName))
                {
                    XAttribute bindingList = nse.Attribute("Bindings");
                    if (bindingList != null && bindingList.Value.Contains("{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.BuildSpec"))
                    {
                        hostedBuildSpecs.Add(nse);
                    }
                }
            }

            foreach (XElement hostedBuildSpec in hostedBuildSpecs)
            {
                hostedBuildSpec.Remove();
            }

            // Instances are removed only after the tree edits above, because the loops still read
            // instance attributes through envoyIdToInstanceAndSymbol.
            _mutationHelper.RemoveInstances(instancesToRemove);

            // Find Default ComponentConfigurations added to the Component above and include the BuildSpecReferenceConfig in the Interactive BuildSpecs if any
            string[] hlsConfigurationName = defaultComponentDefinition.Elements(MutationHelper.ComponentConfigurationXName)
                .Where((config) => config.Attribute("ComponentOutputType") != null && config.Attribute("ComponentOutputType").Value == "FPGA IP")
                .Select((config) => config.Attribute("Name").Value).ToArray();
            // Only configurations with output type FPGA IP count, which are the ones
            // MutateHlsTargetsToComponents creates. Without them no references are added.
            if (hlsConfigurationName.Length > 0)
            {
                foreach (var addedbuildSpec in addedBuildSpecs)
                {
                    foreach (var siblingBuildSpec in GetSiblingHlsBuildSpecs(addedbuildSpec, hlsConfigurationName).ToArray())
                    {
                        // The reference carries the sibling spec's Name. Under a mirrored spec it
                        // gets MirrorName "<spec MirrorName>:<name>" and the mirroring binding.
                        var buildspecReferenceEnvoy = new XBuildSpecificationReference(_mutationHelper.GetNextId_DoNotCallInNewMutations, siblingBuildSpec.Attribute("Name").Value, string.Empty);
                        addedbuildSpec.Add(buildspecReferenceEnvoy);
                        var addedbuildspecMirroringName = addedbuildSpec.Attribute("MirrorName");
                        if (addedbuildspecMirroringName != null)
                        {
                            buildspecReferenceEnvoy.SetAttributeValue("MirrorName", addedbuildspecMirroringName.Value + ":"
                                + buildspecReferenceEnvoy.Attribute("Name").Value);
                            buildspecReferenceEnvoy.SetAttributeValue("Bindings", buildspecReferenceEnvoy.Attribute("Bindings").Value + ",MirroringNameScopingEnvoy");
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lazily yields the BuildSpecification siblings of a new spec that are neither the spec
        /// itself nor Interactive and whose first configuration reference names one of the given
        /// configurations. First throws if a sibling lacks a definition or a configuration
        /// reference.
        /// </summary>
        private IEnumerable<XElement> GetSiblingHlsBuildSpecs(XElement newBitFileBuildSpec, string[] hlsConfigurationName)
        {
            var siblingBuildSpecs = newBitFileBuildSpec.Parent.Elements(MutationHelper.NameScopingEnvoyXName).Where((n) => n.Attribute("ModelDefinitionType").Value == "BuildSpecification");
            foreach (var siblingBuildSpec in siblingBuildSpecs)
            {
                if (siblingBuildSpec != newBitFileBuildSpec && siblingBuildSpec.Attribute("Name").Value != "Interactive")
                {
                    string configName = siblingBuildSpec.Elements(MutationHelper.BuildSpecificationDefinitionXName).First().Elements(MutationHelper.ComponentConfigurationReferenceXName).First().Attribute("ConfigName").Value;
                    if (hlsConfigurationName.Contains(configName))
                    {
                        yield return siblingBuildSpec;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a key for every non-mirroring FPGA-family target that has an instance: "{" +
        /// prefix + "/" + instance Id + "}" + the symbol's ProxyPath. Each superimpose whose Parent
        /// equals such a key and whose Source is a BuildSpec instance then adds one entry for that
        /// target. For example, with superimposition Id 5, instance Id 12 and ProxyPath P, the key
        /// is "{5/12}P".
        /// </summary>
        private Dictionary<XElement, List<BuildSpecInfo>> MapTargetToBuildSpecs(XElement[] buildSpecInstances, Dictionary<string, Tuple<XElement, XElement>> envoyIdToInstanceAndSymbol, XElement superimposition)
        {
            Dictionary<XElement, List<BuildSpecInfo>> targetToBuildSpec = new Dictionary<XElement, List<BuildSpecInfo>>();
            Dictionary<string, XElement> parentKeyToTarget = new Dictionary<string, XElement>();
            // If any superimpose Parent starts with "{:", keys use ":" instead of the
            // superimposition Id as prefix. That turns the example key into "{:/12}P".
            bool isCrossTopLevel = superimposition.Descendants(MutationHelper.SuperimposeXName).Any(s => s.Attribute("Parent") != null && s.Attribute("Parent").Value.StartsWith("{:", StringComparison.Ordinal));
            string prefixParen = superimposition.Attribute("Id").Value;
            if (isCrossTopLevel)
            {
                prefixParen = ":";
            }

            foreach (KeyValuePair<XElement, MutationHelper.TargetType> targetAndType in _mutationHelper.TargetEnvoys)
            {
                XElement target = targetAndType.Key;
                MutationHelper.TargetType targetType = targetAndType.Value;
                switch (targetType)
                {
                    case MutationHelper.TargetType.Fpga:
                    case MutationHelper.TargetType.FpgaSclSubtarget:
                    case MutationHelper.TargetType.FpgaHardwareSubtarget:
                        string mirrorTargetName;
                        if (_mutationHelper.FindMirrorTarget(target, out mirrorTargetName) == null)
                        {
                            // for not mirroring targets
                            string associatedEnvoyId = target.Attribute("Id").Value;
                            Tuple<XElement, XElement> instanceAndMatchingSymbol;
                            if (envoyIdToInstanceAndSymbol.TryGetValue(associatedEnvoyId, out instanceAndMatchingSymbol))
                            {
                                string instanceId = instanceAndMatchingSymbol.Item1.Attribute("Id").Value;
                                string parentKey = "{" + prefixParen + "/" + instanceId + "}";
                                XElement symbol = instanceAndMatchingSymbol.Item2;
                                string proxyPath = parentKey + symbol.Attribute(MutationHelper.ProxyPathXName).Value;
                                // Add throws if two targets produce the same proxy path.
                                parentKeyToTarget.Add(proxyPath, target);
                            }
                        }

                        break;
                    case MutationHelper.TargetType.Desktop:
                        break;
                }
            }

            foreach (XElement superimpose in superimposition.Descendants(MutationHelper.SuperimposeXName))
            {
                XAttribute parentAttribute = superimpose.Attribute("Parent");
                if (parentAttribute != null)
                {
                    string parentKey = parentAttribute.Value;
                    XElement target;
                    if (parentKeyToTarget.TryGetValue(parentKey, out target))
                    {
                        string sourceId = superimpose.Attribute("Source").Value;
                        // A superimpose's Source holds an instance Id. Only the BuildSpec
                        // instances collected by the caller are considered.
                        XElement buildSpec = buildSpecInstances.FirstOrDefault(b => b.Attribute("Id").Value == sourceId);
                        if (buildSpec != null)
                        {
                            var symbol = buildSpec.Elements(MutationHelper.SymbolsXName).First();
                            XAttribute fpgaTopLevelVI = symbol.Attribute(XName.Get("BuildSpec.TopLeveLVI", "http://www.ni.com/SystemDesigner/Common/SystemModel"));
                            XAttribute processName = symbol.Attribute(XName.Get("Process.AliasName", "http://www.ni.com/SystemDesigner/SystemModel"));
                            string topLevelVIName = fpgaTopLevelVI != null ? fpgaTopLevelVI.Value : string.Empty;
                            // The name falls back to "Build Spec" when there is no alias. A spec
                            // without a top-level VI is not recorded, since no file reference
                            // could be matched to it.
                            string buildSpecName = processName != null ? processName.Value : "Build Spec";

                            if (!string.IsNullOrEmpty(topLevelVIName))
                            {
                                List<BuildSpecInfo> buildSpecInfoList;
                                if (!targetToBuildSpec.TryGetValue(target, out buildSpecInfoList))
                                {
                                    buildSpecInfoList = new List<BuildSpecInfo>();
                                    targetToBuildSpec.Add(target, buildSpecInfoList);
                                }

                                buildSpecInfoList.Add(new BuildSpecInfo(topLevelVIName, buildSpecName, symbol));
                            }
                        }
                    }
                }
            }

            return targetToBuildSpec;
        }

        /// <summary>
        /// For each HLS name scope under a hardware subtarget that has no MirrorName, looks among
        /// the HLS name scopes under its grandparent for one with the same Name. On a match it
        /// appends the mirroring binding and sets MirrorName from the match's chain of
        /// NameScopingEnvoy names, outermost first. For example, the chain Proj, FPGA, Hls1 gives
        /// ":Proj:FPGA:Hls1". Returns true whenever a project exists, even if nothing matched, and
        /// adds no namespace.
        /// </summary>
        internal bool MutateCorruptNonMirroredHlsSubtargetsUnderHardwareSubtarget(out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (_mutationHelper.Project == null)
            {
                return false;
            }

            // When creating the root Compiler Settings from an empty project for a LabVIEW FPGA 2017-targeted project, the wizard will create an empty root name scope attached to the hardware subtarget.
            // This leaves the root file name scope open to corruption at the lowest level.
            // Repair HLS subtargets under hardware subtargets that do not mirror the matching subtarget under the hardware subtarget's parent.
            foreach (XElement nameScope in _mutationHelper.Root.Descendants(MutationHelper.NameScopingEnvoyXName)
                .Where(nse => (_mutationHelper.GetTargetType(nse) == MutationHelper.TargetType.HlsTarget)
                        && (_mutationHelper.GetTargetType(nse.Parent) == MutationHelper.TargetType.FpgaHardwareSubtarget)
                        && nse.Attribute("MirrorName") == null))
            {
                foreach (XElement siblingNameScope in nameScope.Parent.Parent.Elements(MutationHelper.NameScopingEnvoyXName)
                    .Where(nse => _mutationHelper.GetTargetType(nse) == MutationHelper.TargetType.HlsTarget))
                {
                    if (siblingNameScope.Attribute("Name").Value == nameScope.Attribute("Name").Value)
                    {
                        nameScope.SetAttributeValue("Bindings", nameScope.Attribute("Bindings").Value + ",MirroringNameScopingEnvoy");
                        IEnumerable<string> parentHierarchyOfNameScopeEnvoy = siblingNameScope.AncestorsAndSelf(MutationHelper.NameScopingEnvoyXName).Select(nse => nse.Attribute("Name").Value).Reverse();
                        string mirrorName = ":" + string.Join(":", parentHierarchyOfNameScopeEnvoy);
                        nameScope.SetAttributeValue("MirrorName", mirrorName);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Replaces every HLS target name scope with a build specification under the target's
        /// parent, backed by an FPGA IP configuration on the default component. It first drops
        /// disconnected HLS targets and their instances, then migrates the rest. Next it rewires
        /// superimposes that hung off the HLS instances onto the top-level VI instances wired to
        /// them, and removes the old targets and instances. Finally it links the new specs from the
        /// Interactive specs. Returns false without changes when there is no superimposition or no
        /// HLS target.
        /// </summary>
        internal bool MutateHlsTargetsToComponents(out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (_mutationHelper.Superimposition == null)
            {
                return false;
            }

            var allHlsTargets = _mutationHelper.TargetEnvoys.Where(t => t.Value == MutationHelper.TargetType.HlsTarget).Select(t => t.Key).ToList();
            if (allHlsTargets.Count == 0)
            {
                return false;
            }

            // Find Null Target
            if (_mutationHelper.NullTarget == null)
            {
                throw new Persistence.InvalidParseException("Failed to find null target");
            }

            // The component namespace and version are reported to the caller only once the
            // mutation is committed to running.
            addedNamespaces = new Dictionary<string, Version>();
            addedNamespaces["http://www.ni.com/GComponent.xsd"] = new Version(4, 0, 0, 0);

            XElement[] instances = _mutationHelper.MappingManager.Elements(MutationHelper.InstanceXName).ToArray();
            // aliasToInstance is keyed by instance Id and holds top-level VI instances that have
            // an alias. hlsTargetToInstance and hlsInstanceToSymbol link HLS targets to their
            // instance and symbol. targetEnvoyIdToInstance maps any associated envoy id to its
            // instance.
            Dictionary<string, Tuple<XElement, string>> aliasToInstance = new Dictionary<string, Tuple<XElement, string>>();
            Dictionary<XElement, XElement> hlsTargetToInstance = new Dictionary<XElement, XElement>();
            Dictionary<XElement, XElement> hlsInstanceToSymbol = new Dictionary<XElement, XElement>();
            Dictionary<string, XElement> targetEnvoyIdToInstance = new Dictionary<string, XElement>();

            foreach (XElement instance in instances)
            {
                bool instanceIsTopLevelVI = instance.Attribute("Source").Value.Contains("{http://www.ni.com/SystemDesigner/Vi}Process.Vi");
                foreach (XElement symbol in instance.Elements(MutationHelper.SymbolsXName))
                {
                    XAttribute associatedEnvoyAttribute = symbol.Attribute(MutationHelper.ProcessAssociatedIdentifierXName);
                    if (associatedEnvoyAttribute != null)
                    {
                        XElement associatedHlsTarget = allHlsTargets.FirstOrDefault(hls => hls.Attribute("Id").Value == associatedEnvoyAttribute.Value);
                        if (associatedHlsTarget != null)
                        {
                            // Add throws if two instances point at the same HLS target, or if one
                            // instance has two symbols pointing at HLS targets.
                            hlsTargetToInstance.Add(associatedHlsTarget, instance);
                            hlsInstanceToSymbol.Add(instance, symbol);
                        }

                        if (instanceIsTopLevelVI)
                        {
                            XAttribute aliasNameAttribute = symbol.Attribute(XName.Get("Process.AliasName", "http://www.ni.com/SystemDesigner/SystemModel"));
                            if (aliasNameAttribute != null)
                            {
                                aliasToInstance.Add(instance.Attribute("Id").Value, new Tuple<XElement, string>(instance, aliasNameAttribute.Value));
                            }
                        }

                        // The indexer lets a later symbol with the same envoy id overwrite an
                        // earlier one instead of throwing.
                        targetEnvoyIdToInstance[associatedEnvoyAttribute.Value] = instance;
                    }
                }
            }

            // Superimpose Parent values that belong to an HLS instance start with "{" + this Id +
            // "/" + instance Id + "}".
            string targetSuperimpositionId = _mutationHelper.Superimposition.Attribute("Id").Value;

            // Get hlsInstanceSuperimposed and hlsInstanceSuperimposedChildren
            Dictionary<XElement, XElement> hlsInstanceSuperimposed = new Dictionary<XElement, XElement>();
            Dictionary<XElement, List<XElement>> hlsInstanceSuperimposedChildren = new Dictionary<XElement, List<XElement>>(); // Maps the key (HlsTarget instance) to a list of superimposes
            // Fills hlsInstanceSuperimposed and hlsInstanceSuperimposedChildren.
            HlsInstanceSuperimpositionMappings(_mutationHelper.Superimposition, hlsTargetToInstance, hlsInstanceSuperimposed, targetSuperimpositionId, hlsInstanceSuperimposedChildren);

            // Remove HlsTargets and their instances that are disconnected from the superimposition
            var instancesToRemove = new HashSet<XElement>();
            // Iterates a copy, because disconnected targets are removed from allHlsTargets inside
            // the loop.
            foreach (XElement t in allHlsTargets.ToList())
            {
                bool removeElement = false;
                string mirrorTargetName;
                // Only non-mirroring targets are judged here. Mirrors stay in the list and are
                // removed with the others at the end.
                if (_mutationHelper.FindMirrorTarget(t, out mirrorTargetName) == null)
                {
                    if (hlsTargetToInstance.TryGetValue(t, out XElement associatedInstance))
                    {
                        // Only remove / mutate targets that don't have a superimposed parent.
                        // This is the initial corruption scenario where the target was disconnected from the superimposition.
                        // If there is a parent, then the target instance is proper and does not need to be removed / mutated.
                        if (hlsInstanceSuperimposed[associatedInstance].Attribute("Parent") == null)
                        {
                            removeElement = true;
                        }
                    }
                    else
                    {
                        removeElement = true;
                    }

                    if (removeElement)
                    {
                        // associatedInstance is null when TryGetValue failed, that is, when the
                        // target had no instance at all.
                        if (associatedInstance != null)
                        {
                            instancesToRemove.Add(associatedInstance);
                        }

                        allHlsTargets.Remove(t);

                        // also remove SCTs under hls and their corresponding instance
                        foreach (XElement descendantsInHlsNameScopingEnvoy in t.Descendants())
                        {
                            XAttribute idAttribute = descendantsInHlsNameScopingEnvoy.Attribute("Id");
                            if (idAttribute != null && targetEnvoyIdToInstance.TryGetValue(idAttribute.Value, out XElement instance))
                            {
                                instancesToRemove.Add(instance);
                            }
                        }

                        t.Remove();
                    }
                }
            }

            if (instancesToRemove.Any())
            {
                _mutationHelper.RemoveInstances(instancesToRemove);
            }

            // For now Create Component und Default Configuration and add HlsTargets and build Specs
            XElement[] addedNameScopeElements = MigrateAndUpdateBuildSpecification(allHlsTargets, hlsTargetToInstance, hlsInstanceToSymbol).ToArray();

            List<XElement> envoyToInstanceSymbolToRemove = new List<XElement>();
            // Mirrors skip the superimposition rewrite but are still queued for removal.
            foreach (XElement oldHlsTarget in allHlsTargets)
            {
                string mirrorTargetName;
                if (_mutationHelper.FindMirrorTarget(oldHlsTarget, out mirrorTargetName) == null)
                {
                    XElement instance = hlsTargetToInstance[oldHlsTarget];
                    XElement oldSuperimpositionParent = hlsInstanceSuperimposed[instance];
                    // Children are superimposes whose Parent starts with this instance's key,
                    // meaning wires attached to the HLS instance.
                    if (hlsInstanceSuperimposedChildren.TryGetValue(instance, out var superimposedChildren) && (superimposedChildren.Count > 0))
                    {
                        // Yields each child's Source. Along the way it deletes any existing
                        // sibling VI instance and superimpose with the same alias, along with
                        // their file references.
                        string[] sourceIdsToAdd = SourceIdsToAddUnderHlsParent(oldSuperimpositionParent, aliasToInstance, superimposedChildren).ToArray();

                        if (sourceIdsToAdd.Length > 0)
                        {
                            // update source of superimposed
                            oldSuperimpositionParent.SetAttributeValue("Source", sourceIdsToAdd[0]);

                            // add additional superimpose under parent for every ALVIN wire
                            if (superimposedChildren.Count > 1)
                            {
                                for (int i = 1; i < sourceIdsToAdd.Length; i++)
                                {
                                    var element = new XElement(MutationHelper.SuperimposeXName);
                                    element.SetAttributeValue("Parent", oldSuperimpositionParent.Attribute("Parent").Value);
                                    element.SetAttributeValue("Source", sourceIdsToAdd[i]);
                                    oldSuperimpositionParent.AddAfterSelf(element);
                                }
                            }

                            // Delete superimpositions and their instances
                            foreach (var superimposedChild in superimposedChildren)
                            {
                                // The child superimposes are removed because their Parent keys
                                // refer to the HLS instance, which is removed below.
                                superimposedChild.Remove();
                            }
                        }
                        else
                        {
                            // remove superimposition that doesn't have other copy
                            oldSuperimpositionParent.Remove();
                        }
                    }
                    else
                    {
                        // superimposition containing the target is not connected to other target
                        // -> remove it, as we only have SCPipe and ALVIN, remove superimposition for both
                        oldSuperimpositionParent.Remove();
                    }

                    // Instances and targets are collected and removed only after the loop, because
                    // later iterations still look up hlsTargetToInstance and
                    // hlsInstanceSuperimposed.
                    envoyToInstanceSymbolToRemove.Add(instance);
                }

                envoyToInstanceSymbolToRemove.Add(oldHlsTarget);
            }

            // Remove instances and targets
            foreach (XElement n in envoyToInstanceSymbolToRemove)
            {
                n.Remove();
            }

            MutationHelper.DeleteDocumentModel(_mutationHelper.Root);

            // Each Interactive spec directly under a target gets a reference to every migrated
            // spec that shares its parent. Under a mirrored Interactive spec, the reference gets
            // MirrorName "<Interactive MirrorName>:<name>" and the mirroring binding.
            foreach (var interactiveBuildSpec in _mutationHelper.TargetEnvoys.Keys.Elements(MutationHelper.NameScopingEnvoyXName)
                    .Where(b => b.Attribute("ModelDefinitionType").Value == "BuildSpecification" && b.Attribute("Name").Value == "Interactive"))
            {
                foreach (XElement newBuildSpecReference in addedNameScopeElements.Where((hlsbs) => hlsbs.Parent == interactiveBuildSpec.Parent))
                {
                    var buildspecReferenceEnvoy = new XBuildSpecificationReference(_mutationHelper.GetNextId_DoNotCallInNewMutations, newBuildSpecReference.Attribute("Name").Value, string.Empty);
                    interactiveBuildSpec.Add(buildspecReferenceEnvoy);
                    var interactiveBuildSpecMirroringName = interactiveBuildSpec.Attribute("MirrorName");
                    if (interactiveBuildSpecMirroringName != null)
                    {
                        buildspecReferenceEnvoy.SetAttributeValue("MirrorName", interactiveBuildSpecMirroringName.Value + ":"
                            + buildspecReferenceEnvoy.Attribute("Name").Value);
                        buildspecReferenceEnvoy.SetAttributeValue("Bindings", buildspecReferenceEnvoy.Attribute("Bindings").Value + ",MirroringNameScopingEnvoy");
                    }
                }
            }

            // Runs on every successful call. It throws if any HLS name scope, any instance whose
            // Source contains ALVIN, or any superimpose pointing at a missing instance remains.
            ValidateHlsTargetsToComponentsMutation();
            return true;
        }

        /// <summary>
        /// Gives each superimpose two possible roles. If its Source is an HLS instance Id, it is
        /// recorded as that instance's superimpose, and a later one overwrites an earlier one. If
        /// its Parent starts with "{superimpositionId/instanceId}", it is added to that instance's
        /// child list. For example, Parent "{7/30}x" belongs to instance 30 but not to instance 3,
        /// because the closing brace is part of the prefix.
        /// </summary>
        private static void HlsInstanceSuperimpositionMappings(XElement superimposition, Dictionary<XElement, XElement> hlsTargetToInstance, Dictionary<XElement, XElement> hlsInstanceSuperimposed, string superimpositionId, Dictionary<XElement, List<XElement>> hlsInstanceSuperimposedChildren)
        {
            // Fill dictionary of Hls instance and superimposed instance
            foreach (XElement superimpose in superimposition.Descendants(MutationHelper.SuperimposeXName))
            {
                XAttribute sourceAttribute = superimpose.Attribute("Source");
                if (sourceAttribute != null)
                {
                    if (hlsTargetToInstance.Values.FirstOrDefault(i => i.Attribute("Id").Value == sourceAttribute.Value) is XElement parentForSuperimposedHls)
                    {
                        hlsInstanceSuperimposed[parentForSuperimposedHls] = superimpose; // maps the hls instance, with ths superimposition element
                    }
                }

                XAttribute parentAttribute = superimpose.Attribute("Parent");
                if (parentAttribute != null)
                {
                    XElement hlsInstanceWithSuperimposed = hlsTargetToInstance.Values.FirstOrDefault(i => parentAttribute.Value.StartsWith("{" + superimpositionId + "/" + i.Attribute("Id").Value + "}", StringComparison.Ordinal));
                    if (hlsInstanceWithSuperimposed != null)
                    {
                        if (!hlsInstanceSuperimposedChildren.TryGetValue(hlsInstanceWithSuperimposed, out List<XElement> children))
                        {
                            children = new List<XElement>();
                            hlsInstanceSuperimposedChildren[hlsInstanceWithSuperimposed] = children;
                        }

                        children.Add(superimpose);
                    }
                }
            }
        }

        /// <summary>
        /// Lazily migrates each HLS target's first BuildSpecification child. It renames the spec,
        /// appends HLS bindings, moves it up to the target's parent, sets MirrorName when that
        /// parent is a mirror, and points it at an FPGA IP configuration. A mirrored target uses
        /// its master's instance, so the pair shares one configuration.
        /// </summary>
        private IEnumerable<XElement> MigrateAndUpdateBuildSpecification(IList<XElement> hlsTargets, Dictionary<XElement, XElement> hlsTargetToInstance, Dictionary<XElement, XElement> hlsInstanceToSymbol)
        {
            // Only the fully qualified component type matches here, and First throws if there is
            // none.
            XElement defaultComponentUnderNullTarget = _mutationHelper.NullTarget.Elements(MutationHelper.EmbeddedDefinitionReferenceXName)
                .First(c =>
                {
                    return c.Attribute("ModelDefinitionType").Value == "NationalInstruments.MocCommon.Modeling.ComponentDefinition";
                });

            if (defaultComponentUnderNullTarget.Element(MutationHelper.ComponentDefinitionXName) == null)
            {
                throw new Persistence.InvalidParseException("Failed to find defaultComponentDefinition");
            }

            // TryGetValue sets configurationName to null on a miss, and a fresh name is assigned
            // before use.
            var instanceToConfigurationName = new Dictionary<XElement, string>(); // There should be one configuration per unique instance. 1+ HlsTargets may exist for an instance
            // Update name, Bindings and move
            foreach (XElement oldHlsTarget in hlsTargets)
            {
                XElement newBuildSpec = oldHlsTarget.Elements(MutationHelper.NameScopingEnvoyXName).First(e => e.Attribute("ModelDefinitionType").Value == "BuildSpecification");

                XElement instance = null;
                var mirroredHlsTarget = _mutationHelper.FindMirrorTarget(oldHlsTarget, out _);
                if (mirroredHlsTarget == null)
                {
                    instance = hlsTargetToInstance[oldHlsTarget];
                }
                else
                {
                    instance = hlsTargetToInstance[mirroredHlsTarget];
                }

                XElement symbol = hlsInstanceToSymbol[instance];
                XAttribute topLevelVIAttribute = symbol.Attribute(XName.Get("BuildSpec.TopLeveLVI", "http://www.ni.com/SystemDesigner/Common/SystemModel"));
                XAttribute aliasName = symbol.Attribute(XName.Get("Process.AliasName", "http://www.ni.com/SystemDesigner/SystemModel"));

                string newBuildSpecName;
                string topLevelVIName = string.Empty;
                // The escaped alias is preferred as the spec name. Without an alias, the old
                // target's Name, which is already a name-scope name, is reused.
                if (!string.IsNullOrEmpty(aliasName?.Value))
                {
                    newBuildSpecName = MutationHelpers.EscapeQualifiedName(aliasName.Value);
                }
                else
                {
                    newBuildSpecName = oldHlsTarget.Attribute("Name").Value;
                }

                // For example, attribute "Main.vi" with sources Main.vi and Sub.vi keeps
                // "Main.vi". With only Other.vi it becomes "Other.vi". With A.vi and B.vi and no
                // Main.vi it stays empty, and the configuration then gets no top-level item.
                if (!string.IsNullOrEmpty(topLevelVIAttribute?.Value))
                {
                    // We try to preserve the top level VI if build spec points to one of its own sources or if there exactly one VI it can choose, otherwise we leave it empty
                    List<XElement> sources = oldHlsTarget.Descendants(MutationHelper.SourceFileReferenceXName).ToList();
                    if (sources.Any(elem => elem.Attribute("Name").Value == topLevelVIAttribute.Value))
                    {
                        topLevelVIName = topLevelVIAttribute.Value;
                    }
                    else if (sources.HasExactly(1))
                    {
                        topLevelVIName = sources.First().Attribute("Name").Value;
                    }
                }

                newBuildSpec.SetAttributeValue("Bindings", newBuildSpec.Attribute("Bindings").Value + ",Hls,NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.AlgorithmIntegrationModelDefinition");

                XElement nameScopingEnvoy = oldHlsTarget.Parent;

                newBuildSpec.SetAttributeValue("Name", newBuildSpecName);
                // The spec is detached before it is added to the parent, so it is moved rather
                // than copied.
                newBuildSpec.Remove();
                nameScopingEnvoy.Add(newBuildSpec);

                // The mirror check runs on the new parent, because the spec now lives there.
                if (_mutationHelper.FindMirrorTarget(nameScopingEnvoy, out string mirrorTarget) != null)
                {
                    newBuildSpec.SetAttributeValue("MirrorName", mirrorTarget + ":" + newBuildSpecName);
                }

                string configurationName = string.Empty;
                if (!instanceToConfigurationName.TryGetValue(instance, out configurationName))
                {
                    configurationName = "Config_" + Guid.NewGuid().ToString();
                    instanceToConfigurationName[instance] = configurationName;

                    // Only the first target seen for an instance creates the configuration. A
                    // later mirror reuses the name, which avoids a duplicate configuration for the
                    // same instance.
                    XComponent.AddConfiguration(defaultComponentUnderNullTarget, _mutationHelper.GetNextId_DoNotCallInNewMutations, configurationName, "FPGA IP", topLevelVIName, true);
                }

                // First throws if the moved spec lacks a definition or a configuration reference.
                newBuildSpec.Elements(MutationHelper.BuildSpecificationDefinitionXName).First().Elements(MutationHelper.ComponentConfigurationReferenceXName).First().SetAttributeValue("ConfigName", configurationName);
                yield return newBuildSpec;
            }
        }

        /// <summary>
        /// For each wire superimpose, looks up the wired VI instance's alias; the lookup throws if
        /// the Source is not a top-level VI instance with an alias. If a sibling superimpose under
        /// the same Parent already carries a VI with that alias, that VI's file references,
        /// including mirrored copies, are deleted, and the VI instance and its superimpose are
        /// removed. Every child's Source is yielded, matched or not, in the order of the children.
        /// </summary>
        private IEnumerable<string> SourceIdsToAddUnderHlsParent(XElement superimposedHls, Dictionary<string, Tuple<XElement, string>> viInstanceIdToInstance, List<XElement> superimposedChildren)
        {
            // The sibling list is computed once, before any removal in the loop.
            List<Tuple<Tuple<XElement, string>, XElement>> aliasList = AliasNamesUnderParentOfHlsTarget(superimposedHls, viInstanceIdToInstance).ToList();

            // for each wire added to a top level vi
            foreach (XElement newChildWire in superimposedChildren)
            {
                // Get the associated envoy (only top level VI are supported)
                string childsSource = newChildWire.Attribute("Source").Value;
                string aliasName = viInstanceIdToInstance[childsSource].Item2;

                // find if a superimpose appeared with a top level vi with a name that matches alvin name
                var viWithExistingHlsTarget = aliasList.Where(x => x.Item1.Item2 == aliasName).Select(x => new Tuple<XElement, XElement>(x.Item1.Item1, x.Item2)).FirstOrDefault();
                if (viWithExistingHlsTarget != null)
                {
                    // build spec already exists that targets this VI with an existing file reference.
                    // The file reference for the source in the superimpose is no longer needed, because it has an alvin wire,
                    // remove this explicit file reference from every created build specification
                    XElement existingViInstance = viWithExistingHlsTarget.Item1;
                    XElement childsSuperimposedParent = viWithExistingHlsTarget.Item2;

                    // Remove File reference under every buildspec
                    var associatedEnvoys = existingViInstance.Elements(MutationHelper.SymbolsXName);
                    foreach (var symbols in associatedEnvoys)
                    {
                        XAttribute associatedEnvoyAttribute = symbols.Attribute(MutationHelper.ProcessAssociatedIdentifierXName);
                        if (associatedEnvoyAttribute != null)
                        {
                            var buildSpec = _mutationHelper.Root.Descendants(MutationHelper.SourceFileReferenceXName).FirstOrDefault(s => s.Attribute("Id").Value == associatedEnvoyAttribute.Value);
                            if (buildSpec != null)
                            {
                                DeleteSourceFileReferenceUnderFpgaBuildSpecAndItsMirrors(buildSpec);
                            }
                        }
                    }

                    // remove the superimpose and the viInstance
                    existingViInstance.Remove();
                    childsSuperimposedParent.Remove();
                }

                yield return childsSource;
            }
        }

        /// <summary>
        /// Delete source file reference under the particular build spec and the mirrored build spec
        /// </summary>
        /// <param name="sourceFileReference"> source file reference to be deleted</param>
        private void DeleteSourceFileReferenceUnderFpgaBuildSpecAndItsMirrors(XElement sourceFileReference)
        {
            // The reference must sit in a SparseEnvoyManager under a BuildSpecification
            // NameScopingEnvoy whose parent is a known target; otherwise InvalidParseException is
            // thrown. The spec's mirror name is ":" plus the NameScopingEnvoy names from the
            // outermost down. For example, Proj, FPGA, Build1 gives ":Proj:FPGA:Build1". Build
            // specifications inside that target with this MirrorName lose file references with the
            // same StoragePath, and then the reference itself is removed.
            string sourceToDeleteStoragePath = sourceFileReference.Attribute("StoragePath").Value;
            var sparseEnvoyManager = sourceFileReference.Parent; // get the sparse envoy manager parent
            if (sparseEnvoyManager.Attribute("ModelDefinitionType").Value != "SparseEnvoyManager")
            {
                throw new Persistence.InvalidParseException();
            }

            var fpgabuildSpec = sparseEnvoyManager.Parent; // get the name scoping envoy parent
            if (fpgabuildSpec.Name.LocalName != "NameScopingEnvoy" || fpgabuildSpec.Attribute("ModelDefinitionType").Value != "BuildSpecification")
            {
                throw new Persistence.InvalidParseException();
            }

            IEnumerable<string> parentHierarchyOfFPGABuildSpec = fpgabuildSpec.AncestorsAndSelf(MutationHelper.NameScopingEnvoyXName).Select(nameScopingEnvoy => nameScopingEnvoy.Attribute("Name").Value).Reverse();
            string buildspecMirrorName = ":" + string.Join(":", parentHierarchyOfFPGABuildSpec);

            var nameScopingEnvoyParent = fpgabuildSpec.Parent; // should be nested under the regular nameScope

            if (nameScopingEnvoyParent.Name.LocalName != "NameScopingEnvoy")
            {
                throw new Persistence.InvalidParseException();
            }

            if (!_mutationHelper.TargetEnvoys.ContainsKey(nameScopingEnvoyParent))
            {
                throw new Persistence.InvalidParseException();
            }

            // Both queries are turned into arrays or lists before any removal, so removing
            // elements does not disturb the enumeration.
            foreach (XElement nameScopingEnvoyUnderTarget in nameScopingEnvoyParent.Descendants(MutationHelper.NameScopingEnvoyXName).Where(n => n.Attribute("ModelDefinitionType").Value == "BuildSpecification").ToArray())
            {
                XAttribute mirrorAttribute = nameScopingEnvoyUnderTarget.Attribute("MirrorName");
                if (mirrorAttribute != null)
                {
                    if (mirrorAttribute.Value == buildspecMirrorName)
                    {
                        var sourceFilesToRemove = nameScopingEnvoyUnderTarget.Descendants(MutationHelper.SourceFileReferenceXName).ToList();
                        foreach (var sourceFile in sourceFilesToRemove)
                        {
                            XAttribute storagePathAttr = sourceFile.Attribute("StoragePath");
                            if (storagePathAttr.Value == sourceToDeleteStoragePath)
                            {
                                sourceFile.Remove();
                            }
                        }
                    }
                }
            }

            sourceFileReference.Remove();
        }

        /// <summary>
        /// Yields the other Superimpose siblings with the same Parent value whose Source is a VI
        /// instance that has an alias, each paired with its own superimpose element.
        /// </summary>
        private IEnumerable<Tuple<Tuple<XElement, string>, XElement>> AliasNamesUnderParentOfHlsTarget(XElement superimposedHls, Dictionary<string, Tuple<XElement, string>> allInstanceIdsWithAlias)
        {
            string parentOfHls = superimposedHls.Attribute("Parent").Value;
            XElement parentElement = superimposedHls.Parent;

            // Get all other superimpose under same parent
            var superimposedHlsChildren = parentElement.Elements(MutationHelper.SuperimposeXName).Where(x => x != superimposedHls);
            foreach (XElement childSuperimpose in superimposedHlsChildren)
            {
                if (childSuperimpose.Attribute("Parent").Value == parentOfHls)
                {
                    string sourceId = childSuperimpose.Attribute("Source").Value;
                    Tuple<XElement, string> instanceAndAliasName;
                    if (allInstanceIdsWithAlias.TryGetValue(sourceId, out instanceAndAliasName))
                    {
                        yield return new Tuple<Tuple<XElement, string>, XElement>(instanceAndAliasName, childSuperimpose);
                    }
                }
            }
        }

        /// <summary>
        /// The first pass snapshots the qualifying sources of every typed target. If the null
        /// target already holds a component, the method returns false with nothing moved. Otherwise
        /// the second pass creates "Default\ Component" under the null target, moves the null
        /// target's own qualifying children into it, and for each target detaches its sources. It
        /// copies them into the component, deduplicated by storage path, and gives the target an
        /// Interactive spec that uses the default configuration and holds the detached originals.
        /// </summary>
        internal bool DoExpressComponentMutation(out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (_mutationHelper.Superimposition == null)
            {
                return false;
            }

            foreach (KeyValuePair<XElement, MutationHelper.TargetType> targetAndType in _mutationHelper.TargetEnvoys)
            {
                XElement target = targetAndType.Key;
                if (targetAndType.Value != MutationHelper.TargetType.Undefined)
                {
                    // ToArray freezes each target's list before any element moves.
                    XElement[] sourceFilesUnderTarget = target.Elements().Where(MutationHelper.ShouldMoveToDefaultComponentAndBuildSpec).ToArray();
                    _targetAndSources.Add(target, sourceFilesUnderTarget);
                }
            }

            XElement defaultNullTarget = _mutationHelper.NullTarget;
            // A component definition already under the null target means the model has been
            // converted, so the method returns false and addedNamespaces stays null.
            if (defaultNullTarget != null &&
                defaultNullTarget.Descendants(MutationHelper.EmbeddedDefinitionReferenceXName)
                .FirstOrDefault(c =>
                {
                    return c.Attribute("ModelDefinitionType").Value == "NationalInstruments.MocCommon.Modeling.ComponentDefinition";
                }) != null)
            {
                return false;
            }

            addedNamespaces = new Dictionary<string, Version>();
            addedNamespaces["http://www.ni.com/GComponent.xsd"] = new Version(4, 0, 0, 0);

            // From here on, the null target used is the one CreateNullTarget returns.
            defaultNullTarget = _mutationHelper.CreateNullTarget();

            XElement[] sourceFilesToMoveUnderDefaultComponent =
                defaultNullTarget.Elements().Where(MutationHelper.ShouldMoveToDefaultComponentAndBuildSpec).ToArray();

            // The constructor attaches the component to the null target and gives it a
            // ComponentDefinition holding a Default configuration. The escaped name yields
            // FullName ":NullTarget:Default\ Component", which is the path
            // XBuildSpecificationReference hard-codes.
            _defaultComponentUnderNullTarget = new XComponent(_mutationHelper.GetNextId_DoNotCallInNewMutations, "Default\\ Component", defaultNullTarget);

            foreach (XElement source in sourceFilesToMoveUnderDefaultComponent)
            {
                source.Remove();
                _defaultComponentUnderNullTarget.Add(source);
            }

            foreach (KeyValuePair<XElement, MutationHelper.TargetType> targetAndType in _mutationHelper.TargetEnvoys)
            {
                XElement target = targetAndType.Key;
                var targetType = targetAndType.Value;

                XElement[] sourceFilesUnderTarget = _targetAndSources[target];

                // remove the sources from the mirroring targets
                foreach (var sourceFilesToRemove in sourceFilesUnderTarget)
                {
                    // Sources are detached first. The copies made below get fresh ids, and the
                    // detached originals then move under the new spec's component usage.
                    sourceFilesToRemove.Remove();
                }

                CopySourceFileReferencesUnderComponent(_defaultComponentUnderNullTarget, sourceFilesUnderTarget);
                switch (targetType)
                {
                    case MutationHelper.TargetType.Desktop:
                        {
                            // Desktop specs get the native VI library keyword. FPGA-family and HLS
                            // specs get VILibFpga, and under a mirror they also get MirrorName
                            // "<mirror key>:Interactive".
                            XBuildSpecification buildSpecification = new XBuildSpecification(_mutationHelper.GetNextId_DoNotCallInNewMutations, "Interactive", target, "NativeViLibBindingKeyword");
                            buildSpecification.UseComponent(_mutationHelper.GetNextId_DoNotCallInNewMutations, _defaultComponentUnderNullTarget, _defaultComponentUnderNullTarget.DefaultConfigurationName, sourceFilesUnderTarget, true);
                            break;
                        }

                    case MutationHelper.TargetType.Fpga:
                    case MutationHelper.TargetType.FpgaSclSubtarget:
                    case MutationHelper.TargetType.FpgaHardwareSubtarget:
                    case MutationHelper.TargetType.HlsTarget:
                        {
                            string mirrorTargetName;

                            XElement mirrorTarget = _mutationHelper.FindMirrorTarget(target, out mirrorTargetName);
                            XBuildSpecification buildSpecification = new XBuildSpecification(_mutationHelper.GetNextId_DoNotCallInNewMutations, "Interactive", target, "VILibFpga");
                            if (mirrorTarget != null)
                            {
                                string mirrorName = mirrorTargetName + ":Interactive";
                                buildSpecification.SetAttributeValue("MirrorName", mirrorName);
                                buildSpecification.SetAttributeValue("Bindings", buildSpecification.Attribute("Bindings").Value + ",MirroringNameScopingEnvoy");
                            }

                            buildSpecification.UseComponent(_mutationHelper.GetNextId_DoNotCallInNewMutations, _defaultComponentUnderNullTarget, _defaultComponentUnderNullTarget.DefaultConfigurationName, sourceFilesUnderTarget, true);
                            break;
                        }

                    // Any other target type, such as Undefined, aborts the mutation.
                    default:
                        throw new Persistence.InvalidParseException("Unknown Target");
                }
            }

            // The check does nothing outside debug or test code.
            ValidateExpressComponentMutation();
            return true;
        }

        /// <summary>
        /// Create a new XFileReference for each of the given collection of sources. (If an identical version of the source file already exists under the component then don't create a new one - just use this existing instance).
        /// Add the new XFileReference(s) to the given Component
        /// </summary>
        /// <param name="component">The component that the source files should be copied under</param>
        /// <param name="fileReferences">a list of sources to copy to the component provided</param>
        private void CopySourceFileReferencesUnderComponent(XComponent component, params XElement[] fileReferences)
        {
            // define how to get the storage path of the given element. MScript definitions have a SUBelement that specifies the storage path. This is handled here.
            Func<XElement, string> getStoragePath = (fileReference) =>
            {
                // The storage path comes from the StoragePath attribute of source and file
                // references, or from the nested MScriptDefinition of an MScript embedded
                // reference. Any other element gives an empty string.
                if (fileReference.Name == MutationHelper.SourceFileReferenceXName || fileReference.Name == MutationHelper.FileReferenceXName)
                {
                    return fileReference.Attribute("StoragePath").Value;
                }
                else if (fileReference.Name == MutationHelper.EmbeddedDefinitionReferenceXName && fileReference.Attribute("ModelDefinitionType").Value == "NationalInstruments.MScript.TextCodeDocument.SourceModel.MScriptDefinition")
                {
                    XElement mScriptXElement = fileReference.Element(XName.Get("MScriptDefinition", "http://www.ni.com/MScript"));
                    if (mScriptXElement != null)
                    {
                        XAttribute storagePathAttr = mScriptXElement.Attribute("StoragePath");
                        if (storagePathAttr != null)
                        {
                            return storagePathAttr.Value;
                        }
                    }
                }

                return string.Empty;
            };

            // References without a storage path are skipped and not copied. A reference whose path
            // already exists under the component is not copied again. For example, two targets
            // that each hold a reference with StoragePath a.vi produce a single copy.
            foreach (XElement newFileReference in fileReferences.ToList())
            {
                string newStoragePath = getStoragePath(newFileReference);

                // if the file reference doesn't have a storage path, we won't be able to compare it with identical file references
                if (!string.IsNullOrEmpty(newStoragePath))
                {
                    // if the exact filereference being copied already exists under the component, use that
                    XElement duplicateFileReference = component.Elements().FirstOrDefault(x => getStoragePath(x) == newStoragePath);

                    if (duplicateFileReference == null)
                    {
                        // Copy the file reference
                        duplicateFileReference = new XElement(newFileReference);

                        // Guiding Editors: Ensure the generated copy has unique ids assigned to it and its children before parenting it.
                        // When the copied file reference is reparented to its new parent, the new parent will update the instantiation value when it assigns an id to the file reference.
                        // We therefore need to do the assignment ourselves
                        foreach (var c in duplicateFileReference.DescendantsAndSelf())
                        {
                            // Every node of the copy, including itself, gets a new id from the
                            // shared counter before it is parented.
                            c.SetAttributeValue(MutationHelper.IdAttribute, _mutationHelper.GetNextId_DoNotCallInNewMutations());
                        }

                        // Remove FPGA mocs if the copied envoy is  a SourceFileReference. DataDepots do not have associated bindings to remove
                        if (newFileReference.Name == MutationHelper.SourceFileReferenceXName)
                        {
                            // The HLS and outside-single-cycle MoC keywords are replaced by a
                            // single VirtualInstrument MoC keyword. Because the list passes
                            // through a set, duplicate keywords collapse and the order follows the
                            // set's enumeration.
                            string bindings = MutationHelper.Bindings(duplicateFileReference);
                            var bindingList = bindings.Split(',').ToHashSet();
                            bool hadHlsMoc = bindingList.Remove("NationalInstruments.LabVIEW.FPGA.HLS.Moc");
                            bool hadOutsideSingleCycleMoc = bindingList.Remove("NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc");
                            if (hadHlsMoc || hadOutsideSingleCycleMoc)
                            {
                                bindingList.Add("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc");
                            }

                            bindings = string.Join(",", bindingList);
                            duplicateFileReference.SetAttributeValue("Bindings", bindings);
                        }

                        component.Add(duplicateFileReference);
                    }
                }
            }
        }

        /// <summary>
        /// Build spec infos are kept under the master target, so a mirror looks up its master's
        /// list. Each info is paired with the first file reference whose Name equals its top-level
        /// VI, and infos with no such file are dropped. An empty result is returned when the master
        /// has no entry.
        /// </summary>
        private IEnumerable<Tuple<XElement, BuildSpecInfo>> FindOldBuildSpecInfo(XElement target, IList<XElement> fileReferences, Dictionary<XElement, List<BuildSpecInfo>> targetToBuildSpecsInfo)
        {
            // build specs are always assigned to the master file.
            // If the given target isn't the master for the target pair, then we shouldn't be duplicating the buildspec mappings of the target pair.
            XElement masterTarget;
            string masterTargetName;
            XElement mirrorTarget = _mutationHelper.FindMirrorTarget(target, out masterTargetName);
            if (mirrorTarget == null)
            {
                masterTarget = target;
            }
            else
            {
                masterTarget = mirrorTarget;
            }

            List<BuildSpecInfo> foundBuildSpecsInfo;
            if (!targetToBuildSpecsInfo.TryGetValue(masterTarget, out foundBuildSpecsInfo))
            {
                return Enumerable.Empty<Tuple<XElement, BuildSpecInfo>>();
            }

            List<Tuple<XElement, BuildSpecInfo>> foundBuildSpecs = new List<Tuple<XElement, BuildSpecInfo>>();
            foreach (BuildSpecInfo buildSpecInfo in foundBuildSpecsInfo)
            {
                string storeFileName = buildSpecInfo.TopLevelVIName;
                XElement file = fileReferences.FirstOrDefault(x => x.Attribute("Name").Value == storeFileName);
                if (file != null)
                {
                    foundBuildSpecs.Add(new Tuple<XElement, BuildSpecInfo>(file, buildSpecInfo));
                }
            }

            return foundBuildSpecs;
        }

        /// <summary>
        /// Each reference that should have moved must be under a DataDepot name scope or an
        /// EmbeddedDefinitionReference. If it is under the component definition, that definition
        /// must sit directly under the null target. Otherwise the reference must have a
        /// SparseEnvoyManager ancestor.
        /// </summary>
        private void ValidateExpressComponentMutation()
        {
            if (GlobalTestingState.IsDebugOrTestCode)
            {
                var fileReferences = _mutationHelper.Root.Descendants()
                    .Where(x => x.Name == MutationHelper.SourceFileReferenceXName || x.Name == MutationHelper.FileReferenceXName || x.Name == MutationHelper.EnvoyReferenceXName);
                foreach (XElement fileReference in fileReferences)
                {
                    if (MutationHelper.ShouldMoveToDefaultComponentAndBuildSpec(fileReference))
                    {
                        XElement parent = fileReference.Parent;
                        bool isUnderDataDepot = parent.Name == MutationHelper.NameScopingEnvoyXName && parent.Attribute("ModelDefinitionType").Value == "DataDepot";
                        if (!isUnderDataDepot)
                        {
                            if (parent.Name != MutationHelper.EmbeddedDefinitionReferenceXName)
                            {
                                throw new Persistence.InvalidParseException("File Reference is expected to be under EmbeddedDefinitionReference");
                            }

                            if (parent.Attribute("ModelDefinitionType").Value == "NationalInstruments.MocCommon.Modeling.ComponentDefinition")
                            {
                                if (parent.Parent != _mutationHelper.NullTarget)
                                {
                                    throw new Persistence.InvalidParseException("ComponentDefinition must be under null target");
                                }
                            }
                            else if (!fileReference.Ancestors().Any(x => x.Name == MutationHelper.EmbeddedDefinitionReferenceXName && x.Attribute("ModelDefinitionType").Value == "SparseEnvoyManager"))
                            {
                                throw new Persistence.InvalidParseException("Source file is not under SparseEnvoyManager");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the express check, this check runs in every build. Adding to idToInstance also
        /// throws if two instances share an Id.
        /// </summary>
        private void ValidateHlsTargetsToComponentsMutation()
        {
            foreach (XElement nameScope in _mutationHelper.Root.Descendants(MutationHelper.NameScopingEnvoyXName))
            {
                if (_mutationHelper.GetTargetType(nameScope) == MutationHelper.TargetType.HlsTarget)
                {
                    throw new Persistence.InvalidParseException("Hls Targets are not removed");
                }
            }

            var instances = _mutationHelper.MappingManager.Elements(MutationHelper.InstanceXName);
            Dictionary<string, XElement> idToInstance = new Dictionary<string, XElement>();
            foreach (XElement instance in instances)
            {
                if (instance.Attribute("Source").Value.Contains("ALVIN"))
                {
                    throw new Persistence.InvalidParseException("Alvin instances are not removed");
                }

                idToInstance.Add(instance.Attribute("Id").Value, instance);
            }

            foreach (XElement superimpose in _mutationHelper.Superimposition.Descendants(MutationHelper.SuperimposeXName).ToArray())
            {
                string sourceId = superimpose.Attribute("Source").Value;
                if (!idToInstance.ContainsKey(sourceId))
                {
                    throw new Persistence.InvalidParseException("Invalid superimpose");
                }

                XAttribute parentAttribute = superimpose.Attribute("Parent");
                if (parentAttribute != null && parentAttribute.Value.Contains("ALVIN"))
                {
                    throw new Persistence.InvalidParseException("Invalid superimpose");
                }
            }
        }

        /// <summary>
        /// Holds what MapTargetToBuildSpecs reads from one BuildSpec instance: the top-level VI
        /// name used to match a file reference, the alias used as the spec name, and the symbol
        /// whose attributes become bitfile properties.
        /// </summary>
        private sealed class BuildSpecInfo
        {
            internal BuildSpecInfo(string topLevelVIName, string buildSpecName, XElement buildSpecPropertySymbols)
            {
                TopLevelVIName = topLevelVIName;
                BuildSpecName = buildSpecName;
                BuildSpecPropertySymbols = buildSpecPropertySymbols;
            }

            internal string TopLevelVIName { get; private set; }

            internal string BuildSpecName { get; private set; }

            internal XElement BuildSpecPropertySymbols { get; private set; }
        }

        #region Mutation Helper Classes

        /// <summary>
        /// Builds the component's EmbeddedDefinitionReference with a ComponentDefinition child.
        /// That child holds a compiler symbol table and a Default configuration. The constructor
        /// attaches the component to the given null target, so callers do not add it themselves.
        /// </summary>
        private sealed class XComponent : MutationHelper.XEmbeddedDefinitionReference
        {
            internal XComponent(Func<uint> getNextId, string name, XElement nullTarget)
                : base(getNextId, "NationalInstruments.MocCommon.Modeling.ComponentDefinition", name, new[] { "ComponentDefinition", "NationalInstruments.Component.Moc", "EmbeddedReference" })
            {
                var c = new XComponentDefinition(getNextId);
                Add(c);
                nullTarget.Add(this);
            }

            /// <summary>
            /// Creates a configuration with the given output type. If the component holds, among
            /// its direct children, a source file reference whose Name is sourceFileName, the
            /// configuration gets item properties for that reference. The configuration is appended
            /// under the first ComponentDefinition and returned so callers can add more children.
            /// </summary>
            internal static XElement AddConfiguration(XElement component, Func<uint> getNextId, string configurationName, string componentSubtype, string sourceFileName, bool isTopLevel)
            {
                var component2 = component.Elements().OfType<XComponentConfiguration>().FirstOrDefault(x => x.ConfigurationName == configurationName);
                if (component2 != null)
                {
                    throw new Persistence.InvalidParseException("Configuration with a given name is already created");
                }

                component2 = new XComponentConfiguration(getNextId, configurationName, componentSubtype);

                if (!string.IsNullOrEmpty(sourceFileName))
                {
                    var fileReference = component.Elements().Where(x => x.Name == MutationHelper.SourceFileReferenceXName).FirstOrDefault(x => x.Attribute("Name").Value == sourceFileName);
                    if (fileReference != null)
                    {
                        string associatedEnvoyId = fileReference.Attribute(MutationHelper.IdAttribute).Value;
                        component2.AddComponentItemProperties(getNextId, associatedEnvoyId, isTopLevel);
                    }
                }

                component.Elements(MutationHelper.ComponentDefinitionXName).First().Add(component2);
                return component2;
            }

            internal string FullName
            {
                get
                {
                    return ":NullTarget:" + Name;
                }
            }

            /// <summary>
            /// Returns the name of the first configuration marked as default. Only configurations
            /// created as XComponentConfiguration objects are seen, so plain XElements parsed from
            /// the file are not.
            /// </summary>
            internal string DefaultConfigurationName
            {
                get
                {
                    foreach (XComponentConfiguration configuration in ComponentDefinition.Elements().OfType<XComponentConfiguration>())
                    {
                        if (configuration.IsDefault)
                        {
                            return configuration.ConfigurationName;
                        }
                    }

                    return DefaultConfigurationName;
                }
            }

            /// <summary>
            /// Like DefaultConfigurationName, this sees only configurations created as
            /// XComponentConfiguration objects. The XElement overload of UseComponent checks Name
            /// attributes instead.
            /// </summary>
            internal bool ContainsConfiguration(string configurationName)
            {
                return ComponentDefinition.Elements().OfType<XComponentConfiguration>().Any(x => x.ConfigurationName == configurationName);
            }

            private XElement ComponentDefinition
            {
                get { return this.Elements(MutationHelper.ComponentDefinitionXName).First(); }
            }

            private sealed class XComponentDefinition : XElement
            {
                internal XComponentDefinition(Func<uint> getNextId)
                    : base(MutationHelper.ComponentDefinitionXName)
                {
                    var c = new XCompilerSymbolTable(getNextId);
                    Add(c);
                    var cf = new XComponentConfiguration(getNextId);
                    Add(cf);
                }
            }

            /// <summary>
            /// Each property setter writes its value straight into the matching attribute. The
            /// parameterless constructor makes the Default configuration with IsDefault true. The
            /// named constructor leaves IsDefault unset and adds no IsDefault attribute.
            /// </summary>
            private sealed class XComponentConfiguration : MutationHelper.XContent
            {
                private bool _isDefault;
                private string _name;
                private string _componentSubtype = string.Empty;

                internal XComponentConfiguration(Func<uint> getNextId)
                    : base(getNextId, MutationHelper.ComponentConfigurationXName)
                {
                    ConfigurationName = "Default";
                    IsDefault = true;
                }

                internal XComponentConfiguration(Func<uint> getNextId, string configurationName, string componentSubtype)
                    : base(getNextId, MutationHelper.ComponentConfigurationXName)
                {
                    ConfigurationName = configurationName;
                    ComponentSubtype = componentSubtype;
                }

                internal string ConfigurationName
                {
                    get { return _name; }

                    private set
                    {
                        _name = value;
                        SetAttributeValue("Name", _name);
                    }
                }

                internal bool IsDefault
                {
                    get { return _isDefault; }

                    private set
                    {
                        _isDefault = value;
                        SetAttributeValue("IsDefault", _isDefault);
                    }
                }

                /// <summary>
                /// An empty subtype removes ComponentOutputType instead of writing an empty
                /// attribute.
                /// </summary>
                private string ComponentSubtype
                {
                    set
                    {
                        _componentSubtype = value;

                        if (!string.IsNullOrEmpty(_componentSubtype))
                        {
                            SetAttributeValue("ComponentOutputType", _componentSubtype);
                        }
                        else
                        {
                            XAttribute previousComponentSubtype = Attribute("ComponentOutputType");
                            if (previousComponentSubtype != null)
                            {
                                previousComponentSubtype.Remove();
                            }
                        }
                    }
                }

                /// <summary>
                /// Any existing item properties for the same envoy id are replaced, so each
                /// configuration holds at most one entry per envoy.
                /// </summary>
                internal void AddComponentItemProperties(Func<uint> getNextId, string associatedEnvoyId, bool isTopLevel)
                {
                    var x = this.Elements(MutationHelper.ComponentItemPropertiesXName).FirstOrDefault(elem => elem.Attribute("AssociatedEnvoyId").Value == associatedEnvoyId);
                    if (x != null)
                    {
                        x.Remove();
                    }

                    x = new XComponentItemProperties(getNextId, associatedEnvoyId, isTopLevel);
                    Add(x);
                }

                private sealed class XComponentItemProperties : MutationHelper.XContent
                {
                    private string _associatedEnvoyId;
                    private bool _isTopLevel;

                    internal XComponentItemProperties(Func<uint> getNextId, string associatedEnvoyId, bool isTopLevel)
                        : base(getNextId, MutationHelper.ComponentItemPropertiesXName)
                    {
                        AssociatedEnvoyId = associatedEnvoyId;
                        TopLevel = isTopLevel;
                    }

                    private string AssociatedEnvoyId
                    {
                        set
                        {
                            _associatedEnvoyId = value;
                            SetAttributeValue("AssociatedEnvoyId", _associatedEnvoyId);
                        }
                    }

                    /// <summary>
                    /// False removes the TopLevel attribute instead of writing False.
                    /// </summary>
                    private bool TopLevel
                    {
                        set
                        {
                            _isTopLevel = value;
                            if (_isTopLevel)
                            {
                                SetAttributeValue("TopLevel", _isTopLevel);
                            }
                            else
                            {
                                XAttribute previousTopLevel = Attribute("TopLevel");
                                if (previousTopLevel != null)
                                {
                                    previousTopLevel.Remove();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A BuildSpecification NameScopingEnvoy with a compiler symbol table definition. Extra
        /// keywords are appended to the base bindings, so "VILibFpga" gives
        /// "...,NameScopingEnvoy,VILibFpga". The constructor attaches the spec to the target.
        /// </summary>
        private sealed class XBuildSpecification : MutationHelper.XContent
        {
            private readonly XBuildSpecificationDefinition _buildSpecificationDefinition;

            internal XBuildSpecification(Func<uint> getNextId, string buildSpecName, XElement parentTarget, string additionalBindingKeywords)
                : base(getNextId, MutationHelper.NameScopingEnvoyXName)
            {
                SetAttributeValue("Name", buildSpecName);

                string bindingValue = "Envoy,DefinitionReference,BuildSpecification,EmbeddedReference,ScopingEnvoy,NameScopingEnvoy";
                if (!string.IsNullOrEmpty(additionalBindingKeywords))
                {
                    bindingValue = bindingValue + "," + additionalBindingKeywords;
                }

                SetAttributeValue("Bindings", bindingValue);
                SetAttributeValue("ModelDefinitionType", "BuildSpecification");

                _buildSpecificationDefinition = new XBuildSpecificationDefinition(getNextId);
                Add(_buildSpecificationDefinition);
                parentTarget.Add(this);
            }

            /// <summary>
            /// Adds a component usage named after the last segment of the component's full name, a
            /// configuration reference pointing at the usage's Id, and then the given sources. For
            /// example, ":NullTarget:Default\ Component" split on ':' gives "", "NullTarget",
            /// "Default\ Component", so the usage is named "Default\ Component".
            /// </summary>
            internal void UseComponent(Func<uint> getNextId, XComponent component, string configurationName, XElement[] sourceFiles, bool isTopLevelUnderBuildSpec)
            {
                if (!component.ContainsConfiguration(configurationName))
                {
                    throw new Persistence.InvalidParseException("Given configuration doesn't exist under given component");
                }

                QualifiedName componentName = new QualifiedName(component.FullName.Split(':'));
                var x = new XComponentUsage(getNextId, componentName.Last, component.FullName);
                Add(x);
                _buildSpecificationDefinition.AddComponentConfigurationReference(x, configurationName, isTopLevelUnderBuildSpec);
                x.AddSources(sourceFiles);
            }

            internal void UseComponent(Func<uint> getNextId, XElement component, string configurationName, XElement[] sourceFiles, bool isTopLevelUnderBuildSpec)
            {
                bool containsConfig = component.Elements(MutationHelper.ComponentDefinitionXName).First().Elements(MutationHelper.ComponentConfigurationXName).Any(x => x.Attribute("Name").Value == configurationName);
                string fullName = ":NullTarget:" + component.Attribute("Name").Value;

                if (!containsConfig)
                {
                    throw new Persistence.InvalidParseException("Given configuration doesn't exist under given component");
                }

                QualifiedName componentName = new QualifiedName(fullName.Split(':'));
                var x = new XComponentUsage(getNextId, componentName.Last, fullName);
                Add(x);
                _buildSpecificationDefinition.AddComponentConfigurationReference(x, configurationName, isTopLevelUnderBuildSpec);
                x.AddSources(sourceFiles);
            }

            private sealed class XBuildSpecificationDefinition : XElement
            {
                private readonly Func<uint> _getNextId;

                internal XBuildSpecificationDefinition(Func<uint> getNextId)
                    : base(MutationHelper.BuildSpecificationDefinitionXName)
                {
                    _getNextId = getNextId;
                    var c = new XCompilerSymbolTable(getNextId);
                    Add(c);
                }

                /// <summary>
                /// When the reference is top-level, the definition's TopLevelComponentRefId is set
                /// to the reference's Id. A later top-level reference overwrites it.
                /// </summary>
                internal void AddComponentConfigurationReference(XComponentUsage componentUsage, string configurationName, bool isTopLevelUnderBuildSpec)
                {
                    string componentId = componentUsage.Id;
                    var cf = new XComponentConfigurationReference(_getNextId, componentId, configurationName);
                    Add(cf);
                    if (isTopLevelUnderBuildSpec)
                    {
                        SetAttributeValue("TopLevelComponentRefId", cf.Attribute(MutationHelper.IdAttribute).Value);
                    }
                }

                private sealed class XComponentConfigurationReference : MutationHelper.XContent
                {
                    internal XComponentConfigurationReference(Func<uint> getNextId, string sparseEnvoyManagerId, string configurationName)
                        : base(getNextId, MutationHelper.ComponentConfigurationReferenceXName)
                    {
                        SetAttributeValue("AssociatedEnvoyId", sparseEnvoyManagerId);
                        SetAttributeValue("ConfigName", configurationName);
                    }
                }
            }
        }

        /// <summary>
        /// A SparseEnvoyManager reference that cannot be reparented, with a dependency source that
        /// names the component's absolute path.
        /// </summary>
        private sealed class XComponentUsage : MutationHelper.XEmbeddedDefinitionReference
        {
            internal XComponentUsage(Func<uint> getNextId, string name, string absolutePathToTarget)
                : base(getNextId, "SparseEnvoyManager", name, new[] { "SparseEnvoyManager", "ComponentMoC" })
            {
                SetAttributeValue("Reparentable", "False");
                var sparseEnvoyManager = new XSparseEnvoyManager(getNextId, absolutePathToTarget);
                Add(sparseEnvoyManager);
            }

            /// <summary>
            /// A null array is ignored, and RepositoryManagerDefinition references are never added.
            /// An element that still has a parent would be copied rather than moved, which is why
            /// callers detach sources first.
            /// </summary>
            internal void AddSources(params XElement[] sources)
            {
                if (sources != null)
                {
                    foreach (XElement source in sources)
                    {
                        if (source.Name != MutationHelper.EmbeddedDefinitionReferenceXName || source.Attribute("ModelDefinitionType").Value != "RepositoryManagerDefinition")
                        {
                            Add(source);
                        }
                    }
                }
            }

            private sealed class XSparseEnvoyManager : MutationHelper.XContent
            {
                private static readonly XName SparseEnvoyManagerXName = XName.Get("SparseEnvoyManager", "http://www.ni.com/PlatformFramework");
                private static readonly XName SparseEnvoyManagerDependencySourceXName = XName.Get("SparseEnvoyManagerDependencySource", "http://www.ni.com/PlatformFramework");

                internal XSparseEnvoyManager(Func<uint> getNextId, string absolutePathToTarget)
                    : base(getNextId, SparseEnvoyManagerXName)
                {
                    var sparseEnvoyManagerDependencySource = new XElement(SparseEnvoyManagerDependencySourceXName);
                    sparseEnvoyManagerDependencySource.SetAttributeValue(MutationHelper.IdAttribute, GetNextId());
                    sparseEnvoyManagerDependencySource.SetAttributeValue("Target", absolutePathToTarget);
                    Add(sparseEnvoyManagerDependencySource);
                }
            }
        }

        /// <summary>
        /// The component usage inside always targets ":NullTarget:Default\ Component", the
        /// component that DoExpressComponentMutation creates.
        /// </summary>
        private sealed class XBuildSpecificationReference : MutationHelper.XContent
        {
            internal XBuildSpecificationReference(Func<uint> getNextId, string buildSpecName, string additionalBindingKeywords)
                : base(getNextId, MutationHelper.NameScopingEnvoyXName)
            {
                SetAttributeValue("Name", buildSpecName);

                string bindingValue = "Envoy,DefinitionReference,BuildSpecificationReference,EmbeddedReference,ScopingEnvoy,NameScopingEnvoy";
                if (!string.IsNullOrEmpty(additionalBindingKeywords))
                {
                    bindingValue = bindingValue + "," + additionalBindingKeywords;
                }

                SetAttributeValue("Bindings", bindingValue);
                SetAttributeValue("ModelDefinitionType", "BuildSpecificationReference");

                XBuildSpecificationReferenceDefinition buildSpecReferenceDefinition = new XBuildSpecificationReferenceDefinition(buildSpecName);
                Add(buildSpecReferenceDefinition);

                XComponentUsage componentUsage = new XComponentUsage(getNextId, "Default\\ Component", ":NullTarget:Default\\ Component");
                Add(componentUsage);
            }

            private sealed class XBuildSpecificationReferenceDefinition : XElement
            {
                internal XBuildSpecificationReferenceDefinition(string associatedBuildSpecName)
                    : base(MutationHelper.BuildSpecificationReferenceDefinition)
                {
                    SetAttributeValue("AssociatedBuildSpecName", associatedBuildSpecName);
                }
            }
        }

        private sealed class XCompilerSymbolTable : MutationHelper.XContent
        {
            private static readonly XName CompilerSymbolTableXName = XName.Get("CompilerSymbolTable", "http://www.ni.com/PlatformFramework");

            internal XCompilerSymbolTable(Func<uint> getNextId)
                : base(getNextId, CompilerSymbolTableXName)
            {
            }
        }

        /// <summary>
        /// Copies known BuildSpec symbol attributes under their new names and ignores the rest. The
        /// overwrite flag is inverted into AskBeforeOverwriteExistingFiles. For example,
        /// BuildOutputOverwrite "TRUE" becomes "False". A value other than true or false, compared
        /// without case, is dropped.
        /// </summary>
        private sealed class BitfileOutputTypeProperties : MutationHelper.XContent
        {
            public BitfileOutputTypeProperties(Func<uint> getNextId, XElement symbols)
                : base(getNextId, XName.Get("BitfileOutputTypeProperties", "http://www.ni.com/LabVIEW.FPGA"))
            {
                // Map each property
                foreach (var attribute in symbols.Attributes())
                {
                    string targetName = null;
                    string value = attribute.Value;

                    switch (attribute.Name.LocalName)
                    {
                        case "BuildSpec.ResourceThreshold":
                            targetName = "ResourceThreshold";
                            break;

                        case "BuildSpec.BuildOutputFileName":
                            targetName = "BaseOutputFileName";
                            break;

                        case "BuildSpec.BuildOutputUseAutoNumber":
                            targetName = "UseAutoNumber";
                            break;
                        case "BuildSpec.BuildOutputNumberOfDigits":
                            targetName = "NumberOfDigitsForAutoNumber";
                            break;
                        case "BuildSpec.BuildOutputStartingNumber":
                            targetName = "StartingNumberForAutoNumber";
                            break;
                        case "BuildSpec.BuildOutputOverwrite":
                            // Reverse the boolean as LabVIEW now asks before overwriting existing files and no longer defaults to asking before overwriting existing files.
                            if (string.Equals(value, "true", StringComparison.OrdinalIgnoreCase))
                            {
                                value = "False";
                                targetName = "AskBeforeOverwriteExistingFiles";
                            }
                            else if (string.Equals(value, "false", StringComparison.OrdinalIgnoreCase))
                            {
                                value = "True";
                                targetName = "AskBeforeOverwriteExistingFiles";
                            }

                            break;
                        case "BuildSpec.LastBuildOutputName":
                            targetName = "LastBuildOutputName";
                            break;
                        case "BuildSpec.BuildOutputFileNameIsCustom":
                            targetName = "OutputFileNameIsCustom";
                            break;
                    }

                    if (!string.IsNullOrEmpty(targetName))
                    {
                        SetAttributeValue(targetName, value);
                    }
                }
            }
        }
        #endregion
    }
}
