using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

  /// <summary>
  /// Represents a code snippet in an external file.
  /// </summary>
  public class CodeSnippetFile : CodeSnippetMetadataBase {

    /// <summary>
    /// Initializes a new instance of the <see cref="CodeSnippetFile"/> class.
    /// </summary>
    /// <param name="path">The path to the file.</param>
    /// <param name="codeSnippet">The <see cref="ICodeSnippet"/> instance that contains data about the code snippet.</param>
    public CodeSnippetFile(string path, ICodeSnippet codeSnippet) {
      // An empty path is also rejected, and it reports ArgumentNullException like a null path
      // does.
      if (String.IsNullOrEmpty(path))
        throw new ArgumentNullException("path");
      if (codeSnippet == null)
        throw new ArgumentNullException("codeSnippet");

      this.Path = path;

      // Only metadata is copied here. The full snippet is loaded from the file again by
      // GetCodeSnippet whenever it is asked for.
      this.CodeKind = codeSnippet.CodeKind;
      this.CodeLanguage = codeSnippet.CodeLanguage;
      this.Description = codeSnippet.Description;
      this.Shortcut = codeSnippet.Shortcut;
      this.SnippetTypes = codeSnippet.SnippetTypes;
      this.Title = codeSnippet.Title;
    }

    /// <summary>
    /// Returns the <see cref="ICodeSnippet"/> that this metadata represents.
    /// </summary>
    public override ICodeSnippet GetCodeSnippet() {
      try {
        CodeSnippetSerializer serializer = new CodeSnippetSerializer();
        // The file is parsed again on every call, and nothing is cached.
        IEnumerable<ICodeSnippet> codeSnippets = serializer.LoadFromFile(this.Path);

        if (codeSnippets != null) {
          foreach (ICodeSnippet codeSnippet in codeSnippets) {
            // Snippets are matched by Title with ordinal equality. If a file holds several
            // snippets with the same title, the first one is returned.
            if (codeSnippet.Title == this.Title)
              return codeSnippet;
          }
        }
      }
      catch (NotSupportedException) {
      }
      catch (SecurityException) {
      }
      catch (IOException) {
      }

      // Null is returned when the file cannot be read (unsupported path, security or I/O failure)
      // or when no snippet in it still has this title.
      return null;
    }

    /// <summary>
    /// Gets the path to the file from which the code snippet is retrieved.
    /// </summary>
    public string Path { get; private set; }
  }
}
