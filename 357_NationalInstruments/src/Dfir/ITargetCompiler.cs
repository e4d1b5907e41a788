/*
 * Target-specific compiler hooks: whether a runtime type's default build spec is eager, creating a
 * default build spec for a top-level definition from a symbol table, and updating the cache
 * revision of outlined DFIR roots or invalidating them.
 */
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    public interface ITargetCompiler
    {
        bool IsDefaultBuildSpecEager(DfirRootRuntimeType runtimeType);

        BuildSpec CreateDefaultBuildSpec(CompilableDefinitionName topLevelSourceModelName, NationalInstruments.Compiler.IReadOnlySymbolTable symbolTable);

        void UpdateCacheRevisionForOutlinedDfirRoot(DfirRoot outlinedDfirRoot);

        void InvalidateOutlinedDfirRoot(DfirRoot outlinedDfirRoot);

        void InvalidateOutlinedDfirRootIfNewer(DfirRoot outlinedDfirRoot);
    }
}
