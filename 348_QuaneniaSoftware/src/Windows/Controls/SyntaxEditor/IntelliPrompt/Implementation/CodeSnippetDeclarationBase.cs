namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  
  /// <summary>
  /// Represents the base implementation of <see cref="ICodeSnippetDeclaration"/>.
  /// </summary>    
  public abstract class CodeSnippetDeclarationBase : ICodeSnippetDeclaration {
    
    /// <summary>
    /// Initializes a new instance of the <see cref="CodeSnippetDeclarationBase"/> class.
    /// </summary>
    protected CodeSnippetDeclarationBase() {
      // Declarations are editable unless a caller clears this. Derived declarations get the same
      // default because this constructor always runs first.
      this.IsEditable = true;
    }

    /// <summary>
    /// Gets or sets the default text; usually an expression.
    /// </summary>
    public string DefaultText { get; set; }

    /// <summary>
    /// Gets or sets the function to invoke whose result will be inserted as the declaration default text.
    /// </summary>
    public string FunctionInvocation { get; set; }

    /// <summary>
    /// Gets or sets the key that uniquely identifies the declaration to distinguish it from other similar declarations.
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// Gets or sets whether the declaration is editable; default is true.
    /// </summary>
    public bool IsEditable { get; set; }

    /// <summary>
    /// Gets or sets the quick info text to display when a mouse hovers over the declaration text.
    /// </summary>
    public string ToolTip { get; set; }
  }
}
