using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

  /// <summary>
  /// Represents a tag that indicates where code snippet fields are located in an area of text.
  /// </summary>
  internal class CodeSnippetFieldTag : IClassificationTag {

    /// <summary>
    /// Gets the <see cref="IClassificationType" /> associated with the tag.
    /// </summary>
    public IClassificationType ClassificationType {
      get {
        // An independent field always gets CodeSnippetField. A dependent field gets
        // CodeSnippetDependentField only while IsActive is set. For example, IsDependent=true with
        // IsActive=false gives null, so that field is not classified.
        return ((this.IsActive) || (!this.IsDependent)) ? (!this.IsDependent ? DisplayItemClassificationTypes.CodeSnippetField : DisplayItemClassificationTypes.CodeSnippetDependentField) : null;
      }
    }
    
    /// <summary>
    /// Gets or sets the declaration.
    /// </summary>
    public ICodeSnippetDeclaration Declaration { get; set; }

    /// <summary>
    /// Gets or sets whether the tag is in an active update.
    /// </summary>
    public bool IsActive { get; set; }

    /// <summary>
    /// Gets or sets whether the tag is dependent on another tag.
    /// </summary>
    public bool IsDependent { get; set; }

    /// <summary>
    /// Gets or sets whether the tag is in an update framework.
    /// </summary>
    public bool IsUpdatingText { get; set; }
  }
}
