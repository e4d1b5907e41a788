namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

  /// <summary>
  /// Represents an implementation of <see cref="ICodeSnippetLiteralDeclaration"/>.
  /// </summary>
  public class CodeSnippetLiteralDeclaration : CodeSnippetDeclarationBase, ICodeSnippetLiteralDeclaration {
  }
}
