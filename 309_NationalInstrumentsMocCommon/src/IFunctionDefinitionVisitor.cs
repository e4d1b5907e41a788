using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// Defines a visitor for <see cref="SourceModel.FunctionDefinition"/> element types.
    /// </summary>
    public interface IFunctionDefinitionVisitor : IMocVisitor, IElementVisitor
    {
        /// <summary>
        /// Visits a <see cref="FunctionDefinition"/>.
        /// </summary>
        /// <param name="functionDefinition">An element to visit.</param>
        void VisitFunctionDefinition(SourceModel.FunctionDefinition functionDefinition); 
    }
}
