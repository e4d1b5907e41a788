namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This class gives information about variable declarations.
    /// </summary>
    public interface IVariableDeclaration : ISourceReference
    {
        /// <summary>
        /// The C type of the variable.
        /// </summary>
        TypeKind VariableType { get; }
    }
}
