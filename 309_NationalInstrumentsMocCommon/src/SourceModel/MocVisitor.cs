namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides a class for visiting the MoC specific types from the MoC model.
    /// </summary>
    public abstract class MocVisitor : NationalInstruments.SourceModel.ElementVisitor, IMocVisitor
    {
        /// <inheritdoc />
        public virtual void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // Each default forwards to the general visit for the element's kind, so a subclass
            // overrides only what it needs.
            VisitNode(dataAccessor);
        }

        /// <inheritdoc />
        public virtual void VisitDataItem(DataItem dataItem)
        {
            VisitContent(dataItem);
        }

        /// <inheritdoc />
        public virtual void VisitLiteral(Literal literal)
        {
            VisitNode(literal);
        }

        /// <summary>
        /// <para>
        /// Note: This method is pure virtual in IMocVisitor, but we must provide a visit implementation to preserve compatibility
        /// with other Mocs.
        /// </para>
        /// </summary>
        public virtual void VisitMethodCall(MocCommonMethodCall methodCall)
        {
            // A MoC visitor that does not override this still visits method calls as plain nodes.
            VisitNode(methodCall);
        }

        /// <inheritdoc />
        public virtual void VisitBasePropertyNode(BasePropertyNode basePropertyNode)
        {
            VisitNode(basePropertyNode);
        }

        /// <inheritdoc />
        public virtual void VisitPropertyNode(PropertyNode propertyNode)
        {
            // A property node goes through VisitBasePropertyNode, so an override there also covers
            // property nodes.
            VisitBasePropertyNode(propertyNode);
        }

        /// <inheritdoc />
        public virtual void VisitFunctionDefinition(FunctionDefinition functionDefinition)
        {
            VisitDefinition(functionDefinition);
        }

        /// <summary>
        /// Constructor for MocVisitor.
        /// </summary>
        protected MocVisitor() : base()
        {
        }
    }
}
