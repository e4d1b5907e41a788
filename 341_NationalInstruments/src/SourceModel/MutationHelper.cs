/*
 * Locates and builds the XML nodes that describe targets, software instances and superimpose links
 * inside a project tree that is being changed. A MutationHelper wraps one root element, and its
 * constructor finds the Project, EnvoyFacadeManager, MappingManager and Superimposition once;
 * later members read those cached elements. Target envoys, the null target and an id-to-content
 * map are scanned only on first use and kept in fields, so code that edits the tree afterwards
 * must request a rescan or use a member that clears the cache. The nested XElement subclasses
 * build new Instance, Symbols, Superimpose and default component nodes, all drawing ids from one
 * counter passed in as a Func<uint>. The static helpers classify project files by version info,
 * map model definition types to catalog names, and check the mapping manager layout in debug
 * builds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Find or generate general targets, superimpose nodes and instance nodes in the mutated xml
    /// </summary>
    internal sealed class MutationHelper
    {
        /// <summary>
        /// Namespace shared by the project, envoy and file reference names below; the component,
        /// build specification and configuration names use ComponentConfigurationNamespaceName
        /// instead.
        /// </summary>
        public const string PlatformFrameworkNamespaceName = "http://www.ni.com/PlatformFramework";
        public const string ComponentConfigurationNamespaceName = "http://www.ni.com/GComponent.xsd";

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
        /// The Id attribute has no namespace, so it matches the plain Id attribute that XContent
        /// writes and that the id lookups in this class compare against.
        /// </summary>
        public static readonly XName IdAttribute = XName.Get("Id");

        /// <summary>
        /// Instance, Symbols and Superimpose share one namespace; these are the node kinds this
        /// helper reads under the mapping manager and creates through XInstance, XSymbols and
        /// XSuperimpose.
        /// </summary>
        public static readonly XName InstanceXName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName SymbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName SuperimposeXName = XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName ProcessAssociatedIdentifierXName = XName.Get("Process.AssociatedIdentifier", "http://www.ni.com/SystemDesigner/SystemModel");
        public static readonly XName ContentReferenceXName = XName.Get("ContentReference", PlatformFrameworkNamespaceName);
        public static readonly XName ComponentConfigurationXName = XName.Get("ComponentConfiguration", ComponentConfigurationNamespaceName);

        public const string DefaultComponentNameConstant = "Default\\ Component";
        public const string ComponentDefinitionStringConstant = "NationalInstruments.MocCommon.Modeling.ComponentDefinition";
        public const string ModelDefinitionTypeAttributeName = "ModelDefinitionType";
        public const string OverridingModelDefinitionTypeName = "OverridingModelDefinitionType";
        public const string BindingsAttributeName = "Bindings";
        public const string DefaultConfigurationNameConstant = "Default";
        public const string DefaultBuildSpecNameConstant = "Interactive";
        /// <summary>
        /// Catalog names use the "{namespace}LocalName" form that XName.Get parses, which lets
        /// IsInstanceOfCatalogItem compare an Instance Source value as an XName. Each matching
        /// top-level process path puts the catalog name in square brackets before the local name,
        /// and TopLevelProcessName maps the first form to the second.
        /// </summary>
        public const string VICatalogName = "{http://www.ni.com/SystemDesigner/Vi}Process.Vi";
        public const string VITopLevelProcessOfCatalog = "[{http://www.ni.com/SystemDesigner/Vi}Process.Vi]Process.Vi";
        public const string GResourceCatalogName = "{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource";
        public const string GResourceTopLevelProcessOfCatalog = "[{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource]Process.GResource";
        public const string HtmlVICatalogItemName = "{http://www.ni.com/SystemDesigner/HTMLVi}TopLevelHTMLViCatalogItem";
        public const string HtmlVICatalogTopLevelProcessPath = "[{http://www.ni.com/SystemDesigner/HTMLVi}TopLevelHTMLViCatalogItem]TopLevelHTMLViCatalogItem";
        public const string DspdCatalogItemName = "{http://www.ni.com/SystemDesigner/Dsp}Process.Dspd";
        public const string DspdCatalogTopLevelProcessPath = "[{http://www.ni.com/SystemDesigner/Dsp}Process.Dspd]Process.Dspd";
        public const string CCodeHeaderCatalogName = "{http://www.ni.com/SystemDiagram/CCode/SystemModel}Process.CCodeHeader";
        public const string CCodeHeaderTopLevelProcessPath = "[{http://www.ni.com/SystemDiagram/CCode/SystemModel}Process.CCodeHeader]Process.CCodeHeader";
        public const string CCodeSourceCatalogItemName = "{http://www.ni.com/SystemDiagram/CCode/SystemModel}Process.CCodeSource";
        public const string CCodeSourceTopLevelProcessPath = "[{http://www.ni.com/SystemDiagram/CCode/SystemModel}Process.CCodeSource]Process.CCodeSource";
        public const string MScriptCatalogItemName = "{http://www.ni.com/SystemDiagram/MScript/SystemModel}Process.MScript";
        public const string MScriptTopLevelProcessPath = "[{http://www.ni.com/SystemDiagram/MScript/SystemModel}Process.MScript]Process.MScript";
        public const string TypedefCatalogName = "{http://www.ni.com/SystemDesigner/Typedef}Process.Typedef";
        public const string TypedefTopLevelProcessPath = "[{http://www.ni.com/SystemDesigner/Typedef}Process.Typedef]Process.Typedef";
        public const string SclVICatalogName = "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi";
        public const string SclVITopLevelProcessPath = "[{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SclVi]Process.SclVi";
        public const string ExternalIpCatalogName = "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LVIP";
        public const string ExternalIpTopLevelProcessPath = "[{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LVIP]Process.LVIP";
        public const string SharedResourceCollectionName = "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection";
        public const string DllLibraryName = "{http://www.ni.com/SystemDesigner/DllLibrary/SystemModel}Process.DllLibrary";
        public const string LibraryComponentName = "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.LibraryComponent";
        public const string ApplicationComponentName = "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.ApplicationComponent";
        /// <summary>
        /// Path attribute on a Symbols element; XSymbols stores the top-level process path in it,
        /// and TargetOrSoftwareInstanceInfo reads it back as Path.
        /// </summary>
        public static readonly XName ProxyPathXName = XName.Get("Path", "http://www.ni.com/Core/Proxy");
        public static readonly XName AliasXName = XName.Get("Process.AliasName", "http://www.ni.com/SystemDesigner/SystemModel");
        public static readonly XName VisibleSymbolXName = XName.Get("Process.Visible", "http://www.ni.com/SystemDesigner/SystemModel");
        public static readonly XName ShowInDiagramSymbolXName = XName.Get("ShowInDiagram", "http://www.ni.com/SystemDesigner/MetaDiagram");
        public static readonly XName ShowInPaletteSymbolXName = XName.Get("ShowInPalette", "http://www.ni.com/SystemDesigner/SystemDiagram");
        public static readonly XName SuperimpositionXName = XName.Get("Superimposition", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName MappingManagerXName = XName.Get("MappingManager", "http://www.ni.com/SystemDesigner/SystemModelCore");
        public static readonly XName EnvoyManagerXName = XName.Get("EnvoyFacadeManager", "http://www.ni.com/SystemDesigner/EnvoyManagement");
        /// <summary>
        /// Zero means the counter has not been seeded yet; GetNextId_DoNotCallInNewMutations seeds
        /// it from the tree on the first call and increments it on every call.
        /// </summary>
        private uint _maxId;

        /// <summary>
        /// Cache built by the TargetEnvoys getter and null until that getter first runs; it is
        /// never rebuilt, so target envoys added later are not seen.
        /// </summary>
        private Dictionary<XElement, TargetType> _targetEnvoys;
        /// <summary>
        /// Filled only by the TargetEnvoys getter, keyed by colon-joined envoy names and compared
        /// case-insensitively under the current culture; FindMirrorTarget reads it and so depends
        /// on TargetEnvoys having been read first.
        /// </summary>
        private readonly Dictionary<string, XElement> _fullNameToTarget = new Dictionary<string, XElement>(StringComparer.CurrentCultureIgnoreCase);
        /// <summary>
        /// Set by the NullTarget getter, by the TargetEnvoys scan or by CreateNullTarget, whichever
        /// runs first.
        /// </summary>
        private XElement _nullTarget;
        /// <summary>
        /// Cache owned by GetAllContents; RemoveSoftwareInstanceWithInvalidEnvoyIds sets it back to
        /// null after removing nodes so the next read rebuilds it.
        /// </summary>
        private Dictionary<string, XElement> _allIdToContents;

        /// <summary>
        /// Create a MutationHelper instance
        /// </summary>
        public MutationHelper(XElement rootElement)
        {
            // Each step of this chain yields null when the element before it is missing, so any of
            // these properties can be null for a root that has no project mapping manager. Project
            // and the last two are direct children, while EnvoyFacadeManager may sit at any depth
            // below Project. Members that dereference MappingManager or Superimposition need them
            // to be present.
            Root = rootElement;
            Project = Root.Element(XName.Get("Project", PlatformFrameworkNamespaceName));
            EnvoyFacadeManager = Project == null ? null : Project.Descendants(EnvoyManagerXName).FirstOrDefault();
            MappingManager = EnvoyFacadeManager == null ? null : EnvoyFacadeManager.Element(MappingManagerXName);
            Superimposition = MappingManager == null ? null : MappingManager.Element(SuperimpositionXName);
        }

        /// <summary>
        /// Returns true only when the root's SourceModelFeatureSet has a ParsableNamespace child
        /// whose Name attribute equals namespaceName exactly.
        /// </summary>
        public static bool HasParsableNamespace(XElement rootElement, string namespaceName)
        {
            // The null-conditional yields null when there is no feature set, which returns false;
            // a feature set with no ParsableNamespace children gives an empty sequence, and Any
            // then returns false as well.
            var parsableNamespaces = GetSourceModelFeatureSet(rootElement)?.Elements(XName.Get("ParsableNamespace", PlatformFrameworkNamespaceName));
            if (parsableNamespaces == null)
            {
                return false;
            }
            return parsableNamespaces.Any(ns => ns.Attribute("Name")?.Value == namespaceName);
        }

        /// <summary>
        /// Requires a project file, then accepts either an application name that contains one of
        /// three product substrings or a declared parsable desktop system model namespace.
        /// </summary>
        public static bool IsLabVIEWProject(XElement rootElement)
        {
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var appVersionInfo = GetApplicationVersionInfo(rootElement);
            var appName = appVersionInfo?.Attribute("Name")?.Value;
            // String.Contains compares ordinally and is case-sensitive, so the substrings must
            // appear with exactly this casing.
            if (!string.IsNullOrEmpty(appName)
                && (appName.Contains("LabVIEW") || appName.Contains("DAQExpress") || appName.Contains("NI Measure")))
            {
                return true;
            }

            return HasParsableNamespace(rootElement, "http://www.ni.com/SystemDesigner/Desktop/SystemModel");
        }

        /// <summary>
        /// Matches the exact application name plus a "1.0." version prefix; for example "1.0.3"
        /// matches, while "1.01" and "10.0.1" do not.
        /// </summary>
        public static bool IsCardAProject(XElement rootElement)
        {
            var appInfo = GetApplicationVersionInfo(rootElement);
            // CARD A is defined by UD and DAQ V1
            return ApplicationVersionInfoHasMatchingNameAndVersion(appInfo, "LabVIEW NXG", "1.0.")
                || ApplicationVersionInfoHasMatchingNameAndVersion(appInfo, "DAQExpress", "1.0.");
        }

        /// <summary>
        /// A "2.0." version of the named suite is accepted first; otherwise either of two parsable
        /// namespaces is enough, whatever the version info says.
        /// </summary>
        public static bool IsCommunications20Project(XElement rootElement)
        {
            var appVersionInfo = GetApplicationVersionInfo(rootElement);
            if (ApplicationVersionInfoHasMatchingNameAndVersion(appVersionInfo, "LabVIEW Communications System Design Suite", "2.0."))
            {
                return true;
            }

            return HasParsableNamespace(rootElement, "http://www.ni.com/LabVIEW.FPGA")
                || HasParsableNamespace(rootElement, "http://www.ni.com/SystemDesigner/Usrp/SystemModel");
        }

        /// <summary>
        /// Find, and return, the project's SourceModelFeatureSet
        /// </summary>
        private static XElement GetSourceModelFeatureSet(XElement rootElement)
        {
            // Only direct children of the root are searched and the first match is used, so a
            // feature set nested deeper is not found.
            return rootElement.Elements(XName.Get("SourceModelFeatureSet", PlatformFrameworkNamespaceName)).FirstOrDefault();
        }

        /// <summary>
        /// Find, and return, the project's Application Version Information
        /// </summary>
        private static XElement GetApplicationVersionInfo(XElement rootElement)
        {
            var featureSet = GetSourceModelFeatureSet(rootElement);
            if (featureSet == null)
            {
                return null;
            }

            return featureSet.Elements(XName.Get("ApplicationVersionInfo", PlatformFrameworkNamespaceName)).FirstOrDefault();
        }

        /// <summary>
        /// Returns false when the info element is null, when its Name differs from name under exact
        /// comparison, or when it has no Version attribute; otherwise the result is the version
        /// prefix test.
        /// </summary>
        private static bool ApplicationVersionInfoHasMatchingNameAndVersion(XElement appVersionInfo, string name, string version)
        {
            if (appVersionInfo?.Attribute("Name")?.Value != name)
            {
                return false;
            }
            var appVersion = appVersionInfo?.Attribute("Version")?.Value;
            if (appVersion == null)
            {
                return false;
            }
            return appVersion.StartsWith(version);
        }

        /// <summary>
        /// Find system diagram definition reference in rootElement
        /// </summary>
        public static XElement FindSystemDiagramDefinitionReference(XElement rootElement)
        {
            // Descendants walks the whole tree in document order, so this returns the first
            // qualifying EmbeddedDefinitionReference or null when there is none.
            return rootElement.Descendants(EmbeddedDefinitionReferenceXName).FirstOrDefault(IsSystemDiagramDefinitionReference);
        }

        private static bool IsSystemDiagramDefinitionReference(XElement element)
        {
            // Reads the ModelDefinitionType attribute directly and so ignores any
            // OverridingModelDefinitionType attribute, which ModelDefinitionType() would honour.
            return element.Attribute(ModelDefinitionTypeAttributeName)?.Value == "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition";
        }

        /// <summary>
        /// Find a corresponding envoy
        /// </summary>
        public static XElement FindNamescopingEnvoy(XElement parent, string id)
        {
            // A null or empty id returns null without scanning; otherwise only direct
            // NameScopingEnvoy children of parent are compared by their Id attribute.
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            return parent.Elements(NameScopingEnvoyXName).FirstOrDefault(e => e.Attribute(IdAttribute)?.Value == id);
        }

        #region XElement Class Definitions
        //Shared id pool
        public abstract class XContent : XElement
        {
            private readonly Func<uint> _getNextId;

            /// <summary>
            /// The constructor takes one id for this element and keeps the delegate, so builders of
            /// child nodes can draw further ids from the same counter through GetNextId.
            /// </summary>
            protected XContent(Func<uint> getNextId, XName name) : base(name)
            {
                // Invariant formatting writes the number as plain digits, for example 1234 rather
                // than "1,234", so ids compare equal to the strings stored elsewhere in the tree.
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

        public abstract class XEmbeddedDefinitionReference : XContent
        {
            private string _name;
            private readonly HashSet<string> _bindingKeywords = new HashSet<string>();

            /// <summary>
            /// The three envoy keywords are always added before the caller's keywords, and each
            /// addition rewrites the Bindings attribute from the whole keyword set.
            /// </summary>
            protected XEmbeddedDefinitionReference(Func<uint> getNextId, string modelDefinitionType, string name, string[] bindingKeyWords) : base(getNextId, EmbeddedDefinitionReferenceXName)
            {
                Name = name;
                SetAttributeValue(ModelDefinitionTypeAttributeName, modelDefinitionType);

                AddBindingKeywords("Envoy", "DefinitionReference", "EmbeddedReference");
                AddBindingKeywords(bindingKeyWords);
            }

            internal string Name
            {
                get { return _name; }
                // A null or empty name is kept in the field but no Name attribute is written, so
                // the element then has no Name attribute.
                private set
                {
                    _name = value;
                    if (!string.IsNullOrEmpty(_name))
                    {
                        SetAttributeValue("Name", value);
                    }
                }
            }

            /// <summary>
            /// Keywords are held in a HashSet, so repeats collapse; "EmbeddedReference", for
            /// example, is passed both here and by XDefaultComponent yet appears once in the joined
            /// Bindings value.
            /// </summary>
            private void AddBindingKeywords(params string[] keywordsToAdd)
            {
                _bindingKeywords.AddRange(keywordsToAdd);
                SetAttributeValue(BindingsAttributeName, string.Join(",", _bindingKeywords.ToArray()));
            }
        }

        internal sealed class XDefaultComponent : XEmbeddedDefinitionReference
        {
            /// <summary>
            /// Constructing this element also inserts it under nullTarget, so nullTarget must be
            /// non-null. Ids are drawn in constructor order: the component, the definition's symbol
            /// table, the configuration, then the configuration's symbol table, four in all.
            /// </summary>
            internal XDefaultComponent(Func<uint> getNextId, string name, XElement nullTarget)
                : base(getNextId, "ComponentDefinition", name, new[] { "ComponentDefinition", "NationalInstruments.Component.Moc", "EmbeddedReference" })
            {
                Add(new XDefaultComponentDefinition(getNextId));
                nullTarget.Add(this);
            }

            /// <summary>
            /// Derives from XElement rather than XContent, so the definition element carries no Id
            /// of its own.
            /// </summary>
            private sealed class XDefaultComponentDefinition : XElement
            {
                internal XDefaultComponentDefinition(Func<uint> getNextId)
                    : base(ComponentDefinitionXName)
                {
                    // This default configuration name equals the Name given to
                    // DefaultComponentConfiguration, since both come from
                    // DefaultConfigurationNameConstant.
                    SetAttributeValue("DefaultConfigurationName", DefaultConfigurationNameConstant);
                    var compilerSymbolTable = new XCompilerSymbolTable(getNextId);
                    Add(compilerSymbolTable);
                    Add(new DefaultComponentConfiguration(getNextId));
                }
            }

            private sealed class DefaultComponentConfiguration : XContent
            {
                internal DefaultComponentConfiguration(Func<uint> getNextId)
                    : base(getNextId, ComponentConfigurationXName)
                {
                    var compilerSymbolTable = new XCompilerSymbolTable(getNextId);
                    Add(compilerSymbolTable);
                    SetAttributeValue("Name", DefaultConfigurationNameConstant);
                }
            }

            private sealed class XCompilerSymbolTable : XContent
            {
                /// <summary>
                /// An empty element whose only attribute is the Id that XContent assigns.
                /// </summary>
                internal XCompilerSymbolTable(Func<uint> getNextId)
                    : base(getNextId, _compilerSymbolTableXName)
                {
                }

                private static readonly XName _compilerSymbolTableXName = XName.Get("CompilerSymbolTable", PlatformFrameworkNamespaceName);
            }
        }

        public class XInstance : XContent
        {
            /// <summary>
            /// Source holds the catalog name string; IsSoftwareInstance and IsInstanceOfCatalogItem
            /// classify instances by this value.
            /// </summary>
            public XInstance(Func<uint> getNextId, string catalogName) : base(getNextId, InstanceXName)
            {
                SetAttributeValue("Source", catalogName);
            }

            /// <summary>
            /// Returns true only for Instance elements in the system model core namespace whose
            /// Source value, parsed by XName.Get, equals catalogItemName; elements with another
            /// name or no Source return false.
            /// </summary>
            public static bool IsInstanceOfCatalogItem(XElement element, XName catalogItemName)
            {
                if (element.Name == XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore"))
                {
                    var source = element.Attribute(XName.Get("Source"));
                    if (source != null)
                    {
                        return XName.Get(source.Value) == catalogItemName;
                    }
                }
                return false;
            }
        }

        public class XSymbols : XElement
        {
            public XSymbols(string systemModelContentPath) : base(SymbolsXName)
            {
                // A null or whitespace path throws ModelParserException, so every Symbols element
                // built here carries a Path.
                if (string.IsNullOrWhiteSpace(systemModelContentPath))
                {
                    throw new ModelParserException();
                }
                SetAttributeValue(ProxyPathXName, systemModelContentPath);
            }
        }

        public class XSourceFileInstance : XInstance
        {
            /// <summary>
            /// Maps the envoy's model definition type to a catalog name and then to its top-level
            /// process path; a VirtualInstrument envoy, for example, gives VICatalogName and then
            /// VITopLevelProcessOfCatalog. When a type has no catalog mapping, the method returns
            /// null rather than throwing.
            /// </summary>
            public static XSourceFileInstance GenerateXSourceFileInstance
                (Func<uint> getNextId, XElement envoy, bool turnOffVisibility)
            {
                // CatalogName throws ModelParserException when the envoy has no model definition
                // type at all; an unmapped type yields an empty string and the null return below.
                var catalogName = CatalogName(envoy);
                var topLevelProcessName = TopLevelProcessName(catalogName);
                if (string.IsNullOrEmpty(catalogName) || string.IsNullOrEmpty(topLevelProcessName)) return null;

                // The envoy must have a Name attribute; the alias is the Last part of the parsed
                // qualified name.
                var nameScopedName = QualifiedName.Parse(envoy.Attribute("Name").Value);
                var aliasName = nameScopedName.Last;
                var xSourceFileInstance = new XSourceFileInstance(getNextId, catalogName, aliasName, envoy.Attribute("Id").Value, topLevelProcessName);

                // The visibility flag is written on the Symbols element that the constructor has
                // just added, so Element(SymbolsXName) always finds it here.
                if (turnOffVisibility)
                {
                    xSourceFileInstance.Element(SymbolsXName).SetAttributeValue(VisibleSymbolXName, false);
                }

                return xSourceFileInstance;
            }

            /// <summary>
            /// The base constructor runs before these checks, so an instance id is already drawn
            /// from the counter even when a missing alias or envoy id then throws
            /// ModelParserException.
            /// </summary>
            public XSourceFileInstance(Func<uint> getNextId, string catalogName, string aliasName, string envoyIdentifier, string topLevelProcessName)
                : base(getNextId, catalogName)
            {
                if (string.IsNullOrEmpty(aliasName))
                {
                    throw new ModelParserException();
                }

                if (string.IsNullOrEmpty(envoyIdentifier))
                {
                    throw new ModelParserException();
                }

                // The Symbols element receives the top-level process path, and the alias and envoy
                // identifier link the instance back to the envoy it was built from.
                var symbols = new XSymbols(topLevelProcessName);
                symbols.SetAttributeValue(AliasXName, aliasName);
                symbols.SetAttributeValue(ProcessAssociatedIdentifierXName, envoyIdentifier);
                Add(symbols);
            }
        }

        /// <summary>
        /// Compare XContent using their attribute values.
        /// </summary>
        internal sealed class CompareEnvoyByName : IEqualityComparer<XElement>
        {
            public bool Equals(XElement x, XElement y)
            {
                // Equals reads the Name attribute without null checks, so two distinct elements
                // without Name throw a NullReferenceException here, while GetHashCode maps such
                // elements to 0.
                if (ReferenceEquals(x, y)) return true;
                if (x == null || y == null) return false;

                // Equality and the hash both use Name only, so elements with the same Name but
                // other differing attributes are treated as duplicates.
                return x.Attribute("Name").Value == y.Attribute("Name").Value;
            }

            public int GetHashCode(XElement obj)
            {
                if (obj == null) return 0;

                var name = obj.Attribute("Name")?.Value;
                // String hashing is ordinal and case-sensitive, which matches the == comparison
                // used in Equals.
                return name == null ? 0 : name.GetHashCode();
            }
        }

        public class XSuperimpose : XElement
        {
            /// <summary>
            /// Source is the id of the superimposed instance and Parent is the full process path it
            /// sits under; the node carries no Id because it does not derive from XContent.
            /// </summary>
            public XSuperimpose(string sourceInstanceId, string fullParentProcessPath) : base(SuperimposeXName)
            {
                SetAttributeValue("Source", sourceInstanceId);
                SetAttributeValue("Parent", fullParentProcessPath);
            }
        }

        internal sealed class TargetOrSoftwareInstanceInfo
        {
            /// <summary>
            /// Walks the instance's Symbols elements in order and returns info for the first one
            /// whose envoy identifier resolves, either to a target envoy (IsTarget true) or to an
            /// element listed under some target's source files (IsTarget false, with that target as
            /// owner). The method returns null when no Symbols element resolves.
            /// </summary>
            public static TargetOrSoftwareInstanceInfo CreateTargetOrSoftwareInstanceInfo
                (XElement instance,
                XElement[] targetEnvoys,
                IDictionary<XElement, XElement[]> targetSourceFiles)
            {
                // Stays null for a target match; it is set only when the envoy is found through
                // the source file lists.
                var owningTargetSourceFile = (XElement)null;
                foreach (var symbol in instance.Elements(SymbolsXName))
                {
                    var envoyIdAttribute = symbol.Attribute(ProcessAssociatedIdentifierXName);
                    if (envoyIdAttribute == null)
                    {
                        continue;
                    }

                    // A Symbols element without an alias attribute gives an empty alias rather
                    // than null.
                    var aliasName = string.Empty;
                    var aliasNameAttribute = symbol.Attribute(AliasXName);
                    if (aliasNameAttribute != null)
                    {
                        aliasName = aliasNameAttribute.Value;
                    }

                    // The Path attribute must be present on every Symbols element that has an
                    // envoy identifier.
                    var path = symbol.Attribute(ProxyPathXName).Value;
                    var envoyId = envoyIdAttribute.Value;
                    // Every element in targetEnvoys must carry an Id attribute, because the
                    // comparison reads its Value directly.
                    var envoy = targetEnvoys.FirstOrDefault(x => x.Attribute(IdAttribute).Value == envoyId);
                    var isTarget = true;
                    if (envoy == null)
                    {
                        //Check whether the envoy is enclosed in a target source file
                        foreach (var keyvaluePair in targetSourceFiles)
                        {
                            envoy = (from x in keyvaluePair.Value where x.Attribute(IdAttribute).Value == envoyId
                                     select x)
                        .FirstOrDefault();
                            // The first dictionary entry whose list holds the id wins, and its key
                            // becomes the owning target.
                            if (envoy != null)
                            {
                                owningTargetSourceFile = keyvaluePair.Key;
                                break;
                            }
                        }
                        // isTarget becomes false even when the source file search finds nothing;
                        // in that case envoy stays null and the loop moves on to the next Symbols
                        // element.
                        isTarget = false;
                    }
                    if (envoy != null)
                    {
                        // A match among target envoys must come from a non-software instance, and
                        // a match inside source files must come from a software instance; a
                        // mismatch trips the assertion.
                        Log.Assert(3410208609, isTarget == (!IsSoftwareInstance(instance)), "software can not be target");
                        return new TargetOrSoftwareInstanceInfo(instance, envoy, aliasName, path, isTarget, owningTargetSourceFile);
                    }
                    else
                    {
                        IsSoftwareInstance(instance);
                    }
                }

                return null;
            }

            private TargetOrSoftwareInstanceInfo(XElement instance, XElement envoy, string aliasName, string path, bool isTarget, XElement owningTargetEnvoy)
            {
                Instance = instance;
                // The instance must carry an Id attribute; it becomes the key that
                // TargetProcessPath and superimpose lookups use.
                Id = instance.Attribute("Id").Value;
                Envoy = envoy;
                Path = path;
                AliasName = aliasName;
                IsTarget = isTarget;
                OwningTargetEnvoy = owningTargetEnvoy;
            }

            public XElement Instance { get; private set; }

            public string Id { get; private set; }

            public string Path { get; private set; }

            public string AliasName { get; private set; }

            public XElement Envoy { get; private set; }

            public bool IsTarget { get; private set; }

            /// <summary>
            /// The source file envoy enclosing this target. Defined only with IsTarget returns false
            /// </summary>
            public XElement OwningTargetEnvoy { get; private set; }
        }

        internal sealed class TargetSuperimposeInfo
        {
            private readonly XElement _targetSuperimpose;
            private readonly XElement _mappingManager;
            private readonly HashSet<string> _softwareAliases;

            /// <summary>
            /// Both arguments are verified as non-null; the alias set is created by
            /// GetIfTargetSuperimposeInfo and kept by reference, and SoftwareAliases exposes that
            /// same set.
            /// </summary>
            private TargetSuperimposeInfo(XElement targetSuperimpose, TargetOrSoftwareInstanceInfo targetInstance, HashSet<string> softwareAliases)
            {
                Verifier.VerifyArgumentIsNotNull(targetSuperimpose, nameof(targetSuperimpose));
                Verifier.VerifyArgumentIsNotNull(targetInstance, nameof(targetInstance));

                _targetSuperimpose = targetSuperimpose;
                TargetInstance = targetInstance;
                // Builds the Parent path used for new Superimpose nodes; an instance Id "42" with
                // Path "P" gives "{:/42}P".
                TargetProcessPath = "{:/" + targetInstance.Id + "}" + targetInstance.Path;
                TargetEnvoy = targetInstance.Envoy;
                // First throws InvalidOperationException when the superimpose node has no
                // MappingManager ancestor; new software instances are inserted into the manager
                // found here.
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
            /// Returns info only when the superimpose Source id maps to a target instance;
            /// otherwise the result is null. The alias set collects every non-target instance whose
            /// OwningTargetEnvoy is the same element as this target's Envoy.
            /// </summary>
            public static TargetSuperimposeInfo GetIfTargetSuperimposeInfo(XElement superimpose, IDictionary<string, TargetOrSoftwareInstanceInfo> instancesByIdentifier)
            {
                Log.Assert(208364648, superimpose.Name == SuperimposeXName, "invalid superimpose");
                // The Source attribute must exist on the superimpose node passed in.
                var sourceId = superimpose.Attribute("Source").Value;
                TargetOrSoftwareInstanceInfo instanceInfo;
                if (instancesByIdentifier.TryGetValue(sourceId, out instanceInfo)
                    && instanceInfo.IsTarget)
                {
                    // ToHashSet collapses repeated aliases and compares them case-sensitively,
                    // matching the Contains check in SuperimposeExistingSoftware.
                    var softwareAliases = (from x in instancesByIdentifier.Values
                                           where !x.IsTarget && x.OwningTargetEnvoy == instanceInfo.Envoy
                                           select x.AliasName)
                                          .ToHashSet();

                    return new TargetSuperimposeInfo(superimpose, instanceInfo, softwareAliases);
                }

                return null;
            }

            /// <summary>
            /// Order of steps: reject a duplicate alias, build the instance, insert it as the
            /// mapping manager's first child, add a Superimpose under the target that points at the
            /// new instance id, then record the alias. Because the duplicate check comes first, a
            /// rejected call draws no id and changes nothing.
            /// </summary>
            public void SuperimposeExistingSoftware(XElement sourceFileEnvoy, bool turnOffVisibility, Func<uint> getId)
            {
                var aliasName = QualifiedName.Parse(sourceFileEnvoy.Attribute("Name").Value).Last;
                if (_softwareAliases.Contains(aliasName))
                {
                    throw new ModelParserException("Software is already superimposed under this target");
                }

                // A null result means the envoy's model definition type has no catalog mapping;
                // this is turned into ModelParserException.
                var softwareInstance = XSourceFileInstance.GenerateXSourceFileInstance(getId, sourceFileEnvoy, turnOffVisibility);
                if (softwareInstance == null)
                {
                    throw new ModelParserException();
                }
                // AddFirst places the new Instance before all existing children of the mapping
                // manager, including the Superimposition element.
                _mappingManager.AddFirst(softwareInstance);

                var superimposeNode = new XSuperimpose(softwareInstance.Attribute("Id").Value, TargetProcessPath);
                _targetSuperimpose.Add(superimposeNode);

                // Recording the alias makes a second call for a source file with the same last
                // name segment throw under this target.
                _softwareAliases.Add(aliasName);
            }
        }
        #endregion

        #region Class Memebers
        public XElement Root { get; private set; }
        public XElement Project { get; private set; }
        public XElement EnvoyFacadeManager { get; private set; }
        public XElement MappingManager { get; private set; }
        public XElement Superimposition { get; private set; }

        /// <summary>
        /// Returns the cached element when one is set; otherwise scans every NameScopingEnvoy, and
        /// because the loop does not stop, the last null target in document order is kept. When
        /// none exists the result is null, nothing is cached, and every read scans again.
        /// </summary>
        public XElement NullTarget
        {
            get
            {
                if (_nullTarget != null) return _nullTarget;
                var nameScopingEnvoys = Root.Descendants(NameScopingEnvoyXName);
                foreach (var nameScopingEnvoy in nameScopingEnvoys)
                {
                    if (GetTargetType(nameScopingEnvoy) == TargetType.NullTarget)
                    {
                        _nullTarget = nameScopingEnvoy;
                    }
                }

                return _nullTarget;
            }
        }

        /// <summary>
        /// Classification produced by GetTargetType; TargetEnvoys keeps envoys of every value here
        /// except Unknown and NullTarget.
        /// </summary>
        public enum TargetType
        {
            Unknown,
            Desktop,
            Fpga,
            FpgaSclSubtarget,
            HlsTarget,
            FpgaHardwareSubtarget,
            NullTarget,
            // The names some mutations give Unknown (target envoys of an unknown type are left out of TargetEnvoys).
            Invalid = Unknown,
            None = Unknown,
            Undefined = Unknown
        }

        /// <summary>
        /// Find and return all target envoys in the project
        /// </summary>
        public IDictionary<XElement, TargetType> TargetEnvoys
        {
            get
            {
                // After the first read the same dictionary is returned, so envoys added to or
                // removed from the tree later are not reflected.
                if (_targetEnvoys != null)
                {
                    return _targetEnvoys;
                }

                // Null targets are recorded in _nullTarget but kept out of the dictionary, and
                // Unknown envoys are skipped; a later null target in document order replaces an
                // earlier one.
                _targetEnvoys = new Dictionary<XElement, TargetType>();
                var nameScopingEnvoys = Root.Descendants(NameScopingEnvoyXName);
                foreach (var nameScopingEnvoy in nameScopingEnvoys)
                {
                    var targetType = GetTargetType(nameScopingEnvoy);
                    if (targetType == TargetType.NullTarget)
                    {
                        _nullTarget = nameScopingEnvoy;
                        continue;
                    }
                    if (targetType == TargetType.Unknown) continue;
                    _targetEnvoys[nameScopingEnvoy] = targetType;
                }

                //for each target, store its full name for future lookup via MirroName hint
                //this step must then be done after we find full list of target envoys
                foreach (var currentTarget in _targetEnvoys.Keys)
                {
                    // AncestorsAndSelf filtered by name keeps only NameScopingEnvoy elements, and
                    // Reverse puts the outermost first; a target "T" inside envoy "P" yields
                    // ":P:T".
                    var namespacedStringPath =
                        currentTarget.AncestorsAndSelf(NameScopingEnvoyXName)
                        .Select(nameScopingEnvoy => nameScopingEnvoy.Attribute("Name").Value).Reverse();
                    var fullShortName = ":" + string.Join(":", namespacedStringPath);
                    // The indexer overwrites on repeated names, and keys compare
                    // case-insensitively, so ":p:t" and ":P:T" share one entry.
                    _fullNameToTarget[fullShortName] = currentTarget;
                }

                return _targetEnvoys;
            }
        }

        /// <summary>
        /// Find type of a specific target
        /// </summary>
        public TargetType GetTargetType(XElement nameScopingEnvoy)
        {
            // Both ModelDefinitionType and Bindings must be present, or the envoy is Unknown; the
            // attribute is read directly, so an override type does not change the result.
            var modelDefinitionType = nameScopingEnvoy.Attribute(ModelDefinitionTypeAttributeName);
            var bindings = nameScopingEnvoy.Attribute(BindingsAttributeName);
            if (modelDefinitionType == null || bindings == null)
            {
                return TargetType.Unknown;
            }

            var bindingsValue = bindings.Value;
            var modelDefinitionTypeValue = modelDefinitionType.Value;
            // For the target model type the first matching substring wins; bindings containing
            // both "NativeTarget" and "Process.FpgaHardwareSubtarget", for example, give Desktop.
            if (modelDefinitionTypeValue == "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel")
            {
                if (bindingsValue.Contains("NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.AlgorithmIntegrationModelDefinition"))
                {
                    return TargetType.HlsTarget;
                }
                else if (bindingsValue.Contains("Process.DesktopHost")
                    || bindingsValue.Contains("InProcessNativeDesktopTarget")
                    || bindingsValue.Contains("NativeTarget"))
                {
                    return TargetType.Desktop;
                }
                else if (bindingsValue.Contains("Process.FpgaHardwareSubtarget"))
                {
                    return TargetType.FpgaHardwareSubtarget;
                }
                else if (bindingsValue.Contains("Process.FpgaSclSubtarget"))
                {
                    return TargetType.FpgaSclSubtarget;
                }
                else if (bindingsValue.Contains("InProcessFPGASimulationTarget"))
                {
                    return TargetType.Fpga;
                }
            }
            else
            {
                // Host target in 14.0,15.0, and CD
                if (modelDefinitionTypeValue == "InProcessNativeDesktopTarget")
                {
                    return TargetType.Desktop;
                }

                // Host target in 16.0
                if (modelDefinitionTypeValue == "NullTarget")
                {
                    return TargetType.NullTarget;
                }
            }

            // A target model whose bindings match none of the substrings, and any other model
            // type, fall through to Unknown.
            return TargetType.Unknown;
        }

        /// <summary>
        /// Get the next unique id
        /// </summary>
        public uint GetNextId_DoNotCallInNewMutations()
        {
            // The first call seeds the counter with the largest content id found in the tree, so a
            // tree whose largest id is 57 gets 58 and then 59; ids written into the tree
            // afterwards by other code are not seen by later calls.
            if (_maxId == 0)
            {
                _maxId = MutationHelpers.FindMaxContentId_DoNotCallInNewMutations(Root);
            }

            ++_maxId;
            return _maxId;
        }

        /// <summary>
        /// Find mirroring target
        /// </summary>
        public XElement FindMirrorTarget(XElement target, out string targetFullName)
        {
            // The out value stays empty when there is no mirror and becomes the MirrorName value
            // when the lookup succeeds.
            targetFullName = string.Empty;
            var mirrorName = target.Attribute("MirrorName");
            if (mirrorName == null)
            {
                // If target does not have MirrorName, it has no mirror target (i.e. this is the case for Host target in 16.0)
                return null;
            }

            var fullName = mirrorName.Value;
            // MirrorName holds a full colon-joined name such as ":P:T"; the dictionary indexer
            // throws KeyNotFoundException when no target with that name was recorded by
            // TargetEnvoys.
            var mirrorTarget = _fullNameToTarget[fullName];
            targetFullName = fullName;
            return mirrorTarget;
        }

        /// <summary>
        /// Create a null target
        /// </summary>
        public XElement CreateNullTarget()
        {
            // The NullTarget getter searches the tree first, so an existing null target is reused
            // and no id is drawn.
            if (NullTarget == null)
            {
                _nullTarget = new XElement(NameScopingEnvoyXName);
                _nullTarget.SetAttributeValue("Name", "NullTarget");
                // A "NullTarget" model definition type is what GetTargetType recognises as
                // TargetType.NullTarget, so later scans find this element.
                _nullTarget.SetAttributeValue(ModelDefinitionTypeAttributeName, "NullTarget");
                _nullTarget.SetAttributeValue(BindingsAttributeName,
                                              "Envoy,DefinitionReference,EmbeddedReference,ScopingEnvoy,NameScopingEnvoy,NullTarget");
                // The id comes from the shared counter, and SetAttributeValue stores the uint as
                // its string form.
                _nullTarget.SetAttributeValue(IdAttribute, GetNextId_DoNotCallInNewMutations());
                // Project must be non-null; the new envoy becomes a direct child of it.
                Project.Add(_nullTarget);
            }

            return _nullTarget;
        }
        #endregion

        #region Static Helpers

        /// <summary>
        /// Get tyoe definition value considering override contract
        /// </summary>
        public static string ModelDefinitionType(XElement element)
        {
            // An OverridingModelDefinitionType attribute takes precedence over
            // ModelDefinitionType; with neither present the result is null.
            var overridingType = element.Attribute(OverridingModelDefinitionTypeName);
            if (overridingType != null)
            {
                return overridingType.Value;
            }
            var definitionType = element.Attribute(ModelDefinitionTypeAttributeName);
            if (definitionType == null)
            {
                return null;
            }

            return definitionType.Value;
        }

        public static string Bindings(XElement element)
        {
            // Returns null, not an empty string, when the Bindings attribute is absent, so callers
            // must null-check before calling Contains.
            var bindings = element.Attribute(BindingsAttributeName);
            if (bindings == null)
            {
                return null;
            }

            return bindings.Value;
        }

        /// <summary>
        /// Get storage path from a file reference
        /// </summary>
        public static string GetStoragePath(XElement fileReference)
        {
            // File and source file references return their StoragePath attribute or an empty
            // string when it is missing.
            if (fileReference.Name == SourceFileReferenceXName || fileReference.Name == FileReferenceXName)
            {
                var storagePath = fileReference.Attribute("StoragePath");
                return storagePath == null ? string.Empty : storagePath.Value;
            }
            // Embedded references reaching this check must carry a ModelDefinitionType attribute;
            // for the MScript definition type the path is read from the child MScriptDefinition
            // element instead.
            if (fileReference.Name == EmbeddedDefinitionReferenceXName
                && fileReference.Attribute(ModelDefinitionTypeAttributeName).Value == "NationalInstruments.MScript.TextCodeDocument.SourceModel.MScriptDefinition")
            {
                var scriptDefinition = fileReference.Element(XName.Get("MScriptDefinition", "http://www.ni.com/MScript"));
                if (scriptDefinition != null)
                {
                    var storagePathAttribute = scriptDefinition.Attribute("StoragePath");
                    if (storagePathAttribute != null)
                    {
                        return storagePathAttribute.Value;
                    }
                }
            }

            // Every other element kind, and an MScript reference without a stored path, yields an
            // empty string.
            return string.Empty;
        }

        /// <summary>
        /// Return true if the direct component of target should be moved under another component
        /// </summary>
        public static bool ShouldMoveToDefaultComponentAndBuildSpec(XElement elementDirectlyUnderTarget)
        {
            var elementDirectlyUnderTargetName = elementDirectlyUnderTarget.Name;
            // Only the four reference element kinds can be moved; any other child of a target
            // stays where it is.
            if (!(elementDirectlyUnderTargetName == SourceFileReferenceXName
                 || elementDirectlyUnderTargetName == EmbeddedDefinitionReferenceXName
                 || elementDirectlyUnderTargetName == FileReferenceXName
                 || elementDirectlyUnderTargetName == EnvoyReferenceXName))
            {
                return false;
            }

            var mocType = ModelDefinitionType(elementDirectlyUnderTarget);
            // The override-aware ModelDefinitionType is used here; elements with no type and three
            // excluded types stay under the target.
            if (string.IsNullOrEmpty(mocType)
                || mocType == "NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"
                 || mocType == "NationalInstruments.ConversionReport.ConversionReport" || mocType == "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition")
            {
                return false;
            }
            var bindings = Bindings(elementDirectlyUnderTarget);
            // A guided help binding also keeps the element in place, whatever its model type.
            if(bindings != null && bindings.Contains("NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Return catalog path for the given sourceFileEnvoy
        /// </summary>
        public static string CatalogName(XElement sourceFileEnvoy)
        {
            // A missing type throws ModelParserException, while a present but unmapped type
            // returns an empty string for the caller to test.
            var mocType = ModelDefinitionType(sourceFileEnvoy);
            if (string.IsNullOrEmpty(mocType))
            {
                throw new ModelParserException();
            }

            switch (mocType)
            {
                case "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument":
                    return VICatalogName;
                case "GResourceDefinition":
                    return GResourceCatalogName;
                case "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel":
                    return DspdCatalogItemName;
                case "CCodeHeaderDefinition":
                    return CCodeHeaderCatalogName;
                case "CCodeSourceDefinition":
                    return CCodeSourceCatalogItemName;
                case "NationalInstruments.MScript.TextCodeDocument.SourceModel.MScriptDefinition":
                    return MScriptCatalogItemName;
                case "NationalInstruments.MocCommon.Modeling.TypeDefinition":
                    return TypedefCatalogName;
                case "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic":
                    return SclVICatalogName;
                case "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition":
                    return ExternalIpCatalogName;
                default:
                    return string.Empty;
            }

        }

        /// <summary>
        /// Retrun top level process path of the given catalog name
        /// </summary>
        public static string TopLevelProcessName(string catalogName)
        {
            // Catalog names without a case here, including the shared resource collection, DLL
            // library, library component and application component names that IsSoftwareInstance
            // accepts, return an empty string.
            switch (catalogName)
            {
                case VICatalogName:
                    return VITopLevelProcessOfCatalog;
                case GResourceCatalogName:
                    return GResourceTopLevelProcessOfCatalog;
                case ExternalIpCatalogName:
                    return ExternalIpTopLevelProcessPath;
                case SclVICatalogName:
                    return SclVITopLevelProcessPath;
                case TypedefCatalogName:
                    return TypedefTopLevelProcessPath;
                case MScriptCatalogItemName:
                    return MScriptTopLevelProcessPath;
                case CCodeSourceCatalogItemName:
                    return CCodeSourceTopLevelProcessPath;
                case CCodeHeaderCatalogName:
                    return CCodeHeaderTopLevelProcessPath;
                case DspdCatalogItemName:
                    return DspdCatalogTopLevelProcessPath;
                case HtmlVICatalogItemName:
                    return HtmlVICatalogTopLevelProcessPath;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// backdrop region is using repository manager to restore software
        /// </summary>
        public static bool IsUnderRepositoryManager(XElement element)
        {
            // AncestorsAndSelf includes the element itself, so a repository manager reference
            // tests true on its own as well as for everything below it.
            return element.AncestorsAndSelf().Any(x => x.Name == EmbeddedDefinitionReferenceXName && ModelDefinitionType(x) == "RepositoryManagerDefinition");
        }

        /// <summary>
        /// Remove instances from the tree.
        /// Caller can choose to remove instances and its superimpose nodes that meet certain criteria
        /// </summary>
        internal void RemoveInstances(HashSet<XElement> instancesToBeDeleted)
        {
            // When any Superimpose Parent starts with "{:", the id prefix becomes ":" instead of
            // the Superimposition Id; the instance id "42" then gives "{:/42}", the same form
            // TargetSuperimposeInfo builds. Superimposition and its Id attribute must exist even
            // when the set passed in is empty.
            var superimposeOnRoot = Superimposition.Descendants(SuperimposeXName).Any(s => s.Attribute("Parent") != null
                                                                          && s.Attribute("Parent").Value.StartsWith("{:", StringComparison.Ordinal));
            var superimpositionId = Superimposition.Attribute("Id").Value;
            if (superimposeOnRoot)
            {
                superimpositionId = ":";
            }
            // Each instance must carry an Id attribute; an empty set skips all removal below.
            var instanceIdsToBeDeleted = instancesToBeDeleted.Select(x => x.Attribute("Id").Value).ToArray();
            if (instanceIdsToBeDeleted.Any())
            {
                // Remove superimposes first
                var numDeleted = 0;
                // ToArray takes a snapshot, so removing nodes inside the loop does not disturb the
                // enumeration.
                var targets = Superimposition.Descendants(SuperimposeXName).ToArray();
                foreach (var superimposeNode in targets)
                {
                    var source = superimposeNode.Attribute("Source");
                    if (source == null)
                        continue;
                    if (instanceIdsToBeDeleted.Contains(source.Value))
                    {
                        superimposeNode.Remove();
                        numDeleted++;
                    }
                }
                // The count must equal the number of instances, one Superimpose per instance;
                // otherwise InvalidParseException is thrown after the matching Superimpose nodes
                // have already been removed.
                if (numDeleted != instanceIdsToBeDeleted.Length)
                {
                    Debug.Assert(false);
                    throw new InvalidParseException();
                }

                // Quote id strings used in instanceIdsToBeDeleted, with process path prefix
                var quotedProcessPath = instanceIdsToBeDeleted.Select(x => "{" + superimpositionId + "/" + x + "}").ToArray();

                // Remove system hardware for software instances
                var sdRootDiagram = Root.Descendants(XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram")).FirstOrDefault();
                if (sdRootDiagram != null)
                {
                    var systemHardwareForSoftware = sdRootDiagram.Descendants(XName.Get("SystemHardware", "http://www.ni.com/SystemDesigner/SystemDiagram")).ToArray();
                    foreach (var systemHardware in systemHardwareForSoftware)
                    {
                        var systemModelContentAttribute = systemHardware.Attribute("SystemModelContent");
                        if (systemModelContentAttribute == null)
                            continue;
                        var systemModelContent = systemModelContentAttribute.Value;
                        // A SystemHardware node is removed when its SystemModelContent starts with
                        // any quoted path, for example "{:/42}" followed by the rest of the path.
                        if (quotedProcessPath.Any(systemModelContent.StartsWith))
                        {
                            systemHardware.Remove();
                        }
                    }
                }

                // Remove Instances for software or those are having invalid envoy id's
                foreach (var instance in instancesToBeDeleted)
                {
                    instance.Remove();
                }
            }
        }

        /// <summary>
        /// Removes each direct child of the first SystemDiagramRootDiagram that carries an
        /// attribute whose local name is SystemModelContent in any namespace; deeper nodes are left
        /// alone.
        /// </summary>
        public static void DeleteDocumentModel(XElement root)
        {
            var sdRootDiagram = root.Descendants(XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram")).FirstOrDefault();
            if (sdRootDiagram != null)
            {
                // The children are copied to an array before removal, so the loop is not affected
                // by the tree changing.
                var sdContent = sdRootDiagram.Elements().ToArray();
                foreach (var node in sdContent)
                {
                    if (node != null && node.Attributes().Any(att => att.Name.LocalName.Equals("SystemModelContent")))
                        node.Remove();
                }
            }
        }

        /// <summary>
        /// Decides whether a software instance's first Symbols points at an envoy id that no longer
        /// exists among the tree's id-bearing elements.
        /// </summary>
        private bool SoftwareInstanceHasInvalidEnvoyId(XElement instance, IReadOnlyDictionary<string, XElement> allIdToContents,
XElement[] deadTargets)
        {
            // Only software instances are checked; any other instance returns false here.
            if (!IsSoftwareInstance(instance))
            {
                //Not a software instance. No need to check further
                return false;
            }

            // A software instance must have a Symbols child; only the first one is examined.
            var alias = instance.Element(SymbolsXName);
            var envoyId = alias.Attribute(ProcessAssociatedIdentifierXName);
            if (envoyId == null)
            {
                // In debug builds the Path of an instance without an envoy id is expected to be a
                // key of the content map.
                Debug.Assert(((IDictionary<string, XElement>)allIdToContents).ContainsKey(instance.Element(SymbolsXName).Attribute(XName.Get("Path", "http://www.ni.com/Core/Proxy")).Value));

                //For softwares like RM manager, missing envoyId is allowed
                return false;
            }
            // An envoy id found in the content map counts as valid; any other envoy id makes the
            // method return true.
            if (((IDictionary<string, XElement>)allIdToContents).ContainsKey(envoyId.Value))
            {
                return false;
            }
            //Check whether the instance is using mirroring targets
            if (Array.Find(deadTargets, x => x.Attribute("Id").Value == envoyId.Value) != null)
            {
                return true;
            }
            return true;
        }

        /// <summary>
        /// Get envoyIdentifier for the given instance
        /// </summary>
        public static string GetSoftwareEnvoyIdentifier(XElement softwareInstance)
        {
            // Only the first Symbols child is read; no Symbols or no identifier gives an empty
            // string.
            var symbols = softwareInstance.Element(SymbolsXName);
            if (symbols != null)
            {
                var processIdAttribute = symbols.Attribute(ProcessAssociatedIdentifierXName);
                if (processIdAttribute != null)
                {
                    return processIdAttribute.Value;
                }
            }

            return string.Empty;
        }
        /// <summary>
        /// Maps envoy ids to the software instances that are direct children of MappingManager;
        /// instances without an alias or an envoy id are skipped.
        /// </summary>
        public IReadOnlyDictionary<string, XElement> GenerateFileReferenceIdToInstanceMap()
        {
            var dic = new Dictionary<string, XElement>();
            foreach (var instance in this.MappingManager.Elements(InstanceXName).Where(IsSoftwareInstance))
            {
                // Get envoy id
                var symbols = instance.Element(SymbolsXName);
                var aliasName = symbols?.Attribute(AliasXName)?.Value;

                if (!string.IsNullOrEmpty(aliasName))
                {
                    var id = symbols.Attribute(ProcessAssociatedIdentifierXName)?.Value;
                    if (!string.IsNullOrEmpty(id))
                    {
                        // Two software instances with an alias may name the same envoy id (a target
                        // holds one source file under two aliases); the last one is kept.
                        dic[id] = instance;
                    }
                }
            }

            return dic;
        }

        public IReadOnlyDictionary<string, XElement> GetAllContents(bool rescan)
        {
            // With rescan false the cached map is returned when present; rescan true always
            // rebuilds it from the tree.
            if (!rescan && _allIdToContents != null)
            {
                return _allIdToContents;
            }
            _allIdToContents = new Dictionary<string, XElement>();
            // Descendants excludes Root itself, and when two elements share an Id the later one in
            // document order replaces the earlier one in the map.
            var elements = ((IEnumerable<XElement>)Root.Descendants()).Where(x => x.Attribute("Id") != null);
            foreach (var content in elements)
            {
                _allIdToContents[content.Attribute("Id").Value] = content;
            }
            return _allIdToContents;
        }
        /// <summary>
        /// Return true if removed softwares using invalid envoy ids from tree
        /// </summary>
        public bool RemoveSoftwareInstanceWithInvalidEnvoyIds(IReadOnlyDictionary<string, XElement> allIdToContents)
        {
            // A null map argument forces a fresh scan of the tree, so stale cached content is not
            // used.
            if (allIdToContents == null)
            {
                allIdToContents = GetAllContents(true);
            }
            var softwareInstancesWithInvalidEnvoyIds = SoftwareInstancesWithInvalidEnvoyId(allIdToContents);
            if (softwareInstancesWithInvalidEnvoyIds.Any())
            {
                // We found software instances with invalide envoy id, remove mapping, systemdiagram, and rebuild id to content map
                RemoveInstances(softwareInstancesWithInvalidEnvoyIds);
                // Clearing the cache after the tree changed makes the next GetAllContents call
                // rebuild the map rather than return removed elements.
                _allIdToContents = null;
                return true;
            }
            return false;
        }

        public HashSet<XElement> SoftwareInstancesWithInvalidEnvoyId(IReadOnlyDictionary<string, XElement> allIdToContents)
        {
            if (allIdToContents == null)
            {
                allIdToContents = GetAllContents(true);
            }
            // Target envoys with a MirrorName are passed on as dead targets; reading TargetEnvoys
            // here also fills the name lookup used by FindMirrorTarget.
            var deadTargets = (from x in TargetEnvoys.Keys
                               where x.Attribute("MirrorName") != null
                               select x).ToArray();
            var instancesToBeDelete = new HashSet<XElement>();
            // Only direct Instance children of MappingManager that are software instances are
            // checked.
            foreach (var instance in this.MappingManager.Elements(InstanceXName).Where(IsSoftwareInstance))
            {
                // Get envoy id
                if (SoftwareInstanceHasInvalidEnvoyId(instance, allIdToContents, deadTargets))
                {
                    instancesToBeDelete.Add(instance);
                }
            }
            return instancesToBeDelete;
        }
        public static bool IsSoftwareInstance(XElement instance)
        {
            // Non-Instance elements are rejected first; an Instance must carry a Source attribute,
            // which is compared against fourteen software catalog names.
            if (instance.Name != InstanceXName)
            {
                return false;
            }
            var xName = instance.Attribute("Source").Value;
            return xName == MScriptCatalogItemName || xName == VICatalogName
                      || xName == GResourceCatalogName || xName == HtmlVICatalogItemName
                      || xName == DspdCatalogItemName || xName == SclVICatalogName
                      || xName == TypedefCatalogName || xName == CCodeHeaderCatalogName
                      || xName == CCodeSourceCatalogItemName || xName == ExternalIpCatalogName
                      || xName == SharedResourceCollectionName || xName == DllLibraryName
                      || xName == LibraryComponentName || xName == ApplicationComponentName;
        }

        /// <summary>
        /// Returns the Parent of the first Superimpose whose Source equals the instance Id, or an
        /// empty string when that node has no Parent. Non-Instance elements and instances without a
        /// Superimpose throw ModelParserException.
        /// </summary>
        public string InstanceParentPathUnderSuperimposition(XElement instance)
        {
            if (instance.Name != InstanceXName)
            {
                throw new ModelParserException();
            }
            var id = instance.Attribute("Id").Value;
            // Every Superimpose examined before the match must have a Source attribute, because
            // its Value is read without a null check.
            foreach (var superimpose in Superimposition.Descendants(SuperimposeXName))
            {
                if (superimpose.Attribute("Source").Value == id)
                {
                    return superimpose.Attribute("Parent")?.Value ?? string.Empty;
                }
            }

            throw new ModelParserException();
        }

        public bool IsInstanceDroppedOnRoot(XElement instance)
        {
          // An empty parent path is read as the instance sitting directly on the root rather than
          // under a target.
          return string.IsNullOrEmpty(InstanceParentPathUnderSuperimposition(instance));
        }

        /// <summary>
        /// Builds the envoy-to-instance map and a fresh content map, then walks each aliased
        /// software instance; any of them lacking a Superimpose makes IsInstanceDroppedOnRoot throw
        /// ModelParserException.
        /// </summary>
        internal void VerifySoftwareInstanceDoesNotReferToEnvoysUnderNullTarget()
        {
            var nullTarget = NullTarget;
            var fileReferenceToInstanceMap = GenerateFileReferenceIdToInstanceMap();
            var allIdToContents = GetAllContents(true);
            foreach (var mapping in fileReferenceToInstanceMap)
            {
                var envoyId = mapping.Key;
                var instance = mapping.Value;
                var isDropedOnRoot = IsInstanceDroppedOnRoot(instance);
                if (allIdToContents.TryGetValue(envoyId, out var content))
                {
                    if (content.Name == SourceFileReferenceXName
                        || content.Name == EmbeddedDefinitionReferenceXName
                        || content.Name == FileReferenceXName)
                    {
                        var isUnderNullTarget = content.Ancestors().Any(x => x == nullTarget);
                    }
                }
            }
        }

        #endregion
        #region Debug APIs

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only when the
        /// ValidateSystemDiagramProperties symbol is defined; otherwise the call and its argument
        /// evaluation are dropped.
        /// </summary>
        [Conditional("ValidateSystemDiagramProperties")]
        internal static void ValidateSystemDiagramProperties(XElement rootElement)
        {
            // There are Mapping Manager and SystemDiagram defined for most source files.
            var envoyMgr = rootElement.Descendants(XName.Get("SystemDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram"))
                               .First().Elements(XName.Get("EnvoyFacadeManager", "http://www.ni.com/SystemDesigner/EnvoyManagement"))
                               .First();
            // The mapping manager is taken as the first child element of the envoy manager by
            // position, not by name.
            var mappingManager = envoyMgr.Elements().First();
            // Only Superimposition and Instance children are allowed under the mapping manager.
            var anyInvalidElements = mappingManager.Elements().Any(x => x.Name != SuperimpositionXName && x.Name != InstanceXName);
            if (anyInvalidElements)
            {
                throw new InvalidOperationException("invalidMappingManagerElements");
            }

            var superimpositions = mappingManager.Descendants(SuperimpositionXName);
            // Descendants counts nested Superimposition elements too, so exactly one may exist at
            // any depth.
            if (superimpositions.Count() != 1)
            {
                throw new InvalidOperationException("invalid superimposition count");
            }

            // MappingManager must have valid valid Ids
            if (string.IsNullOrEmpty(mappingManager.Attribute("Id").Value))
            {
                throw new InvalidOperationException("mappingManager must have valid Id");
            }

            var superimposition = mappingManager.Elements(SuperimpositionXName).First();
            // Expect only one superimposition per mapping manager
            var anyInvalidAttribute = superimposition.Attributes().Any
                (a => a.Name != "Id" && a.Name != "Name" && !a.IsNamespaceDeclaration);
            if (anyInvalidAttribute)
            {
                throw new InvalidOperationException("_superimpositionMapping has unexpected attributes");
            }

            // Invalid superimpositions generation
            if (superimposition.Attribute("Name").Value != "Root Superimposition")
            {
                throw new InvalidOperationException("_superimpositionMapping doesn't contain Name");
            }
            var anyInvalidSuperimpose = superimposition.Descendants().Any(element => element.Name != SuperimposeXName);
            if (anyInvalidSuperimpose)
            {
                throw new InvalidOperationException("_superimpositionMapping has descendants that are not Superimpose");
            }

            // Superimposition must have valid valid Ids
            if (string.IsNullOrEmpty(superimposition.Attribute("Id").Value))
            {
                throw new InvalidOperationException("_superimpositionMapping must have valid Id");
            }

            var numberOfSuperImpose = 0;

            // Check each superimposition
            foreach (var superImpose in superimposition.Descendants())
            {
                numberOfSuperImpose++;
                ValidateSuperimpositionAttribute(envoyMgr, superImpose);
            }

            var instanceMappings = mappingManager.Elements(InstanceXName);
            var numberOfInstances = 0;
            foreach (var instanceMapping in instanceMappings)
            {
                if (instanceMapping.Name != InstanceXName)
                {
                    throw new InvalidOperationException("Invalid child of mapping manager");
                }

                var anySymbols = instanceMapping.Elements().Any(x => x.Name != SymbolsXName);
                if (anySymbols)
                {
                    throw new InvalidOperationException("_superimpositionMapping has descendants that are not Superimpose");
                }

                numberOfInstances++;

                //We expect only two attributes in InstanceNodeMapping: Source, Name
                var instanceMappingAttributes = instanceMapping.Attributes();
                // Instances may carry only Source and Id attributes, and each must have a
                // non-empty value.
                foreach (var attribute in instanceMappingAttributes)
                {
                    if (attribute.Name != "Source" && attribute.Name != "Id")
                    {
                        throw new InvalidOperationException("instanceMapping has unknown attribute");
                    }

                    if (string.IsNullOrEmpty(attribute.Value))
                    {
                        throw new InvalidOperationException("instanceMapping must have valid CatalogItemName and Id");
                    }
                }

                //Symbols names
                //first symbol set is file reference with alias
                var catalogItemName = instanceMapping.Attribute("Source").Value;
                var symbolNameIndexInAllSymbols = 0;
                // The running index lets ValidateSymbolAttribute apply the alias rules to the
                // first Symbols element only.
                foreach (var symbols in instanceMapping.Elements())
                {
                    ValidateSymbolAttribute(rootElement, catalogItemName,
                                            symbolNameIndexInAllSymbols, symbols);
                    symbolNameIndexInAllSymbols++;
                }
            }

            // Each instance needs exactly one matching superimpose, so the two counts must be
            // equal.
            if (numberOfInstances != numberOfSuperImpose)
            {
                throw new InvalidOperationException("numberOfInstances != numberOfSuperImpose");
            }
        }

        private static void ValidateSuperimpositionAttribute(XElement envoyFacadeManager, XElement superimpose)
        {
            // Superimpose attributes are limited to Source, Parent and Endpoints, each with a
            // non-empty value, and Source must be present for the lookup that follows.
            foreach (var attribute in superimpose.Attributes())
            {
                if (attribute.Name != "Source"
                    && attribute.Name != "Parent"
                    && attribute.Name != "Endpoints") //TIB
                {
                    throw new InvalidOperationException("superimpose has unknown attribute");
                }

                if (string.IsNullOrEmpty(attribute.Value))
                {
                    throw new InvalidOperationException("Invalid value for superimpose attribute");
                }
            }
            var instanceId = superimpose.Attribute("Source").Value;
            // The matching Instance is searched among all descendants of the envoy manager, and
            // every Instance passed during the search must have an Id.
            var equivalentInstanceMapping = envoyFacadeManager.Descendants(InstanceXName).FirstOrDefault(i => i.Attribute("Id").Value == instanceId);
            if (equivalentInstanceMapping == null)
            {
                throw new InvalidOperationException("Failed to find link from superimpose to instanceMapping");
            }
            var endpoints = superimpose.Attribute("Endpoints");
            if (endpoints != null)
            {
                // Endpoints must split into at least two comma-separated parts; "a,b" passes and
                // "a" throws.
                var endPoints = endpoints.Value.Split(',');
                if (endPoints.Length < 2)
                {
                    throw new InvalidOperationException("Invalid Endpoints");
                }
            }
        }

        private static void ValidateSymbolAttribute(XElement rootElement, string catalogItemName, int index, XElement symbols)
        {
            if (symbols.Name != SymbolsXName)
            {
                throw new InvalidOperationException("Children of instance must be Symbols");
            }

            // Child elements are allowed only when their local names start with "p.", compared
            // ordinally.
            if (symbols.Elements().Any(e => !e.Name.LocalName.StartsWith("p.", StringComparison.Ordinal)))
            {
                throw new InvalidOperationException("symbols are not expected to have children");
            }

            if (symbols.Attribute("Id") != null)
            {
                throw new InvalidOperationException("symbols must not contain Id");
            }

            // Every Symbols element needs a non-empty Path, while an Id attribute on it is
            // rejected.
            var hasFileReferencePath = symbols.Attribute(ProxyPathXName);
            if (hasFileReferencePath == null || string.IsNullOrEmpty(hasFileReferencePath.Value))
            {
                throw new InvalidOperationException("Failed to find the Path");
            }

            // File reference node must have envoy id if it is not software under RMManager
            var envoyIdAttribute = symbols.Attribute(ProcessAssociatedIdentifierXName);
            // The envoy identifier is optional, but when present it must match the Id of some
            // element anywhere under the root.
            if (envoyIdAttribute != null)
            {
                var envoy = rootElement.Descendants().FirstOrDefault(x => x.Attribute("Id") != null && x.Attribute("Id").Value == envoyIdAttribute.Value);
                if (envoy == null)
                {
                    throw new InvalidOperationException("Corresponding envoy not found");
                }

                // Only the first Symbols of catalogs ending in Process.Vi, Process.SclVi or
                // Process.Dspd must have a non-empty alias and point at a SourceFileReference
                // envoy.
                if (index == 0) // first symbol set is file reference with alias
                {
                    if (catalogItemName.EndsWith("Process.Vi", StringComparison.Ordinal)
                        || catalogItemName.EndsWith("Process.SclVi", StringComparison.Ordinal)
                        || catalogItemName.EndsWith("Process.Dspd", StringComparison.Ordinal))
                    {
                        if (symbols.Attribute(AliasXName) == null || string.IsNullOrEmpty(symbols.Attribute(AliasXName).Value))
                        {
                            throw new InvalidOperationException("Alias is missing");
                        }

                        if (envoy.Name.LocalName != "SourceFileReference")
                        {
                            throw new InvalidOperationException("Invalid envoy found");
                        }
                    }
                }
            }
        }
        #endregion
    }
}
