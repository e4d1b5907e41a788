using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Gathers what a component's member build finds (the compile information of its members and of the members of other
    /// components, the members' hierarchy roots, top-level and exported members, the dependencies, the source library
    /// members, the debug sources and the members' metadata) and makes the <see cref="ComponentBuildResult"/> of it.
    /// The member build adds from several tasks at once, so each addition is made under a lock. Written new (declared
    /// in no part) from its caller, the <see cref="MemberBuilder"/>, and the result it makes.
    /// </summary>
    internal sealed class ComponentBuildResultBuilder
    {
        private readonly object _lock = new object();
        private readonly string _componentName;
        private readonly string _buildHierarchySignature;
        private readonly string _buildSignature;
        private readonly CompileMetadata _componentMetadata;
        private readonly Dictionary<CompilableDefinitionName, CompileInformation> _memberCompileInformation = new Dictionary<CompilableDefinitionName, CompileInformation>();
        private readonly Dictionary<CompilableDefinitionName, CompileInformation> _externalCompileInformation = new Dictionary<CompilableDefinitionName, CompileInformation>();
        private readonly List<CompilableDefinitionName> _memberHierarchyRootNames = new List<CompilableDefinitionName>();
        private readonly List<CompilableDefinitionName> _topLevelMemberNames = new List<CompilableDefinitionName>();
        private readonly List<CompilableDefinitionName> _exportedMemberNames = new List<CompilableDefinitionName>();
        private readonly List<CompileSpecification> _binaryDependencies = new List<CompileSpecification>();
        private readonly List<CompileSpecification> _compilableSourceLibraryDependencies = new List<CompileSpecification>();
        private readonly Dictionary<CompilableDefinitionName, IEnumerable<QualifiedName>> _sourceLibraryDependenciesMap = new Dictionary<CompilableDefinitionName, IEnumerable<QualifiedName>>();
        private readonly Dictionary<IRuntimeEntityIdentity, CompileSpecification> _sourceLibraryMemberToComponentMap = new Dictionary<IRuntimeEntityIdentity, CompileSpecification>();
        private readonly Dictionary<CompileSpecification, HashSet<DfirDependency>> _memberDependencies = new Dictionary<CompileSpecification, HashSet<DfirDependency>>();
        private readonly List<DebugSource> _debugSources = new List<DebugSource>();
        private readonly Dictionary<CompilableDefinitionName, CompileMetadata> _memberMetadata = new Dictionary<CompilableDefinitionName, CompileMetadata>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentBuildResultBuilder"/> class.
        /// </summary>
        /// <param name="componentName">The component's runtime name.</param>
        /// <param name="buildHierarchySignature">The signature of the component's build hierarchy.</param>
        /// <param name="buildSignature">The signature of this build.</param>
        /// <param name="componentMetadata">The component's compile metadata.</param>
        public ComponentBuildResultBuilder(string componentName, string buildHierarchySignature, string buildSignature, CompileMetadata componentMetadata)
        {
            _componentName = componentName;
            _buildHierarchySignature = buildHierarchySignature;
            _buildSignature = buildSignature;
            _componentMetadata = componentMetadata;
        }

        /// <summary>Adds a debug source; a member without one (null) adds nothing.</summary>
        public void AddDebugSource(DebugSource debugSource)
        {
            if (debugSource == null)
            {
                return;
            }
            lock (_lock)
            {
                _debugSources.Add(debugSource);
            }
        }

        /// <summary>Adds the compile information of a member of this component (a later one for the same name replaces it).</summary>
        public void AddMemberCompileInformation(CompilableDefinitionName memberName, CompileInformation compileInformation)
        {
            lock (_lock)
            {
                _memberCompileInformation[memberName] = compileInformation;
            }
        }

        /// <summary>Adds the compile information of a member of another (binary) component.</summary>
        public void AddExternalCompileInformation(CompilableDefinitionName memberName, CompileInformation compileInformation)
        {
            lock (_lock)
            {
                _externalCompileInformation[memberName] = compileInformation;
            }
        }

        /// <summary>Adds the name of a root of the member hierarchy (once).</summary>
        public void AddMemberHierarchyRootName(CompilableDefinitionName memberName) => AddOnce(_memberHierarchyRootNames, memberName);

        /// <summary>Adds the name of a top-level member (once).</summary>
        public void AddTopLevelMemberName(CompilableDefinitionName memberName) => AddOnce(_topLevelMemberNames, memberName);

        /// <summary>Adds the name of an exported member (once).</summary>
        public void AddExportedMemberName(CompilableDefinitionName memberName) => AddOnce(_exportedMemberNames, memberName);

        /// <summary>Whether a member was added as exported.</summary>
        public bool IsExportedMemberName(CompilableDefinitionName memberName)
        {
            lock (_lock)
            {
                return _exportedMemberNames.Contains(memberName);
            }
        }

        /// <summary>Whether a member was added as a root of the member hierarchy.</summary>
        public bool IsMemberHierarchyRootName(CompilableDefinitionName memberName)
        {
            lock (_lock)
            {
                return _memberHierarchyRootNames.Contains(memberName);
            }
        }

        /// <summary>Adds a binary component this one depends on (once).</summary>
        public void AddBinaryDependency(CompileSpecification componentCompileSpecification) => AddOnce(_binaryDependencies, componentCompileSpecification);

        /// <summary>Adds a source library this one depends on and compiles (once).</summary>
        public void AddCompilableSourceLibraryDependency(CompileSpecification componentCompileSpecification) => AddOnce(_compilableSourceLibraryDependencies, componentCompileSpecification);

        /// <summary>
        /// Adds a member of a source library that is compiled into this component: the library's list of members gets the
        /// member's name, and the member maps to the library.
        /// </summary>
        /// <param name="sourceLibraryCompileSpecification">The source library.</param>
        /// <param name="memberCompileSpecification">The member.</param>
        public void AddSourceLibraryMemberName(CompileSpecification sourceLibraryCompileSpecification, CompileSpecification memberCompileSpecification)
        {
            lock (_lock)
            {
                var libraryName = sourceLibraryCompileSpecification.Name;
                var members = _sourceLibraryDependenciesMap.TryGetValue(libraryName, out var names) ? names.ToList() : new List<QualifiedName>();
                if (!members.Contains(memberCompileSpecification.Name.SourceName))
                {
                    members.Add(memberCompileSpecification.Name.SourceName);
                }
                _sourceLibraryDependenciesMap[libraryName] = members;
                _sourceLibraryMemberToComponentMap[memberCompileSpecification] = sourceLibraryCompileSpecification;
            }
        }

        /// <summary>Adds a dependency of this component's members on a member of another component.</summary>
        /// <param name="componentCompileSpecification">The component the dependency is on.</param>
        /// <param name="dependency">The dependency.</param>
        public void AddMemberDependency(CompileSpecification componentCompileSpecification, DfirDependency dependency)
        {
            lock (_lock)
            {
                if (!_memberDependencies.TryGetValue(componentCompileSpecification, out var dependencies))
                {
                    dependencies = new HashSet<DfirDependency>();
                    _memberDependencies.Add(componentCompileSpecification, dependencies);
                }
                dependencies.Add(dependency);
            }
        }

        /// <summary>Adds a member's compile metadata.</summary>
        public void AddMemberMetadata(CompilableDefinitionName memberName, CompileMetadata metadata)
        {
            lock (_lock)
            {
                _memberMetadata[memberName] = metadata;
            }
        }

        /// <summary>Makes the build result of what was added.</summary>
        /// <returns>The build result.</returns>
        public ComponentBuildResult CreateComponentBuildResult()
        {
            lock (_lock)
            {
                return new ComponentBuildResult(
                    new ReadOnlyDictionary<CompilableDefinitionName, CompileInformation>(new Dictionary<CompilableDefinitionName, CompileInformation>(_memberCompileInformation)),
                    new ReadOnlyDictionary<CompilableDefinitionName, CompileInformation>(new Dictionary<CompilableDefinitionName, CompileInformation>(_externalCompileInformation)),
                    _componentName,
                    _buildHierarchySignature,
                    _buildSignature,
                    _memberHierarchyRootNames.ToList(),
                    _topLevelMemberNames.ToList(),
                    _exportedMemberNames.ToList(),
                    _binaryDependencies.ToList(),
                    _compilableSourceLibraryDependencies.ToList(),
                    new Dictionary<CompilableDefinitionName, IEnumerable<QualifiedName>>(_sourceLibraryDependenciesMap),
                    new Dictionary<IRuntimeEntityIdentity, CompileSpecification>(_sourceLibraryMemberToComponentMap),
                    _memberDependencies.ToDictionary(entry => entry.Key, entry => new HashSet<DfirDependency>(entry.Value)),
                    _debugSources.ToList(),
                    new ReadOnlyDictionary<CompilableDefinitionName, CompileMetadata>(new Dictionary<CompilableDefinitionName, CompileMetadata>(_memberMetadata)),
                    _componentMetadata);
            }
        }

        private void AddOnce<T>(List<T> list, T item)
        {
            lock (_lock)
            {
                if (!list.Contains(item))
                {
                    list.Add(item);
                }
            }
        }
    }
}
