namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// An interface for a VnDataTypes visitor pattern to accept entities
    /// which visit the ValriTor builder object model.
    /// </summary>
    public interface INITypeBuilderVisitor
    {
        /// <summary>
        /// Called when visiting an NIClassBuilder type.
        /// </summary>
        /// <param name="classBuilder">The NIClassBuilder type to visit.</param>
        void VisitClassBuilder(NIClassBuilder classBuilder);

        /// <summary>
        /// Called when visiting an NIFunctionBuilder type.
        /// </summary>
        /// <param name="functionBuilder">The NIFunctionBuilder type to visit.</param>
        void VisitFunctionBuilder(NIFunctionBuilder functionBuilder);

        /// <summary>
        /// Called when visiting an NIEventBuilder type.
        /// </summary>
        /// <param name="eventBuilder">The NIEventBuilder type to visit.</param>
        void VisitEventBuilder(NIEventBuilder eventBuilder);

        /// <summary>
        /// Called when visiting an NIFieldBuilder type.
        /// </summary>
        /// <param name="fieldBuilder">The NIFieldBuilder type to visit.</param>
        void VisitFieldBuilder(NIFieldBuilder fieldBuilder);

        /// <summary>
        /// Called when visiting an NIParameterBuilder type.
        /// </summary>
        /// <param name="parameterBuilder">The NIParameterBuilder type to visit.</param>
        void VisitParameterBuilder(NIParameterBuilder parameterBuilder);

        /// <summary>
        /// Called when visiting an NIPropertyBuilder type.
        /// </summary>
        /// <param name="propertyBuilder">The NIPropertyBuilder type to visit.</param>
        void VisitPropertyBuilder(NIPropertyBuilder propertyBuilder);

        /// <summary>
        /// Called when visiting an NITypedefBuilder type.
        /// </summary>
        /// <param name="typedefBuilder">The NITypedefBuilder type to visit.</param>
        void VisitTypedefBuilder(NITypedefBuilder typedefBuilder);

        /// <summary>
        /// Called when visiting an NIUnionBuilder type.
        /// </summary>
        /// <param name="unionBuilder">The NIUnionBuilder type to visit.</param>
        void VisitUnionBuilder(NIUnionBuilder unionBuilder);

        /// <summary>
        /// Called when visiting an NIClusterBuilder type.
        /// </summary>
        /// <param name="clusterBuilder">The NIClusterBuilder type to visit.</param>
        void VisitClusterBuilder(NIClusterBuilder clusterBuilder);

        /// <summary>
        /// Called when visiting an NIGenericTypeBuilder type.
        /// </summary>
        /// <param name="genericBuilder">The NIGenericTypeBuilder type to visit.</param>
        void VisitGenericTypeBuilder(NIGenericTypeBuilder genericBuilder);

        /// <summary>
        /// Called when visiting an NISizedArrayBuilder type.
        /// </summary>
        /// <param name="sizedArrayBuilder">The NISizedArrayBuilder type to visit.</param>
        void VisitSizedArrayBuilder(NISizedArrayBuilder sizedArrayBuilder);

        /// <summary>
        /// Called when visiting an NIVariableArrayBuilder type.
        /// </summary>
        /// <param name="variableArrayBuilder">The NIVariableArrayBuilder type to visit.</param>
        void VisitVariableArrayBuilder(NIVariableArrayBuilder variableArrayBuilder);

        /// <summary>
        /// Called when visiting an NIPointerBuilder type.
        /// </summary>
        /// <param name="pointerBuilder">The NIPointerBuilder type to visit.</param>
        void VisitPointerBuilder(NIPointerBuilder pointerBuilder);

        /// <summary>
        /// Called when visiting an NIAttributedBuilder type.
        /// </summary>
        /// <param name="attributedBuilder">The NIAttributedBuilder type to visit.</param>
        void VisitAttributedBuilder(NIAttributedBuilder attributedBuilder);
    }
}
