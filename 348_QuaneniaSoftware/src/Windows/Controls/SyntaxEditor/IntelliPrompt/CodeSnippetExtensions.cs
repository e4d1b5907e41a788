using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

  /// <summary>
  /// Represents an extension to <see cref="ICodeSnippet"/>.
  /// </summary>
  internal static class CodeSnippetExtensions {

    /// <summary>
    /// Returns the end-tag identifier for the code snippet.
    /// </summary>
    /// <param name="codeSnippet">The <see cref="ICodeSnippet"/> to process.</param>
    public static string GetEndTag(this ICodeSnippet codeSnippet) {
      if (codeSnippet == null)
        throw new ArgumentNullException("codeSnippet");
      
      // When CodeDelimiter is null the delimiter falls back to "$", so with the default the end
      // tag is "$end$".
      string delimiter = codeSnippet.CodeDelimiter ?? "$";
      return delimiter + "end" + delimiter;
    }

    /// <summary>
    /// Returns the escaped delimiter sequence that can be placed in literal code in the code snippet
    /// to indicate that a literal delimiter character should be used rather than interpreted
    /// for tagging/highlighting.
    /// </summary>
    /// <param name="codeSnippet">The <see cref="ICodeSnippet"/> to process.</param>
    public static string GetEscapedDelimiter(this ICodeSnippet codeSnippet) {
      if (codeSnippet == null)
        throw new ArgumentNullException("codeSnippet");
      
      // The escape is the delimiter written twice, so with the default "$" this returns "$$".
      string delimiter = codeSnippet.CodeDelimiter ?? "$";
      return delimiter + delimiter;
    }

    /// <summary>
    /// Returns the selected-tag identifier for the code snippet.
    /// </summary>
    /// <param name="codeSnippet">The <see cref="ICodeSnippet"/> to process.</param>
    public static string GetSelectedTag(this ICodeSnippet codeSnippet) {
      if (codeSnippet == null)
        throw new ArgumentNullException("codeSnippet");
    
      // With the default "$" delimiter this yields "$selected$".
      string delimiter = codeSnippet.CodeDelimiter ?? "$";
      return delimiter + "selected" + delimiter;
    }

    /// <summary>
    /// Returns the delimiter that can be placed in literal code in the code snippet
    /// to indicate that a tagging/highlighting delimiter character should be used rather than
    /// interpreted as a delimiter character.
    /// </summary>
    /// <param name="codeSnippet">The <see cref="ICodeSnippet"/> to process.</param>
    public static string GetUnescapedDelimiter(this ICodeSnippet codeSnippet) {
      if (codeSnippet == null)
        throw new ArgumentNullException("codeSnippet");
      
      // Uses the same "$" fallback as the other helpers, so tags and escapes for one snippet are
      // always built from the same character.
      return codeSnippet.CodeDelimiter ?? "$";
    }
  }
}
