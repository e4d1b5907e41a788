namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Creates a literal for the given context.
    /// </summary>
    public delegate Literal LiteralCreator(ICreateLiteralContext context);
}
