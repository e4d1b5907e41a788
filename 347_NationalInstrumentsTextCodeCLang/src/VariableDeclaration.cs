using NationalInstruments.Core;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This class holds basic information about variable declarations.
    /// </summary>
    public class VariableDeclaration : IVariableDeclaration, ISourceReference
    {
        /// <summary>
        /// Constructs a declaration for a variable, given its type, range, and name.
        /// </summary>
        public VariableDeclaration(TypeKind type, ITextOffsetRange range, string name)
        {
            // The range is stored by reference and never copied.
            VariableType = type;
            SourceRange = range;
            Name = name;
        }
        /// <inheritdoc/>
        public TypeKind VariableType { get; private set; }
        /// <inheritdoc/>
        public ITextOffsetRange SourceRange { get; private set; }
        /// <inheritdoc/>
        public string Name { get; private set; }
        /// <inheritdoc/>
        public string Text
        {
            // ISourceReference.Text shows the variable's name, not its full declaration text.
            get { return Name; }
        }
    }
}
