namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  
  /// <summary>
  /// Represents an implementation of <see cref="ICodeSnippetAssemblyReference"/>.
  /// </summary>    
  public class CodeSnippetAssemblyReference : ICodeSnippetAssemblyReference {

    /// <summary>
    /// Gets or sets the description of the reference assembly.
    /// </summary>
    public string Assembly { get; set; }

    /// <summary>
    /// Gets or sets the URL of the reference assembly.
    /// </summary>
    public string Url { get; set; }
  }
}
