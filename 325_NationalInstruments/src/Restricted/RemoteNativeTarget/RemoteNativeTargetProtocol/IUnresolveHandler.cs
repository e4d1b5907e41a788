using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Provides a scope-level method of invalidating cached references.
    /// One implementation parses the execution name of the nodes to decide
    /// if they should be unresolved.
    /// </summary>
    public interface IUnresolveHandler
    {
        /// <summary>
        /// Drops every resolved reference in this scope.
        /// </summary>
        void UnresolveAll();
        /// <summary>
        /// Drops only the resolved references that belong to this identity.
        /// </summary>
        void Unresolve(CompilableDefinitionName identity);
    }
}
