/*
 * Visitor for model-of-computation elements that extends IElementVisitor with one Visit method per
 * element kind. IDataflowFunctionDefinitionVisitor extends it further.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Visitor for model of computation elements.
    /// </summary>
    public interface IMocVisitor : IElementVisitor
    {
        void VisitDataAccessor(DataAccessor dataAccessor);

        void VisitDataItem(DataItem dataItem);

        void VisitLiteral(Literal literal);

        void VisitMethodCall(MocCommonMethodCall methodCall);

        /// <summary>
        /// Takes the base type; property nodes also have their own method.
        /// </summary>
        void VisitBasePropertyNode(BasePropertyNode basePropertyNode);

        void VisitPropertyNode(PropertyNode propertyNode);

        void VisitFunctionDefinition(FunctionDefinition functionDefinition);
    }
}
