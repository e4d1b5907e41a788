using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Visitor for dataflow function definitions.
    /// </summary>
    public interface IDataflowFunctionDefinitionVisitor : IMocVisitor, IElementVisitor
    {
        /// <summary>
        /// Called for each dataflow function definition visited.
        /// </summary>
        void VisitDataflowFunctionDefinition(DataflowFunctionDefinition definition);
    }
}
