namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Builds literals and may be called again for nested literals.
    /// </summary>
    public interface IReentrantLiteralBuilder
    {
        /// <summary>
        /// May be called again while a literal is being created to build nested literals.
        /// </summary>
        Literal CreateLiteral(ICreateLiteralContext context);

        /// <summary>
        /// Called after each literal is created, nested or not.
        /// </summary>
        void OnAnyLiteralCreated(ICreateLiteralContext context, Literal literalModel);
    }
}
