using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Compiler {

    /// <summary>
    /// Provides a way to modify the items that are tracked by transactions for subsystems
    /// </summary>
    public interface ICustomSubsystemTransactionItemFilter
    {
        /// <summary>
        /// Returns whether a given <see cref="ISystemModelContent"/> is relevant to a given subsystem
        /// </summary>
        bool IsRelevant(ISystemModelContent content, IProcess subsystem);
    }
}
