using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Base class for the ComponentRoot's non-diagram graph that will store component-specific root information.
    /// </summary>
    public abstract class ComponentRoot : ComponentElement
    {
        /// <inheritdoc />
        protected ComponentRoot(DfirRoot dfirRoot, XName targetedPlatform) : base(dfirRoot, null)
        {
            // A new root always starts with no supported file types rather than null, so callers
            // can enumerate SupportedFileTypes without a null check.
            TargetedPlatform = targetedPlatform;
            SupportedFileTypes = Enumerable.Empty<BindingKeyword>();
        }

        /// <inheritdoc />
        protected ComponentRoot(ComponentRoot componentRootToCopy, NodeCopyInfo copyInfo)
            : base(componentRootToCopy, copyInfo)
        {
            // The copy carries every setting of the source root; the symbol tables, the namespace
            // tree and the support files are copied through copyInfo, while the other values are
            // assigned as they are.
            ComponentSourceDirectory = componentRootToCopy.ComponentSourceDirectory;

            TargetedPlatform = componentRootToCopy.TargetedPlatform;

            // Copying the root assumes both symbol tables and GlobalNamespace are set, because
            // Copy is called on each without a null check, even though EnumerateChildren allows
            // them to be null.
            ComponentCompilerSymbolTable = (CompilerSymbolTable)componentRootToCopy.ComponentCompilerSymbolTable.Copy(copyInfo);

            ComponentConfigurationCompilerSymbolTable = (CompilerSymbolTable)componentRootToCopy.ComponentConfigurationCompilerSymbolTable.Copy(copyInfo);

            // RootNamespaceName is assigned as it is, so RootNamespace on the copy finds the
            // matching subspace by name inside the copied GlobalNamespace.
            GlobalNamespace = (Namespace)componentRootToCopy.GlobalNamespace.Copy(copyInfo);
            RootNamespaceName = componentRootToCopy.RootNamespaceName;

            ComponentSubtypeSemanticProperties = componentRootToCopy.ComponentSubtypeSemanticProperties;

            // SupportedFileTypes is shared with the source root, not copied, so both roots
            // enumerate the same sequence.
            SupportedFileTypes = componentRootToCopy.SupportedFileTypes;
            ProtectWhenBuilt = componentRootToCopy.ProtectWhenBuilt;

            foreach (var supportFile in componentRootToCopy.SupportFiles)
            {
                // Each support file is copied one by one, so the copy's list keeps the same order
                // as the source's list.
                _supportFiles.Add((SupportFile)supportFile.Copy(copyInfo));
            }

            //This just contains a list of DfirDependencies. It contains dependencies that this ComponentRoot has on other ComponentRoots, which we will add during component compile when we discover them.
            _dependenciesToEstablishDuringCompile = new HashSet<DfirDependency>(componentRootToCopy._dependenciesToEstablishDuringCompile);
        }

        /// <summary>
        /// Because this is a set, adding the same dependency more than once keeps a single entry.
        /// </summary>
        private readonly HashSet<DfirDependency> _dependenciesToEstablishDuringCompile = new HashSet<DfirDependency>();

        private readonly List<SupportFile> _supportFiles = new List<SupportFile>();

        //While compiling a modified doc, (which could remove or create component dependencies), dependencies are
        //deferred until the "Lazy" compiler step in LabVIEW CompileUtilities.
        public void AddDependenciesForLazyDependencyCreation(IEnumerable<DfirDependency> dependencies)
        {
            // Dependencies are added to a set, so an empty sequence changes nothing and a
            // dependency already present is not added twice.
            foreach (var d in dependencies)
            {
                _dependenciesToEstablishDuringCompile.Add(d);
            }
        }

        /// <summary>
        /// The component runtime name.
        /// </summary>
        public string ComponentRuntimeName => DfirRoot.Name.SourceName.ToComponentRuntimeName();

        /// <summary>
        /// The targeted platform.
        /// </summary>
        public XName TargetedPlatform { get; }

        /// <summary>
        /// The component's compiler symbol table.
        /// </summary>
        public CompilerSymbolTable ComponentCompilerSymbolTable { get; set; }

        /// <summary>
        /// The component's configuration compiler symbol table.
        /// </summary>
        public CompilerSymbolTable ComponentConfigurationCompilerSymbolTable { get; set; }

        /// <summary>
        /// The component's map of namespaces.
        /// </summary>
        public Namespace GlobalNamespace { get; set; }

        /// <summary>
        /// The component's root namespace.
        /// </summary>
        public Namespace RootNamespace => GlobalNamespace?.Subspaces.FirstOrDefault(ns => ns.Name == RootNamespaceName.Last);

        /// <summary>
        /// The fully-qualified name of the component's root namespace.
        /// </summary>
        public QualifiedName RootNamespaceName { get; set; }

        /// <summary>
        /// Semantic properties of the subtype.
        /// </summary>
        public IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties { get; set; }

        /// <summary>
        /// The component source directory.
        /// </summary>
        public string ComponentSourceDirectory { get; set; }

        /// <summary>
        /// List of source files used to build this component (could be VIs, c source files etc.)
        /// </summary>
        public IEnumerable<SupportFile> SupportFiles => _supportFiles;

        /// <summary>
        /// List of file type extensions that this component supports.
        /// </summary>
        public IEnumerable<BindingKeyword> SupportedFileTypes { get; set; }

        /// <summary>
        /// Indicates whether this component will be obfuscated (LabVIEW only), compiled (LabVIEW only),
        /// protected, or locked (CVI only) when built.
        /// </summary>
        public bool ProtectWhenBuilt { get; set; }

        /// <summary>
        /// The set of component dependencies to create/establish during LabVIEW's Compile Options phase.
        /// </summary>
        public IEnumerable<DfirDependency> DependenciesToEstablishDuringCompile => _dependenciesToEstablishDuringCompile;

        /// <summary>
        /// Enumerate direct children.
        /// </summary>
        public override IEnumerable<NonDiagramNode> EnumerateChildren()
        {
            // Children are yielded in a fixed order: the component symbol table, then the
            // configuration symbol table, then the global namespace; any that are null are
            // skipped.
            if (ComponentCompilerSymbolTable != null) yield return ComponentCompilerSymbolTable;
            if (ComponentConfigurationCompilerSymbolTable != null) yield return ComponentConfigurationCompilerSymbolTable;
            if (GlobalNamespace != null) yield return GlobalNamespace;
        }

        /// <summary>
        /// Returns an enumerable of member functions that are part of the component IR and have their top-level status set to top-level.
        /// </summary>
        public IEnumerable<ComponentMember> EnumerateTopLevelMembers()
        {
            // This searches every descendant, not just the root namespace, so top-level members in
            // nested namespaces are included too.
            return EnumerateDescendants().OfType<ComponentMember>().Where(m => m.TopLevelState == TopLevelState.TopLevel);
        }

        /// <summary>
        /// Returns an enumerable of member functions that are part of the component IR and have their exported status set to exported.
        /// </summary>
        public IEnumerable<ComponentMember> EnumerateExportedMembers()
        {
            return EnumerateDescendants().OfType<ComponentMember>().Where(m => m.ExportedState == ExportedState.Exported);
        }

        /// <summary>
        /// Returns an enumerable of members in the component IR that have their always included status set to AlwaysIncluded.
        /// </summary>
        public IEnumerable<ComponentMember> EnumerateAlwaysIncludedMembers()
        {
            // Only ComponentMember descendants are considered; support files are not in this
            // result even when their own AlwaysIncludedState is set.
            return EnumerateDescendants().OfType<ComponentMember>().Where(m => m.AlwaysIncludedState == AlwaysIncludedState.AlwaysIncluded);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IComponentIRVisitor componentIRVisitor)
        {
            componentIRVisitor.VisitComponentRoot(this);
        }

        /// <summary>
        /// Add an element to the end of the list
        /// </summary>
        public void AddSupportFile(SupportFile supportFile)
        {
            // Unlike the copy constructor, this does not check that the file belongs to the same
            // DfirRoot.
            _supportFiles.Add(supportFile);
        }
    }
}
