using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// Visits the elements of the source model.
    /// </summary>
    public interface IMocVisitor : IElementVisitor
    {
        /// <summary>
        /// Visits the data accessor.
        /// </summary>
        /// <param name="dataAccessor">The data accessor.</param>
        void VisitDataAccessor(DataAccessor dataAccessor);

        /// <summary>
        /// Visits the data item.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        void VisitDataItem(DataItem dataItem);

        /// <summary>
        /// Visits the literal.
        /// </summary>
        /// <param name="literal">The literal.</param>
        void VisitLiteral(ILiteralModel literal);

        /// <summary>
        /// Visits the method call static.
        /// </summary>
        /// <param name="callStatic">The call static.</param>
        void VisitMethodCall(MocCommonMethodCall callStatic);

        /// <summary>
        /// Visits the property node.
        /// </summary>
        /// <param name="propertyNode">The property node.</param>
        void VisitPropertyNode(PropertyNode propertyNode);
    }
}
