using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    // Written new: the project-wide services a compiler service works through, as its other files name them. Each is
    // the project's (found through the services of the project's root envoy, see PersistentCacheHelpers,
    // SemanticCacheServiceHelpers and SemanticAnalysisSchedulerFactory) and is looked up once the service is
    // attached to an envoy of a project.
    public abstract partial class CompilerService
    {
        /// <summary>Gets the project's semantic cache service.</summary>
        internal ISemanticCacheService SemanticCacheService =>
            _semanticCacheService ?? (_semanticCacheService = _project?.GetSemanticCacheService());

        /// <summary>Gets the project's semantic analysis scheduler.</summary>
        internal ISemanticAnalysisScheduler SemanticAnalysisScheduler =>
            _semanticAnalysisScheduler ?? (_semanticAnalysisScheduler = _project?.GetSemanticAnalysisScheduler());

        /// <summary>Gets the project's persistent (compiled code) cache.</summary>
        public IPersistentCache PersistentCache => _project?.GetPersistentCache();

        /// <summary>Gets the dependencies cache of the project's persistent cache.</summary>
        public IPersistentDependenciesCache PersistentDependenciesCache => PersistentCache?.DependenciesCache;

        /// <summary>Gets the dependencies cache of the project's persistent cache, with the compiler's own operations.</summary>
        internal IInternalDependenciesCache DependenciesCache => (PersistentCache as IInternalPersistentCache)?.InternalDependenciesCache;

        /// <summary>Gets the lookup tables the project's compiler services share (names, revisions of compile specifications).</summary>
        internal ICompileSharedLookupTables CompileSharedLookupTables => _project?.GetCompileSharedLookupTables();

        /// <summary>Gets the dependencies of each compile specification of this service's envoy, by compile specification.</summary>
        internal Dictionary<CompileSpecification, AllDependencies> BuildSpecHierarchy => DependenciesCache?[_associatedEnvoyName];
    }
}
