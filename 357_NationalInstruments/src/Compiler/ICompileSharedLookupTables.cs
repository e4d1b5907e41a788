/*
 * Declares shared lookups over cached compile specifications: adding and removing them, finding
 * them by envoy name or all at once, and finding build specs by definition name. It also reads,
 * sets and advances each specification's semantic revision id, and prunes stale entries for a name
 * per target compiler.
 */
using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    internal interface ICompileSharedLookupTables
    {
        void AddCompileSpecificationToCache(CompileSpecification key);

        void RemoveCompileSpecificationFromCache(CompileSpecification key);

        IEnumerable<CompileSpecification> GetAllCompileSpecificationsWithName(CompilableEnvoyName name);

        IEnumerable<CompileSpecification> GetAllCompileSpecifications();

        IEnumerable<BuildSpec> GetAllBuildSpecsForName(CompilableDefinitionName name);

        bool TryGetRevisionId(CompileSpecification key, out SemanticRevisionId id);

        void SetRevision(CompileSpecification key, SemanticRevisionId semanticRevisionId);

        SemanticRevisionId SetNextRevision(CompileSpecification key);

        void RemoveStaleCompileSpecificationsWithName(CompilableEnvoyName name, TargetCompilerIdentity targetCompilerIdentity);
    }
}
