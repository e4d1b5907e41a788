/*
 * Reads, checks and edits the XML of a project whose system model keeps Instance elements under a
 * MappingManager and places them under targets through Superimpose elements that point back at
 * instance Ids. An instance of the class wraps one root element, and its constructor locates the
 * Project, EnvoyFacadeManager, MappingManager and Superimposition elements once. Instance methods
 * then read from or remove under those elements, while static members classify files, envoys and
 * instances from their attributes. Target envoys, the null target, an Id-to-element map and an id
 * counter are cached lazily in private fields and reused across calls. Nested XElement subclasses
 * build new Instance, Symbols, Superimpose and default-component subtrees, drawing fresh Ids from
 * a shared Func<uint>.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.Restricted.SourceModel
{
    internal partial class MutationHelper
    {
        /// <summary>
        /// Because of the Conditional attribute, calls compile only when the
        /// ValidateSystemDiagramProperties symbol is defined; otherwise the call and its argument
        /// evaluation vanish. The method walks the first SystemDiagram's EnvoyFacadeManager and
        /// checks several rules. Its first child must hold exactly one Superimposition plus
        /// Instance elements, and every Superimpose must link to an existing Instance. Each
        /// Instance's Symbols must carry a Path and, for source catalogs, an alias and a
        /// SourceFileReference envoy. Finally the Superimpose and Instance counts must match. Any
        /// broken rule throws InvalidOperationException, and First() also throws it when a required
        /// element is absent.
        /// </summary>
        [Conditional("ValidateSystemDiagramProperties")]
        internal static void ValidateSystemDiagramProperties(XElement rootElement)
        {
            const string envoyManagementNamespace = "http://www.ni.com/SystemDesigner/EnvoyManagement";

            const string sourceFileReferenceLocal = "SourceFileReference";

            const string sourceXName = "Source";
            const string parentXName = "Parent";
            const string endpointsXName = "Endpoints";
            const string systemDiagramNamespace = "http://www.ni.com/SystemDesigner/SystemDiagram";

            // Searches the whole tree, so the first SystemDiagram in document order is the one
            // validated.
            var systemDiagramRoot = rootElement.Descendants(XName.Get("SystemDiagram", systemDiagramNamespace)).First();
            var mappingManager = systemDiagramRoot.Elements(XName.Get("EnvoyFacadeManager", envoyManagementNamespace)).First();
            var rootMappingManagerElement = mappingManager.Elements().First();

            // Only Superimposition and Instance children are allowed directly under the mapping
            // manager element.
            if (rootMappingManagerElement.Elements().Any(x => x.Name != SuperimpositionXName && x.Name != InstanceXName))
                throw new InvalidOperationException("invalidMappingManagerElements");

            // Counted over all descendants, so a nested Superimposition also breaks the
            // one-and-only rule.
            if (rootMappingManagerElement.Descendants(SuperimpositionXName).Count() != 1)
                throw new InvalidOperationException("invalid superimposition count");

            if (string.IsNullOrEmpty(rootMappingManagerElement.Attribute(XName.Get("Id")).Value))
                throw new InvalidOperationException("mappingManager must have valid Id");

            var superimpositionMapping = rootMappingManagerElement.Elements(SuperimpositionXName).First();
            // Namespace declarations are let through, so a Superimposition that declares xmlns
            // prefixes still passes.
            if (superimpositionMapping.Attributes().Any(a => a.Name != (XName)"Id"
                                                                && a.Name != (XName)"Name"
                                                                && !a.IsNamespaceDeclaration))
            {
                throw new InvalidOperationException("_superimpositionMapping has unexpected attributes");
            }

            // Verify that the node is storing that it's the root superimposition so we don't read anything else as the root superimposition
            if (superimpositionMapping.Attribute((XName)"Name").Value != "Root Superimposition")
                throw new InvalidOperationException("_superimpositionMapping doesn't contain Name");

            // Verify that every descendant of the root superimposition is a Superimpose element
            if (superimpositionMapping.Descendants().Any(element => element.Name != SuperimposeXName))
            {
                throw new InvalidOperationException("_superimpositionMapping has descendents that are not Superimpose");
            }

            if (string.IsNullOrEmpty(superimpositionMapping.Attribute((XName)"Id").Value))
                throw new InvalidOperationException("_superimpositionMapping must have valid Id");

            // Counts every Superimpose under the root superimposition at any depth; the total is
            // compared with the instance count at the end.
            var numberOfSuperImpose = 0;
            foreach (var superimpose in superimpositionMapping.Descendants())
            {
                numberOfSuperImpose++;
                foreach (var attribute in superimpose.Attributes())
                {
                    // A Superimpose may carry only Source, Parent and Endpoints, each non-empty; a
                    // missing Parent or Endpoints is allowed.
                    if (attribute.Name != (XName)sourceXName && attribute.Name != (XName)parentXName && attribute.Name != (XName)endpointsXName)
                        throw new InvalidOperationException("superimpose has unknown attribute");
                    if (string.IsNullOrEmpty(attribute.Value))
                        throw new InvalidOperationException("Invalid value for superimpose attribute");
                }

                // Source is expected to be present here. The lookup below then needs an Instance
                // with that Id anywhere under the EnvoyFacadeManager element held in
                // mappingManager, not only directly under the mapping manager element.
                var instanceId = superimpose.Attribute((XName)sourceXName).Value;
                var instanceMapping = mappingManager.Descendants(InstanceXName).FirstOrDefault(i => i.Attribute((XName)"Id").Value == instanceId);
                if (instanceMapping == null)
                    throw new InvalidOperationException("Failed to find link from superimpose to instanceMapping");

                var endpointsAttribute = superimpose.Attribute((XName)endpointsXName);
                // Endpoints, when present, must split on commas into at least two parts: "a,b"
                // gives 2 and passes, while "a" gives 1 and throws.
                if (endpointsAttribute != null && endpointsAttribute.Value.Split(',').Length < 2)
                {
                    throw new InvalidOperationException("Invalid Endpoints");
                }
            }
            // Only direct Instance children are walked and counted here, while the Superimpose
            // count above covers all depths.
            var instanceMappingElements = rootMappingManagerElement.Elements(InstanceXName);
            var numberOfInstances = 0;
            foreach (var instanceMappingElement in instanceMappingElements)
            {
                if (instanceMappingElement.Name != InstanceXName)
                    throw new InvalidOperationException("Invalid child of mapping manager");

                if (instanceMappingElement.Elements().Any(x => x.Name != SymbolsXName))                                                       
                    throw new InvalidOperationException("_superimpositionMapping has descendents that are not Superimpose");

                numberOfInstances++;
                foreach (var instanceAttribute in instanceMappingElement.Attributes())
                {
                    // Instance attributes are limited to Source and Id, and each present one must
                    // be non-empty.
                    if (instanceAttribute.Name != (XName)sourceXName && instanceAttribute.Name != (XName)"Id")
                        throw new InvalidOperationException("instanceMapping has unknown attribute");

                    if (string.IsNullOrEmpty(instanceAttribute.Value))
                        throw new InvalidOperationException("instanceMapping must have valid CatalogItemName and Id");
                }

                // The catalog name decides below whether the first Symbols needs an alias.
                var catalogName = instanceMappingElement.Attribute((XName)"Source").Value;

                // childIndex tracks the Symbols position so that only the first one is held to the
                // source-file checks.
                var childIndex = 0;
                foreach (var systemModelContent in instanceMappingElement.Elements())
                {
                    if (systemModelContent.Name != SymbolsXName)
                        throw new InvalidOperationException("Children of instance must be Symbols");

                    // Child elements are tolerated only if their local name starts with "p." under
                    // an ordinal comparison; any other child throws.
                    if (systemModelContent.Elements().Any(e => !e.Name.LocalName.StartsWith("p.", StringComparison.Ordinal)))
                        throw new InvalidOperationException("symbols are not expected to have children");

                    // Unlike an Instance, a Symbols element must not carry its own Id.
                    if (systemModelContent.Attribute(XName.Get("Id")) != null)
                        throw new InvalidOperationException("symbols must not contain Id");

                    // The Proxy Path attribute is the one attribute every Symbols element must
                    // have, and it must be non-empty.
                    var path = systemModelContent.Attribute(ProxyPathXName);
                    if (path == null || string.IsNullOrEmpty(path.Value))
                        throw new InvalidOperationException("Failed to find the Path");

                    // Symbols without Process.AssociatedIdentifier skip the envoy checks entirely.
                    var envoyIdAttribute = systemModelContent.Attribute(ProcessAssociatedIdentifierXName);
                    if (envoyIdAttribute != null)
                    {
                        // The identifier must match the Id of some element anywhere in the
                        // document, found by a full descendant scan for each Symbols.
                        var corrspodingEnvoy = rootElement.Descendants().FirstOrDefault(x => x.Attribute((XName)"Id") != null && x.Attribute((XName)"Id").Value == envoyIdAttribute.Value);
                        if (corrspodingEnvoy == null)
                            throw new InvalidOperationException("Corresponding envoy not found");

                        // Later Symbols of the same instance only need an envoy that resolves.
                        if (childIndex == 0)
                        {
                            // Only Sources need the alias and SourceFileReference(Same as Envoy). Targets has none of these but still has Symbols
                            if (catalogName.EndsWith("Process.Vi", StringComparison.Ordinal) ||
                                catalogName.EndsWith("Process.SclVi", StringComparison.Ordinal) ||
                                catalogName.EndsWith("Process.Dspd", StringComparison.Ordinal))
                            {
                                var alias = systemModelContent.Attribute(AliasXName);
                                if (alias == null || string.IsNullOrEmpty(alias.Value))
                                    throw new InvalidOperationException("Alias is missing");
                                // Only the local name is compared, so a SourceFileReference in any
                                // namespace passes.
                                if (corrspodingEnvoy.Name.LocalName != sourceFileReferenceLocal)
                                    throw new InvalidOperationException("Invalid envoy found");
                            }
                        }
                    }
                    childIndex++;
                }
            }

            // Every Superimpose must be matched by one direct Instance. For example, three
            // Superimpose elements under the root and two Instance children throw here.
            if (numberOfInstances != numberOfSuperImpose)
                throw new InvalidOperationException("numberOfInstances != numberOfSuperImpose");
        }

        /// <summary>
        /// Each lookup depends on the previous one, so a missing Project leaves EnvoyFacadeManager,
        /// MappingManager and Superimposition all null. Methods that use those properties then need
        /// the document to have them. EnvoyFacadeManager may be any descendant of Project, but
        /// MappingManager and Superimposition must be direct children of their parents.
        /// </summary>
        public MutationHelper(XElement rootElement)
        {
            Root = rootElement;
            Project = Root.Element(XName.Get("Project", PlatformFrameworkNamespaceName));
            EnvoyFacadeManager = Project != null ? Project.Descendants(EnvoyManagerXName).FirstOrDefault() : null;
            MappingManager = EnvoyFacadeManager != null ? EnvoyFacadeManager.Element(MappingManagerXName) : null;
            Superimposition = MappingManager != null ? MappingManager.Element(SuperimpositionXName) : null;
        }

        /// <summary>
        /// Looks at the direct ParsableNamespace children of the root's SourceModelFeatureSet and
        /// returns true when any of them has a Name equal to namespaceName. A missing feature set
        /// or Name attribute yields false rather than throwing.
        /// </summary>
        public static bool HasParsableNamespace(XElement rootElement, string namespaceName)
        {
            var sourceModelFeatureSet = GetSourceModelFeatureSet(rootElement);
            var v = sourceModelFeatureSet?.Elements(XName.Get("ParsableNamespace", PlatformFrameworkNamespaceName));
            if (v == null)
                return false;
            return v.Any(ns => ns.Attribute((XName)"Name")?.Value == namespaceName);

        }

        /// <summary>
        /// Roots that MutationHelpers.IsProjectFile rejects return false first. A non-empty
        /// application Name containing any of three product substrings settles the answer.
        /// Otherwise the result falls back to whether the desktop system-model namespace is
        /// declared parsable.
        /// </summary>
        public static bool IsLabVIEWProject(XElement rootElement)
        {
            if (!MutationHelpers.IsProjectFile(rootElement))
                return false;

            var version = GetApplicationVersionInfo(rootElement);
            var name = version?.Attribute((XName)"Name")?.Value;
            if (!string.IsNullOrEmpty(name))
            {
                // string.Contains is ordinal and case-sensitive, so a differently cased name falls
                // through to the namespace check.
                if (name.Contains("LabVIEW") || name.Contains("DAQExpress") || name.Contains("NI Measure"))
                    return true;
            }
            return HasParsableNamespace(rootElement,
                "http://www.ni.com/SystemDesigner/Desktop/SystemModel");
        }

        /// <summary>
        /// True when the ApplicationVersionInfo matches either of two name and version-prefix
        /// pairs; a missing feature set or version element gives false.
        /// </summary>
        public static bool IsCardAProject(XElement rootElement)
        {
            var version = GetApplicationVersionInfo(rootElement);
            return ApplicationVersionInfoHasMatchingNameAndVersion(version, "LabVIEW NXG", "1.0.")
                || ApplicationVersionInfoHasMatchingNameAndVersion(version, "DAQExpress", "1.0.");
        }

        /// <summary>
        /// An exact name with a matching version prefix wins first. Failing that, either of two
        /// parsable namespaces is enough, so a project with no version info can still match.
        /// </summary>
        public static bool IsComms20Project(XElement rootElement)
        {
            var version = GetApplicationVersionInfo(rootElement);
            if (ApplicationVersionInfoHasMatchingNameAndVersion(version,
                "LabVIEW Communications System Design Suite", "2.0."))
                return true;

            return HasParsableNamespace(rootElement, "http://www.ni.com/LabVIEW.FPGA")
                || HasParsableNamespace(rootElement, "http://www.ni.com/SystemDesigner/Usrp/SystemModel");
        }

        /// <summary>
        /// Only direct children of the root are searched, so a feature set nested deeper is not
        /// found.
        /// </summary>
        private static XElement GetSourceModelFeatureSet(XElement rootElement)
        {
            return rootElement.Elements(XName.Get("SourceModelFeatureSet", PlatformFrameworkNamespaceName)).FirstOrDefault();
        }

        /// <summary>
        /// Returns null when either the feature set or its ApplicationVersionInfo child is missing;
        /// the callers' null-conditional reads turn that into a false result.
        /// </summary>
        private static XElement GetApplicationVersionInfo(XElement rootElement)
        {
            var sourceModelFeatureSet = GetSourceModelFeatureSet(rootElement);
            if (sourceModelFeatureSet == null)
                return null;

            return sourceModelFeatureSet.Elements(XName.Get("ApplicationVersionInfo", PlatformFrameworkNamespaceName)).FirstOrDefault();
        }

        /// <summary>
        /// Name must be equal exactly, and then Version must start with the prefix. With prefix
        /// "1.0.", a Version of "1.0.3" matches, while "1.00" and "11.0.1" do not. With the
        /// non-null names passed here, a null element or a missing attribute returns false. This
        /// StartsWith overload uses the current culture's comparison.
        /// </summary>
        private static bool ApplicationVersionInfoHasMatchingNameAndVersion(XElement appVersionInfo, string name, string version)
        {
            if (appVersionInfo?.Attribute((XName)"Name")?.Value != name)
                return false;

            var v = appVersionInfo?.Attribute((XName)"Version")?.Value;
            if (v == null)
                return false;

            return v.StartsWith(version);
        }

        /// <summary>
        /// Returns the first EmbeddedDefinitionReference anywhere under the root whose
        /// ModelDefinitionType names the system diagram definition, or null when there is none.
        /// </summary>
        public static XElement FindSystemDiagramDefinitionReference(XElement rootElement)
        {
            return rootElement
                .Descendants(EmbeddedDefinitionReferenceXName)
                .FirstOrDefault(IsSystemDiagramDefinitionReference);
        }

        /// <summary>
        /// Reads the ModelDefinitionType attribute directly, so an OverridingModelDefinitionType is
        /// not consulted here, unlike in ModelDefinitionType().
        /// </summary>
        private static bool IsSystemDiagramDefinitionReference(XElement element)
        {
            return element.Attribute((XName)ModelDefinitionTypeAttributeName)?.Value == "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition";
        }

        /// <summary>
        /// Null or empty ids return null without a search. Otherwise only the direct
        /// NameScopingEnvoy children of parent are compared on their Id.
        /// </summary>
        public static XElement FindNamescopingEnvoy(XElement parent, string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            return parent
                .Elements(NameScopingEnvoyXName)
                .FirstOrDefault(e => e.Attribute(IdAttribute)?.Value == id);
        }

        /// <summary>
        /// Detaches each given instance along with every Superimpose whose Source names it. It also
        /// detaches every SystemHardware on the system diagram root whose SystemModelContent path
        /// starts with that instance's path. Superimposition must be set, since it is read before
        /// the empty-set check.
        /// </summary>
        internal void RemoveInstances(HashSet<XElement> listOfInstancesTobeDeleted)
        {
            // If any Parent uses the "{:" form, instance paths are built with ":" instead of the
            // Superimposition's own Id. That form matches the "{:/id}" paths made by
            // TargetSuperimposeInfo.
            var useGenericPath = Superimposition.Descendants(SuperimposeXName).Any(s => s.Attribute((XName)"Parent") != null
                                                                                        && s.Attribute((XName)"Parent")
                                                                                            .Value.StartsWith("{:",
                                                                                                StringComparison.Ordinal));
            var superimpositionId = Superimposition.Attribute((XName)"Id").Value;
            if (useGenericPath)
                superimpositionId = ":";
            var instancesBeingDeleted = listOfInstancesTobeDeleted.Select(x => x.Attribute((XName)"Id").Value).ToArray();
            // An empty set returns here with nothing removed.
            if (!instancesBeingDeleted.Any())
                return;
            var numberOfInstancesRemoved = 0;
            // ToArray snapshots the Superimpose elements so that removing them does not disturb
            // the lazy Descendants enumeration; Superimpose elements without Source are skipped.
            foreach (var superimpose in Superimposition.Descendants(SuperimposeXName).ToArray())
            {
                var sourceAttribute = superimpose.Attribute((XName)"Source");
                if (sourceAttribute == null)
                    continue;

                var source = sourceAttribute.Value;
                if (instancesBeingDeleted.Contains(source))
                {
                    superimpose.Remove();
                    ++numberOfInstancesRemoved;
                }
            }

            // Every instance must be matched by exactly one removed Superimpose. Two Superimpose
            // elements for one instance, or an instance with none, makes the counts differ and
            // throws. The Superimpose elements removed in the loop stay detached when this throws.
            if (numberOfInstancesRemoved != instancesBeingDeleted.Length)
                throw new InvalidParseException();

            // With generic paths and ids "12" and "15", this gives "{:/12}" and "{:/15}". The
            // closing brace keeps "{:/12}" from matching a path that starts with "{:/123}".
            var instanceFullPaths = instancesBeingDeleted.Select(x => "{" + superimpositionId + "/" + x + "}").ToArray();

            var systemDiagramRoot = Root.Descendants(XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram")).FirstOrDefault();
            if (systemDiagramRoot != null)
            {
                // SystemHardware is searched at any depth under the first
                // SystemDiagramRootDiagram. With no such root, only the superimposes and instances
                // are removed.
                foreach (var systemHardware in systemDiagramRoot.Descendants(XName.Get("SystemHardware", "http://www.ni.com/SystemDesigner/SystemDiagram")).ToArray())
                {
                    var systemModelContentAttr = systemHardware.Attribute((XName)"SystemModelContent");
                    if (systemModelContentAttr != null)
                    {
                        var systemModelContentPath = systemModelContentAttr.Value;
                        if (instanceFullPaths.Any(systemModelContentPath.StartsWith))
                            systemHardware.Remove();
                    }
                }
            }

            // The instances themselves are removed last, after the elements that refer to them.
            foreach (var instance in listOfInstancesTobeDeleted)
                instance.Remove();
        }

        /// <summary>
        /// Removes each direct child of the first SystemDiagramRootDiagram that has an attribute
        /// whose local name is SystemModelContent, in any namespace. Deeper elements are left in
        /// place, and a document without that root is unchanged.
        /// </summary>
        public static void DeleteDocumentModel(XElement root)
        {
            var systemDiagramRoot = root.Descendants(XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram")).FirstOrDefault();
            if (systemDiagramRoot != null)
            {
                // ToArray keeps the sequence stable while children are removed from it.
                var systemHardwares = systemDiagramRoot.Elements().ToArray();
                foreach (var systemHardware in systemHardwares)
                {
                    if (systemHardware != null)
                    {
                        if (systemHardware.Attributes().Any(att => att.Name.LocalName.Equals("SystemModelContent")))
                            systemHardware.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Values returned by GetTargetType; Unknown covers any envoy it cannot classify.
        /// </summary>
        public enum TargetType
        {
            Unknown,
            Desktop,
            Fpga,
            FpgaSclSubtarget,
            HlsTarget,
            FpgaHardwareSubtarget,
            NullTarget
        }

        /// <summary>
        /// Needs both ModelDefinitionType and Bindings, and lacking either gives Unknown. For the
        /// system diagram target model, the Bindings string is searched by substring in a fixed
        /// order and the first hit wins. So bindings containing both "Process.DesktopHost" and
        /// "Process.FpgaSclSubtarget" give Desktop. Any other model type is compared exactly with
        /// two names, which is how an envoy made by CreateNullTarget is recognized as NullTarget.
        /// </summary>
        public TargetType GetTargetType(XElement nameScopingEnvoy)
        {
            var modelDefinitionTypeAttribute = nameScopingEnvoy.Attribute((XName)ModelDefinitionTypeAttributeName);
            var bindingsAttribute = nameScopingEnvoy.Attribute((XName)BindingsAttributeName);
            if (modelDefinitionTypeAttribute != null && bindingsAttribute != null)
            {
                var bindings = bindingsAttribute.Value;
                var modelDefTypeAttrValue = modelDefinitionTypeAttribute.Value;
                if (modelDefTypeAttrValue == "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel")
                {
                    if (bindings.Contains(
                        "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.AlgorithmIntegrationModelDefinition"))
                        return TargetType.HlsTarget;
                    if (bindings.Contains("Process.DesktopHost") ||
                             bindings.Contains("InProcessNativeDesktopTarget") ||
                             bindings.Contains("NativeTarget"))
                        return TargetType.Desktop;
                    if (bindings.Contains("Process.FpgaHardwareSubtarget"))
                        return TargetType.FpgaHardwareSubtarget;
                    if (bindings.Contains("Process.FpgaSclSubtarget"))
                        return TargetType.FpgaSclSubtarget;
                    // A target model whose bindings contain none of these substrings falls through
                    // to Unknown below.
                    if (bindings.Contains("InProcessFPGASimulationTarget"))
                        return TargetType.Fpga;
                }
                else
                {
                    switch (modelDefTypeAttrValue)
                    {
                        case "InProcessNativeDesktopTarget":
                            return TargetType.Desktop;
                        case "NullTarget":
                            return TargetType.NullTarget;
                        default: return TargetType.Unknown;
                    }
                }
            }
            return TargetType.Unknown;
        }

        /// <summary>
        /// The counter is seeded lazily from MutationHelpers.FindMaxContentId, and each call then
        /// adds one: a seed of 41 gives 42, then 43. Zero marks an unseeded counter, so the seed is
        /// taken again only while the counter is still zero. Elements added by other means after
        /// seeding are not rescanned.
        /// </summary>
        public uint GetNextId()
        {
            if (_maxId == 0)
                _maxId = MutationHelpers.FindMaxContentId(Root);

            _maxId = _maxId + 1;
            return _maxId;
        }

        /// <summary>
        /// Looks up the MirrorName value in the full-name map, which only the TargetEnvoys getter
        /// fills, so that getter must have run first. A name missing from the map makes the indexer
        /// throw KeyNotFoundException. Without a MirrorName, the method returns null and leaves
        /// targetFullName empty. Names compare case-insensitively, so ":host:fpga" finds
        /// ":Host:FPGA".
        /// </summary>
        public XElement FindMirrorTarget(XElement target, out string targetFullName)
        {
            targetFullName = string.Empty;
            var targetAttriubte = target.Attribute((XName)"MirrorName");
            if (targetAttriubte == null)
                return null;
            var name = targetAttriubte.Value;
            var mirroringTarget = _fullNameToTarget[name];
            targetFullName = name;
            return mirroringTarget;
        }

        /// <summary>
        /// Reads NullTarget first, so an existing null-target envoy in the document is returned
        /// instead of a new one. Otherwise it builds a NameScopingEnvoy whose ModelDefinitionType
        /// and bindings GetTargetType classifies as NullTarget. The new envoy gets the next id and
        /// is appended to Project, which must be non-null.
        /// </summary>
        public XElement CreateNullTarget()
        {
            if (NullTarget == null)
            {                
                _nullTarget = new XElement(NameScopingEnvoyXName);
                _nullTarget.SetAttributeValue((XName)"Name", "NullTarget");
                _nullTarget.SetAttributeValue((XName)ModelDefinitionTypeAttributeName, "NullTarget");
                _nullTarget.SetAttributeValue((XName)BindingsAttributeName,
                    "Envoy,DefinitionReference,EmbeddedReference,ScopingEnvoy,NameScopingEnvoy,NullTarget");
                _nullTarget.SetAttributeValue(IdAttribute, GetNextId());
                Project.Add(_nullTarget);
            }
            return _nullTarget;
        }

        /// <summary>
        /// Element names in the platform framework namespace, used to recognize envoys, references
        /// and file references by namespace plus local name.
        /// </summary>
        public static readonly XName EnvoyReferenceXName = XName.Get("EnvoyReference", PlatformFrameworkNamespaceName);
        public static readonly XName FileReferenceXName = XName.Get("FileReference", PlatformFrameworkNamespaceName);
        public static readonly XName SourceFileReferenceXName = XName.Get("SourceFileReference", PlatformFrameworkNamespaceName);
        public static readonly XName EmbeddedDefinitionReferenceXName = XName.Get("EmbeddedDefinitionReference", PlatformFrameworkNamespaceName);
        public static readonly XName NameScopingEnvoyXName = XName.Get("NameScopingEnvoy", PlatformFrameworkNamespaceName);
        public static readonly XName ComponentItemPropertiesXName = XName.Get("ComponentItemProperties", ComponentConfigurationNamespaceName);
        public static readonly XName ComponentDefinitionXName = XName.Get("ComponentDefinition", ComponentConfigurationNamespaceName);
        public static readonly XName BuildSpecificationDefinitionXName = XName.Get("BuildSpecificationDefinition", ComponentConfigurationNamespaceName);
        public static readonly XName BuildSpecificationReferenceDefinition = XName.Get("BuildSpecificationReferenceDefinition", ComponentConfigurationNamespaceName);
        public static readonly XName ComponentConfigurationReferenceXName = XName.Get("ComponentConfigurationReference", ComponentConfigurationNamespaceName);
        /// <summary>
        /// Attribute name without a namespace, used for Id on all generated content elements.
        /// </summary>
        public static readonly XName IdAttribute = XName.Get("Id");
        public static readonly XName InstanceXName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName SymbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName SuperimposeXName = XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName ProcessAssociatedIdentifierXName = XName.Get("Process.AssociatedIdentifier", "http://www.ni.com/SystemDesigner/SystemModel");
        public static readonly XName ContentReferenceXName = XName.Get("ContentReference", PlatformFrameworkNamespaceName);
        public static readonly XName ComponentConfigurationXName = XName.Get("ComponentConfiguration", ComponentConfigurationNamespaceName);
        public static readonly XName ProxyPathXName = XName.Get("Path", "http://www.ni.com/Core/Proxy");
        public static readonly XName AliasXName = XName.Get("Process.AliasName", "http://www.ni.com/SystemDesigner/SystemModel");

        public static readonly XName VisibleSymbolXName = XName.Get("Process.Visible", "http://www.ni.com/SystemDesigner/SystemModel");

        public static readonly XName ShowInDiagramSymbolXName = XName.Get(
            "ShowInDiagram",
            "http://www.ni.com/SystemDesigner/MetaDiagram");

        public static readonly XName ShowInPaletteSymbolXName = XName.Get(
            "ShowInPalette",
            "http://www.ni.com/SystemDesigner/SystemDiagram");

        public static readonly XName SuperimpositionXName = XName.Get("Superimposition", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName MappingManagerXName = XName.Get("MappingManager", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName EnvoyManagerXName = XName.Get("EnvoyFacadeManager", "http://www.ni.com/SystemDesigner/EnvoyManagement");
        

        /// <summary>
        /// Base for generated content. The constructor draws one id from getNextId, formats it with
        /// the invariant culture and writes it to the Id attribute, so each construction consumes
        /// exactly one id. The delegate is kept so that nested builders can draw from the same
        /// sequence.
        /// </summary>
        public abstract class XContent : XElement
        {
            private readonly Func<uint> _getNextId;

            protected XContent(Func<uint> getNextId, XName name)
                : base(name)
            {
                Id = getNextId().ToString(CultureInfo.InvariantCulture);
                SetAttributeValue(IdAttribute, Id);
                _getNextId = getNextId;
            }

            public string Id { get; }

            public uint GetNextId()
            {
                return _getNextId();
            }
        }

        /// <summary>
        /// Builds an EmbeddedDefinitionReference whose Bindings attribute is the comma-joined set
        /// of Envoy, DefinitionReference, EmbeddedReference and the caller's keywords. Duplicates
        /// collapse because the keywords are kept in a HashSet.
        /// </summary>
        public abstract class XEmbeddedDefinitionReference : XContent
        {
            private readonly HashSet<string> _bindingKeyworkds = new HashSet<string>();

            private string _name;

            protected XEmbeddedDefinitionReference(Func<uint> getNextId, string modelDefinitionType,
                string name, string[] bindingKeyWords)
                : base(getNextId, EmbeddedDefinitionReferenceXName)
            {
                Name = name;
                SetAttributeValue((XName)ModelDefinitionTypeAttributeName, modelDefinitionType);

                // Add these keywords for all DefinitionReference
                AddBindingKeywords("Envoy", "DefinitionReference", "EmbeddedReference");
                AddBindingKeywords(bindingKeyWords);
            }

            /// <summary>
            /// A null or empty name is stored in the field but writes no Name attribute.
            /// </summary>
            internal string Name
            {
                get { return _name; }
                private set {
                    _name = value;
                    if (!string.IsNullOrEmpty(_name))
                        SetAttributeValue((XName)"Name", value);
                }
            }

            /// <summary>
            /// Rewrites the whole Bindings attribute from the set on each call; the join follows
            /// the HashSet's enumeration order.
            /// </summary>
            private void AddBindingKeywords(params string[] keyworkdsToAdd)
            {
                _bindingKeyworkds.AddRange(keyworkdsToAdd);
                SetAttributeValue((XName)BindingsAttributeName,
                    string.Join(",", _bindingKeyworkds.ToArray()));
            }
        }

        /// <summary>
        /// An Instance element whose Source attribute holds the catalog name, with an Id drawn by
        /// XContent.
        /// </summary>
        public class XInstance : XContent
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="getNextId"></param>
            /// <param name="catalogName">Name of the catalog this instance belongs to</param>
            public XInstance(Func<uint> getNextId, string catalogName) : base(getNextId, InstanceXName)
            {
                SetAttributeValue((XName)"Source", catalogName);
            }

            /// <summary>
            /// The Source value is parsed with XName.Get, which reads the "{namespace}local" form,
            /// so catalog names such as VICatalogName compare as namespace plus local name.
            /// Elements that are not Instance, or that lack Source, give false.
            /// </summary>
            public static bool IsInstanceOfCatalogItem(XElement element, XName catalogItemName)
            {
                if (element.Name == XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore"))
                {
                    var attribute = element.Attribute(XName.Get("Source"));
                    if (attribute != null)
                        return XName.Get(attribute.Value) == catalogItemName;
                }
                return false;
            }
        }

        /// <summary>
        /// A Symbols element whose Proxy Path attribute holds a process path; null, empty or
        /// whitespace paths throw ModelParserException.
        /// </summary>
        public class XSymbols : XElement
        {
            public XSymbols(string systemModelContentPath)
                : base(SymbolsXName)
            {
                if (string.IsNullOrWhiteSpace(systemModelContentPath))
                    throw new ModelParserException();

                SetAttributeValue(ProxyPathXName, systemModelContentPath);
            }
        }

        public class XSourceFileInstance : XInstance
        {
            /// <summary>
            /// Returns null when the envoy's model definition type has no catalog, or the catalog
            /// has no top-level process. So HtmlVICatalogItemName, known only to
            /// TopLevelProcessName, is never produced here. CatalogName throws when the envoy has
            /// no model definition type at all. The alias is the Last part of the parsed envoy
            /// Name, and the Symbols points at the envoy through its Id.
            /// </summary>
            public static XSourceFileInstance GenerateXSourceFileInstance(Func<uint> getNextId, XElement envoy, bool turnOffVisibility)
            {
                var catalogName = CatalogName(envoy);
                var topLevelProcessName = TopLevelProcessName(catalogName);
                if (string.IsNullOrEmpty(catalogName) || string.IsNullOrEmpty(topLevelProcessName))
                    return null;
                var qn = QualifiedName.Parse(envoy.Attribute((XName)"Name").Value);
                var aliasName = qn.Last;
                var instance =  new XSourceFileInstance(getNextId, catalogName, aliasName, envoy.Attribute((XName)"Id").Value, topLevelProcessName);
                // Visibility is written as false on the Symbols only when requested; otherwise no
                // Process.Visible attribute is set.
                if(turnOffVisibility)
                    instance.Element(SymbolsXName).SetAttributeValue(VisibleSymbolXName, false);
                return instance;
            }

            /// <summary>
            /// The base constructor draws the instance id before these checks, so a rejected alias
            /// or identifier still consumes an id.
            /// </summary>
            public XSourceFileInstance(Func<uint> getNextId, string catalogName, string aliasName, string envoyIdentifier, string topLevelProcessName)
                : base(getNextId, catalogName)
            {

                if (string.IsNullOrEmpty(aliasName))
                    throw new ModelParserException();

                if (string.IsNullOrEmpty(envoyIdentifier))
                    throw new ModelParserException();

                // The single Symbols child carries the top-level process path, the alias and the
                // envoy id; GetSoftwareEnvoyIdentifier and GenerateFileReferenceIdToInstanceMap
                // read these back.
                var xSymbols = new XSymbols(topLevelProcessName);
                xSymbols.SetAttributeValue(AliasXName, aliasName);
                xSymbols.SetAttributeValue(ProcessAssociatedIdentifierXName, envoyIdentifier);
                Add(xSymbols);
            }
        }

        /// <summary>
        /// OverridingModelDefinitionType takes precedence over ModelDefinitionType, and with
        /// neither present the result is null.
        /// </summary>
        public static string ModelDefinitionType(XElement element)
        {
            var overrideAttribute = element.Attribute((XName)OverridingModelDefinitionTypeName);
            if (overrideAttribute != null)
                return overrideAttribute.Value;

            var modelDefinitionTypeAttribute = element.Attribute((XName)ModelDefinitionTypeAttributeName);
            if (modelDefinitionTypeAttribute == null)
                return null;

            return modelDefinitionTypeAttribute.Value;
        }

        /// <summary>
        /// Returns the raw Bindings string, or null when it is absent; callers search it by
        /// substring.
        /// </summary>
        public static string Bindings(XElement element)
        {
            var bindingsAttribute = element.Attribute((XName)BindingsAttributeName);
            if (bindingsAttribute == null)
                return null;
            return bindingsAttribute.Value;
        }

        /// <summary>
        /// File and source-file references return their StoragePath, or empty when it is absent. An
        /// MScript embedded reference returns the StoragePath of its MScriptDefinition child, and
        /// every other element returns empty. The EmbeddedDefinitionReference branch reads
        /// ModelDefinitionType directly, so such elements must carry it.
        /// </summary>
        public static string GetStoragePath(XElement fileReference)
        {
            if(fileReference.Name == SourceFileReferenceXName || fileReference.Name == FileReferenceXName)
            {
                var storagePathAttribute = fileReference.Attribute((XName)"StoragePath");
                if (storagePathAttribute == null)
                    return string.Empty;
                return storagePathAttribute.Value;
            }
            if (fileReference.Name == EmbeddedDefinitionReferenceXName && fileReference.Attribute((XName)ModelDefinitionTypeAttributeName).Value == "NationalInstruments.MScript.TextCodeDocument.SourceModel.MScriptDefinition")
            {
                var embeddedFileEntry = fileReference.Element(XName.Get("MScriptDefinition", "http://www.ni.com/MScript"));
                if (embeddedFileEntry != null)
                {
                    var path = embeddedFileEntry.Attribute((XName)"StoragePath");
                    if (path != null)
                        return path.Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Only the four reference kinds qualify, and only when their model definition type,
        /// override included, is present and outside three excluded types. Their bindings must also
        /// not mention the guided-help model; anything else returns false.
        /// </summary>
        public static bool ShouldMoveToDefaultComponentAndBuildSpec(XElement elementDirectlyUnderTarget)
        {
            var nameOfSourceFile = elementDirectlyUnderTarget.Name;
            if (nameOfSourceFile != SourceFileReferenceXName &&
                nameOfSourceFile != EmbeddedDefinitionReferenceXName &&
                nameOfSourceFile != FileReferenceXName &&
                nameOfSourceFile != EnvoyReferenceXName)
                return false;
            var modelDefinitionType = ModelDefinitionType(elementDirectlyUnderTarget);
            if (string.IsNullOrEmpty(modelDefinitionType)
                || modelDefinitionType == "NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"
                || modelDefinitionType == "NationalInstruments.ConversionReport.ConversionReport"
                || modelDefinitionType == "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition")
                return false;

            var bindings = Bindings(elementDirectlyUnderTarget);
            if (bindings != null && bindings.Contains("NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp"))
                return false;

            return true;
        }

        /// <summary>
        /// Maps a model definition type, override first, to a catalog name in "{namespace}local"
        /// form; a missing type throws ModelParserException.
        /// </summary>
        public static string CatalogName(XElement sourceFileEnvoy)
        {
            var modelDefinitionType = ModelDefinitionType(sourceFileEnvoy);
            if (string.IsNullOrEmpty(modelDefinitionType))
                throw new ModelParserException();
            switch (modelDefinitionType)
            {
                case "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument": return VICatalogName;
                case "GResourceDefinition": return GResourceCatalogName;
                case "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel": return DspdCatalogItemName;
                case "CCodeHeaderDefinition": return CCodeHeaderCatalogName;
                case "CCodeSourceDefinition": return CCodeSourceCatalogItemName;
                case "NationalInstruments.MScript.TextCodeDocument.SourceModel.MScriptDefinition": return MScriptCatalogItemName;
                case "NationalInstruments.MocCommon.Modeling.TypeDefinition": return TypedefCatalogName;
                case "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic": return SclVICatalogName;
                case "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition": return ExternalIpCatalogName;
            }
            return string.Empty; // Unknown type e.g. External Files etc. Any new type needs to be added here.
        }

        public const string PlatformFrameworkNamespaceName
            = "http://www.ni.com/PlatformFramework";

        public const string ComponentConfigurationNamespaceName
            = "http://www.ni.com/GComponent.xsd";

        public const string DefaultComponentNameConstant
            = "Default\\ Component";

        public const string ComponentDefinitionStringConstant
            = "NationalInstruments.MocCommon.Modeling.ComponentDefinition";

        public const string ModelDefinitionTypeAttributeName
            = "ModelDefinitionType";

        public const string OverridingModelDefinitionTypeName
            = "OverridingModelDefinitionType";

        public const string BindingsAttributeName
            = "Bindings";

        public const string DefaultConfigurationNameConstant
            = "Default";

        public const string DefaultBuildSpecNameConstant
            = "Interactive";

        /// <summary>
        /// Catalog names use XName's expanded "{namespace}local" form. Each matching top-level
        /// process path wraps the catalog in brackets and appends the local name, as in "[" +
        /// VICatalogName + "]Process.Vi".
        /// </summary>
        public const string VICatalogName
            = "{http://www.ni.com/SystemDesigner/Vi}Process.Vi";

        public const string VITopLevelProcessOfCatalog
            = "[{http://www.ni.com/SystemDesigner/Vi}Process.Vi]Process.Vi";

        public const string GResourceCatalogName
            = "{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource";

        public const string GResourceTopLevelProcessOfCatalog
            = "[{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource]Process.GResource";

        public const string HtmlVICatalogItemName
            = "{http://www.ni.com/SystemDesigner/HTMLVi}TopLevelHTMLViCatalogItem";

        public const string HtmlVICatalogTopLevelProcessPath
            = "[{http://www.ni.com/SystemDesigner/HTMLVi}TopLevelHTMLViCatalogItem]TopLevelHTMLViCatalogItem";

        public const string DspdCatalogItemName
            = "{http://www.ni.com/SystemDesigner/Dsp}Process.Dspd";

        public const string DspdCatalogTopLevelProcessPath
            = "[{http://www.ni.com/SystemDesigner/Dsp}Process.Dspd]Process.Dspd";

        public const string CCodeHeaderCatalogName
            = "{http://www.ni.com/SystemDiagram/CCode/SystemModel}Process.CCodeHeader";

        public const string CCodeHeaderTopLevelProcessPath
            = "[{http://www.ni.com/SystemDiagram/CCode/SystemModel}Process.CCodeHeader]Process.CCodeHeader";

        public const string CCodeSourceCatalogItemName
            = "{http://www.ni.com/SystemDiagram/CCode/SystemModel}Process.CCodeSource";

        public const string CCodeSourceTopLevelProcessPath
            = "[{http://www.ni.com/SystemDiagram/CCode/SystemModel}Process.CCodeSource]Process.CCodeSource";

        public const string MScriptCatalogItemName
            = "{http://www.ni.com/SystemDiagram/MScript/SystemModel}Process.MScript";

        public const string MScriptTopLevelProcessPath
            = "[{http://www.ni.com/SystemDiagram/MScript/SystemModel}Process.MScript]Process.MScript";

        public const string TypedefCatalogName
            = "{http://www.ni.com/SystemDesigner/Typedef}Process.Typedef";

        public const string TypeDefTopLevelProcessPath
            = "[{http://www.ni.com/SystemDesigner/Typedef}Process.Typedef]Process.Typedef";

        public const string SclVICatalogName
            = "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi";

        public const string SclVITopLevelProcessPath
            = "[{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi]Process.SclVi";

        public const string ExternalIpCatalogName
            = "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LVIP";

        public const string ExternalIpTopLevelProcessPath
            = "[{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LVIP]Process.LVIP";

        /// <summary>
        /// These four catalogs count as software in IsSoftwareInstance but have no top-level
        /// process path in TopLevelProcessName.
        /// </summary>
        public const string SharedResourceCollectionName
            = "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection";

        public const string DllLibraryName
            = "{http://www.ni.com/SystemDesigner/DllLibrary/SystemModel}Process.DllLibrary";

        public const string LibraryComponentName
            = "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.LibraryComponent";

        public const string ApplicationComponentName
            = "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.ApplicationComponent";

        /// <summary>
        /// Returns the bracketed top-level process path for ten catalog names and empty for any
        /// other, which makes GenerateXSourceFileInstance return null.
        /// </summary>
        public static string TopLevelProcessName(string catalogName)
        {
            switch (catalogName)
            {
                case VICatalogName: return VITopLevelProcessOfCatalog;
                case GResourceCatalogName: return GResourceTopLevelProcessOfCatalog;
                case ExternalIpCatalogName: return ExternalIpTopLevelProcessPath;
                case SclVICatalogName: return SclVITopLevelProcessPath;
                case TypedefCatalogName: return TypeDefTopLevelProcessPath;
                case MScriptCatalogItemName: return MScriptTopLevelProcessPath;
                case CCodeSourceCatalogItemName: return CCodeSourceTopLevelProcessPath;
                case CCodeHeaderCatalogName: return CCodeHeaderTopLevelProcessPath;
                case DspdCatalogItemName: return DspdCatalogTopLevelProcessPath;
                case HtmlVICatalogItemName: return HtmlVICatalogTopLevelProcessPath;
            }
            return string.Empty;
        }

        /// <summary>
        /// True when the element itself or any ancestor is an EmbeddedDefinitionReference whose
        /// model definition type, override included, is RepositoryManagerDefinition.
        /// </summary>
        public static bool IsUnderRepositoryManager(XElement element)
        {
            // This is the structure of envoy in the repository manager def ref V1.2.0.0
            // EDR - Bindings:DefinitionReference,EmbeddedReference
            // EDR.RMD - Bindings:ScopingEnvoy,NameScopingEnvoy,RepositoryManagerDefinition
            // RMD.SCRC - Bindings:ScopingEnvoy,NameScopingEnvoy,SharedResourceCollection
            // SCRC.ScrcItemsContainer - No Bindings
            // <One Child For Each Item in the IndexContainer that has been added to SCRC>
            return element.AncestorsAndSelf().Any(x => x.Name == EmbeddedDefinitionReferenceXName
                                                        && ModelDefinitionType(x) == "RepositoryManagerDefinition");
        }

        /// <summary>
        /// Non-Instance elements give false, and an Instance must carry Source. The result is true
        /// for exactly fourteen catalog names, ten of which are also known to TopLevelProcessName.
        /// </summary>
        public static bool IsSoftwareInstance(XElement instance)
        {
            if (instance.Name != InstanceXName)
                return false;

            var catalogName = instance.Attribute((XName)"Source").Value;
            return catalogName == MScriptCatalogItemName
                || catalogName == VICatalogName
                || catalogName == GResourceCatalogName
                || catalogName == HtmlVICatalogItemName
                || catalogName == DspdCatalogItemName
                || catalogName == SclVICatalogName
                || catalogName == TypedefCatalogName
                || catalogName == CCodeHeaderCatalogName
                || catalogName == CCodeSourceCatalogItemName
                || catalogName == ExternalIpCatalogName
                || catalogName == SharedResourceCollectionName
                || catalogName == DllLibraryName
                || catalogName == LibraryComponentName
                || catalogName == ApplicationComponentName;
        }

        /// <summary>
        /// Gets the Id mapping.
        /// </summary>
        /// <param name="rescan">True if you think the mapping has changed and you want to force a rescan</param>
        /// <returns>The Id mapping</returns>
        public IReadOnlyDictionary<string, XElement> GetAllContents(bool rescan)
        {
            // The map is cached after the first build and reused until rescan is true;
            // RemoveSoftwareInstanceWithInvalidEnvoyIds clears it after removing instances. When
            // two elements share an Id, the later one in document order wins.
            if (rescan || _allIdToContents == null)
            {
                _allIdToContents = new Dictionary<string, XElement>();
                // If it has Id, it should be content
                var contents = Root.Descendants().Where(x => x.Attribute((XName)"Id") != null);
                foreach (var e in contents)
                    _allIdToContents[e.Attribute((XName)"Id").Value] = e;
            }

            return _allIdToContents;
        }

        /// <summary>
        /// A null map triggers a fresh scan. When any software instance is flagged, it is removed
        /// through RemoveInstances, the cached Id map is dropped so the next GetAllContents
        /// rebuilds it, and true is returned. Otherwise the document is untouched.
        /// </summary>
        public bool RemoveSoftwareInstanceWithInvalidEnvoyIds(IReadOnlyDictionary<string, XElement> allIdToContents)
        {
            if (allIdToContents == null)
                allIdToContents = GetAllContents(true);
            var instancesWithInvalidEnvoyId = SoftwareInstancesWithInvalidEnvoyId(allIdToContents);
            if (instancesWithInvalidEnvoyId.Any())
            {
                RemoveInstances(instancesWithInvalidEnvoyId);
                _allIdToContents = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reading TargetEnvoys here also fills the full-name map used by FindMirrorTarget. Targets
        /// carrying MirrorName are passed, with each direct software Instance of the mapping
        /// manager, to SoftwareInstanceHasInvalidEnvoyId, and the flagged instances are collected.
        /// </summary>
        public HashSet<XElement> SoftwareInstancesWithInvalidEnvoyId(
            IReadOnlyDictionary<string, XElement> allIdToContents)
        {
            if (allIdToContents == null)
                allIdToContents = GetAllContents(true);

            var targetsUnderNullTarget = TargetEnvoys.Select(x => x.Key).Where(t => t.Attribute((XName)"MirrorName") != null).ToArray();
            var listOfInstancesTobeDeleted = new HashSet<XElement>();
            foreach (var instance in MappingManager.Elements(InstanceXName).Where(IsSoftwareInstance))
            {
                if (SoftwareInstanceHasInvalidEnvoyId(instance, allIdToContents, targetsUnderNullTarget))
                     listOfInstancesTobeDeleted.Add(instance);
            }
            return listOfInstancesTobeDeleted;
        }

        /// <summary>
        /// Get the envoy for a sf. It assumes that the instance will have only one Symbols element
        /// </summary>
        /// <param name="softwareInstance"></param>
        /// <returns></returns>
        public static string GetSoftwareEnvoyIdentifier(XElement softwareInstance)
        {
            // Returns the Process.AssociatedIdentifier of the first Symbols child, or empty when
            // there is no Symbols or no identifier.
            var symbols = softwareInstance.Element(SymbolsXName);
            if (symbols != null && symbols.Attribute(ProcessAssociatedIdentifierXName) is XAttribute envoyIdAttribute)
                return envoyIdAttribute.Value;
            return string.Empty;
        }

        /// <summary>
        /// This method generates a map from the envoy Id to the instance that contains it. Note that this will
        /// not generate mapping for software that doesn't have the alias name.
        /// </summary>
        /// <returns></returns>
        public IReadOnlyDictionary<string , XElement> GenerateFileReferenceIdToInstanceMap()
        {
            var fileReferenceIdToInstance = new Dictionary<string, XElement>();

            // Only direct software Instance children with a non-empty alias and envoy id are
            // mapped. When two instances name the same envoy, the later one replaces the earlier.
            foreach (var instance in MappingManager.Elements(InstanceXName).Where(IsSoftwareInstance))
            {
                var symbols = instance.Element(SymbolsXName);
                if (!string.IsNullOrEmpty(symbols?.Attribute(AliasXName)?.Value))
                {
                    var envoyId = symbols.Attribute(ProcessAssociatedIdentifierXName)?.Value;
                    if(!string.IsNullOrEmpty(envoyId))
                        fileReferenceIdToInstance[envoyId] = instance;
                }
            }
            return fileReferenceIdToInstance;
        }

        /// <summary>
        /// Finds the first Superimpose anywhere under Superimposition whose Source equals the
        /// instance Id, and returns its Parent, or empty when Parent is absent. A non-Instance
        /// argument, or an instance that no Superimpose refers to, throws ModelParserException.
        /// </summary>
        public string InstanceParentPathUnderSuperimposition(XElement instance)
        {
            if(instance.Name != InstanceXName)
                throw new ModelParserException();
            var id = instance.Attribute((XName)"Id").Value;
            foreach (var superImpose in Superimposition.Descendants(SuperimposeXName))
            {
                if (superImpose.Attribute((XName)"Source").Value == id)
                {
                    var parentAttribute = superImpose.Attribute((XName)"Parent");
                    return parentAttribute != null ? parentAttribute.Value : string.Empty;
                }
            }
            throw new ModelParserException();
        }

        /// <summary>
        /// An instance counts as dropped on the root when its Superimpose has no Parent or an empty
        /// one; the same exceptions as in InstanceParentPathUnderSuperimposition apply.
        /// </summary>
        public bool IsInstanceDroppedOnRoot(XElement instance)
        {
            return string.IsNullOrEmpty(InstanceParentPathUnderSuperimposition(instance));
        }

        internal void VerifySoftwareInstanceDoesNotReferToEnvoysUnderNullTarget()
        {
            var nullTarget = NullTarget;
            var contentLookup = GetAllContents(true);

            foreach (var instanceMapping in GenerateFileReferenceIdToInstanceMap())
            {
                var envoyId = instanceMapping.Key;
                var fileReferenceInstance = instanceMapping.Value;
                var dropLocationIsNull = IsInstanceDroppedOnRoot(fileReferenceInstance);

                if (contentLookup.TryGetValue(envoyId, out var contents))
                {
                    if (contents.Name == SourceFileReferenceXName || contents.Name == EmbeddedDefinitionReferenceXName || contents.Name == FileReferenceXName)
                    {
                        var isUnderNull = contents.Ancestors().Any(x => x == nullTarget);
                    }
                }
            }
        }

        /// <summary>
        /// Set only by the constructor. The four properties below are found from it there and stay
        /// null when absent.
        /// </summary>
        public XElement Root { get; private set; }

        public XElement Project { get; private set; }

        public XElement EnvoyFacadeManager { get; private set; }

        public XElement MappingManager { get; private set; }

        public XElement Superimposition { get; private set; }

        /// <summary>
        /// Scans every NameScopingEnvoy on each read until one classifies as NullTarget; with no
        /// break, the last match in document order is kept. Once found it is cached, and
        /// TargetEnvoys and CreateNullTarget also fill the same field.
        /// </summary>
        public XElement NullTarget
        {
            get
            {
                if(_nullTarget == null)
                {
                    foreach (var nameScopingEnvoy in Root.Descendants(NameScopingEnvoyXName))
                    {
                        if (GetTargetType(nameScopingEnvoy) == TargetType.NullTarget)
                            _nullTarget = nameScopingEnvoy;
                    }
                }
                return _nullTarget;
            }
        }

        /// <summary>
        /// Built once and cached, so later changes to the document are not reflected. Envoys
        /// classified as Unknown are left out, and a NullTarget envoy is stored as the null target
        /// instead of in the dictionary.
        /// </summary>
        public IDictionary<XElement, TargetType> TargetEnvoys
        {
            get
            {
                if (_targetEnvoys == null)
                {
                    _targetEnvoys = new Dictionary<XElement, TargetType>();
                    foreach (var nameScopingEnvoy in Root.Descendants(NameScopingEnvoyXName))
                    {
                        var target = GetTargetType(nameScopingEnvoy);
                        if (target == TargetType.NullTarget)
                            _nullTarget = nameScopingEnvoy;
                        else if (target != TargetType.Unknown)
                            _targetEnvoys[nameScopingEnvoy] = target;
                    }

                    foreach (var env in _targetEnvoys.Keys)
                    {
                        // AncestorsAndSelf yields the nearest element first, so Reverse puts the
                        // outermost NameScopingEnvoy first: a target "FPGA" inside "Host" becomes
                        // ":Host:FPGA". Every NameScopingEnvoy on that chain must have a Name
                        // attribute.
                        var everything = env.AncestorsAndSelf(NameScopingEnvoyXName)
                            .Select(nameScopingEnvoy => nameScopingEnvoy.Attribute((XName)"Name").Value).Reverse();
                        var envoysFullName = ":" + string.Join(":", everything);
                        _fullNameToTarget[envoysFullName] = env;
                    }
                }
                return _targetEnvoys;
            }
        }

        /// <summary>
        /// Keys compare case-insensitively under the current culture, and duplicate full names keep
        /// the last target written.
        /// </summary>
        private readonly Dictionary<string, XElement> _fullNameToTarget = new Dictionary<string, XElement>(StringComparer.CurrentCultureIgnoreCase);
        /// <summary>
        /// Zero means the counter has not yet been seeded from the document; see GetNextId.
        /// </summary>
        private uint _maxId;
        private Dictionary<XElement, TargetType> _targetEnvoys;
        private XElement _nullTarget;
        private Dictionary<string, XElement> _allIdToContents;

        /// <summary>
        /// Treats two envoys as equal when their Name attributes match, so a set using it keeps one
        /// element per name. GetHashCode gives 0 for a null element or a missing Name, while Equals
        /// expects both non-null elements to carry a Name.
        /// </summary>
        internal class CompareEnvoyByName : IEqualityComparer<XElement>
        {
            public bool Equals(XElement x, XElement y)
            {
                if (ReferenceEquals(x, y))
                    return true;

                if (x == null || y == null)
                    return false;

                return x.Attribute((XName)"Name").Value == y.Attribute((XName)"Name").Value;
            }

            public int GetHashCode(XElement obj)
            {
                if (obj == null)
                    return 0;
                var name = obj.Attribute((XName)"Name")?.Value;

                return name != null ? name.GetHashCode() : 0;
            }
        }

        /// <summary>
        /// A Superimpose element that links an instance Id (Source) to the process path it is
        /// placed under (Parent); it gets no Id of its own.
        /// </summary>
        public class XSuperimpose : XElement
        {
            public XSuperimpose(string sourceInstanceId, string fullParentProcessPath)
                : base(SuperimposeXName)
            {
                SetAttributeValue((XName)"Source", sourceInstanceId);
                SetAttributeValue((XName)"Parent", fullParentProcessPath);
            }
        }

        internal class TargetOrSoftwareInstanceInfo
        {
            /// <summary>
            /// Walks the instance's Symbols in order and returns info for the first one whose envoy
            /// id resolves. It looks first among targetEnvoys, which marks the instance a target,
            /// then among each target's source files, which records that target as the owner.
            /// Symbols without an identifier are skipped, and null comes back when nothing
            /// resolves. Each resolving Symbols must carry a Path, and every element searched must
            /// carry an Id.
            /// </summary>
            public static TargetOrSoftwareInstanceInfo CreateTargetOrSoftwareInstanceInfo(XElement instance, XElement[] targetEnvoys, IDictionary<XElement, XElement[]> targetSourceFiles)
            {
                XElement owningEnvoy = null;
                foreach (var symbolContent in instance.Elements(SymbolsXName))
                {
                    var envoyIdAttribute = symbolContent.Attribute(ProcessAssociatedIdentifierXName);
                    if (envoyIdAttribute != null)
                    {
                        var alias = string.Empty;
                        var aliasAttribute = symbolContent.Attribute(AliasXName);
                        if (aliasAttribute != null)
                            alias = aliasAttribute.Value;

                        var path = symbolContent.Attribute(ProxyPathXName).Value;
                        var envoyId = envoyIdAttribute.Value;
                        var envoy = targetEnvoys.FirstOrDefault(x => x.Attribute((XName)"Id").Value == envoyId);
                        var isTarget = envoy != null;
                        if (!isTarget)
                        {
                            foreach (var targetSourceFile in targetSourceFiles)
                            {
                                envoy = targetSourceFile.Value.Where(x => x.Attribute((XName)"Id").Value == envoyId).Select(x => x).FirstOrDefault();
                                if (envoy != null)
                                {
                                    owningEnvoy = targetSourceFile.Key;
                                    break;
                                }
                            }
                        }

                        if (envoy != null)
                        {
                            // Checks that a target is never a software instance and a software
                            // instance is never a target.
                            Log.Assert(3410208609u, isTarget==!IsSoftwareInstance(instance), "software can not be target");
                            return new TargetOrSoftwareInstanceInfo(instance, envoy, alias, path, isTarget, owningEnvoy);
                        }
                    }
                }
                return null;
            }

            public XElement Instance { get; private set; }

            public string Id { get; private set; }

            public string Path { get; private set; }

            public string AliasName { get; private set; }

            public XElement Envoy { get; private set; }

            public bool IsTarget { get; private set; }

            public XElement OwningTargetEnvoy { get; private set; }

            /// <summary>
            /// Id is read from the instance here, so the instance must carry an Id attribute.
            /// </summary>
            private TargetOrSoftwareInstanceInfo(XElement instance, XElement envoy, string aliasName, string path, bool isTarget, XElement owningTargetEnvoy)
            {
                Instance = instance;
                Id = instance.Attribute((XName)"Id").Value;
                Envoy = envoy;
                Path = path;
                AliasName = aliasName;
                IsTarget = isTarget;
                OwningTargetEnvoy = owningTargetEnvoy;
            }
        }

        internal class TargetSuperimposeInfo
        {
            private readonly XElement _targetSuperimpose;
            private readonly XElement _mappingManager;
            private readonly HashSet<string> _softwareAliases;

            /// <summary>
            /// The process path follows the generic "{:/id}" form, so Id "7" and Path "P" give
            /// "{:/7}P". The nearest MappingManager ancestor of the superimpose is kept for adding
            /// new instances, and First throws if there is none.
            /// </summary>
            private TargetSuperimposeInfo(XElement targetSuperimpose, TargetOrSoftwareInstanceInfo targetInstance, HashSet<string> softwareAliases)
            {
                Verifier.VerifyArgumentIsNotNull(targetSuperimpose, "targetSuperimpose");
                Verifier.VerifyArgumentIsNotNull(targetInstance, "targetInstance");
                _targetSuperimpose = targetSuperimpose;
                TargetInstance = targetInstance;
                TargetProcessPath = "{:/" + targetInstance.Id + "}" + targetInstance.Path;
                TargetEnvoy = targetInstance.Envoy;
                _mappingManager = targetSuperimpose.Ancestors().First(x => x.Name == MappingManagerXName);
                _softwareAliases = softwareAliases;
            }

            public XElement TargetEnvoy { get; private set; }

            public TargetOrSoftwareInstanceInfo TargetInstance { get; private set; }

            public string TargetProcessPath { get; private set; }

            public HashSet<string> SoftwareAliases
            {
                get { return _softwareAliases; }
            }

            /// <summary>
            /// Returns info only when the Superimpose's Source names a known instance that is a
            /// target. The alias set then holds the aliases of all software infos owned by that
            /// target's envoy, so software that is already placed can be detected. Other
            /// superimposes give null.
            /// </summary>
            public static TargetSuperimposeInfo GetIfTargetSuperimposeInfo(XElement superimpose,
                IDictionary<string, TargetOrSoftwareInstanceInfo> instancesByIdentifier)
            {
                Log.Assert(208364648u, superimpose.Name == SuperimposeXName, "invalid superimpose");
                var instanceId = superimpose.Attribute((XName)"Source").Value;
                TargetOrSoftwareInstanceInfo instanceInfo;
                if (instancesByIdentifier.TryGetValue(instanceId, out instanceInfo))
                {
                    if (instanceInfo.IsTarget)
                    {
                        var aliases = instancesByIdentifier.Values.Where(x => !x.IsTarget && x.OwningTargetEnvoy == instanceInfo.Envoy)
                            .Select(x => x.AliasName).ToHashSet();
                        return new TargetSuperimposeInfo(superimpose, instanceInfo, aliases);
                    }
                }
                return null;
            }

            /// <summary>
            /// The alias check comes first, so a duplicate throws before any id is used. A new
            /// instance is then put first under the mapping manager, and a Superimpose linking it
            /// to this target's process path is appended to the target superimpose. The alias is
            /// recorded, so a second call with the same alias throws.
            /// </summary>
            public void SuperimposeExistingSoftware(XElement sourceFileEnvoy, bool turnOffVisibility,
                Func<uint> getId)
            {
                var aliasName = QualifiedName.Parse(sourceFileEnvoy.Attribute((XName)"Name").Value).Last;
                // Only Target Supports two instances pointing to the same source file using different aliases
                if (_softwareAliases.Contains(aliasName))
                    throw new ModelParserException("Software is already superimposed under this target");
                // Null means the envoy's type maps to no catalog or top-level process, and that is
                // treated as a parse error.
                var instance = XSourceFileInstance.GenerateXSourceFileInstance(getId, sourceFileEnvoy, turnOffVisibility);
                if (instance == null)
                    throw new ModelParserException();
                _mappingManager.AddFirst(instance);
                var superImpose = new XSuperimpose(instance.Attribute((XName)"Id").Value, TargetProcessPath);
                _targetSuperimpose.Add(superImpose);
                _softwareAliases.Add(aliasName);
            }
        }

        /// <summary>
        /// Builds a default component reference holding a ComponentDefinition with a compiler
        /// symbol table and a Default configuration that has its own symbol table. The reference
        /// attaches itself to nullTarget during construction. Four ids are drawn in order: the
        /// reference, the outer symbol table, the configuration and the inner symbol table. So
        /// after id 20 they become 21, 22, 23 and 24. The bindings hold five distinct keywords,
        /// since EmbeddedReference is repeated.
        /// </summary>
        internal class XDefaultComponent : XEmbeddedDefinitionReference
        {
            internal XDefaultComponent(Func<uint> getNextId, string name, XElement nullTarget)
                : base(
                    getNextId, "ComponentDefinition",
                    name,
                    new[]
                    {
                        "ComponentDefinition", "NationalInstruments.Component.Moc",
                        "EmbeddedReference"
                    })
            {
                Add(new XDefaultComponentDefinition(getNextId));
                nullTarget.Add(this);
            }

            /// <summary>
            /// Not an XContent, so this element takes no Id; its DefaultConfigurationName matches
            /// the configuration's Name below.
            /// </summary>
            private class XDefaultComponentDefinition : XElement
            {
                internal XDefaultComponentDefinition(Func<uint> getNextId) : base(ComponentDefinitionXName)
                {
                    SetAttributeValue((XName)"DefaultConfigurationName", DefaultConfigurationNameConstant);
                    var defaultComponentSymbolTble = new XCompilerSymbolTable(getNextId);
                    Add(defaultComponentSymbolTble);
                    Add(new DefaultComponentConfiguration(getNextId));
                }
            }

            private class DefaultComponentConfiguration : XContent
            {
                internal DefaultComponentConfiguration(Func<uint> getNextId)
                    : base(getNextId, ComponentConfigurationXName)
                {
                    var defaultComponentSymbolTable = new XCompilerSymbolTable(getNextId);
                    Add(defaultComponentSymbolTable);
                    SetAttributeValue((XName)"Name", DefaultConfigurationNameConstant);
                }
            }

            /// <summary>
            /// An empty CompilerSymbolTable element that carries only an Id.
            /// </summary>
            private class XCompilerSymbolTable : XContent
            {
                private static readonly XName CompilerSymbolTableXName = XName.Get("CompilerSymbolTable",
                    PlatformFrameworkNamespaceName);

                internal XCompilerSymbolTable(Func<uint> getNextId) : base(getNextId, CompilerSymbolTableXName)
                {
                }
            }
        }
    }
}
