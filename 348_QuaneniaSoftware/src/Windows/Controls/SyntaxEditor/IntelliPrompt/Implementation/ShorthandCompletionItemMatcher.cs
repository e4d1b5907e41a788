namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  using QuaneniaSoftware.Text;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text;
  using System.Text.RegularExpressions;

  /// <summary>Represents a completion item matcher that <see cref="CompletionSelection"/>-type matches against shorthand in a string.</summary>
  internal class ShorthandCompletionItemMatcher : RegexCompletionItemMatcherBase {
    /// <summary>Gets an <see cref="IEnumerable{T}"/> containing a collection of highlighted ranges within the text of an item.</summary>
    /// <param name="session">The completion session.</param>
    /// <param name="item">The item to get highlighted ranges for.</param>
    /// <param name="text">The text to highlight in the item.</param>
    /// <returns>An <see cref="IEnumerable{T}"/> containing a collection of highlighted ranges within the text of an item.</returns>
    public override IEnumerable<TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text) {
      if (session == null) return null;
      // Shorthand matching is off unless UseShorthand is set.
      if ((session.MatchOptions & CompletionMatchOptions.UseShorthand) != CompletionMatchOptions.UseShorthand) {
        return null;
      }
      return base.GetHighlightedTextRanges(session, item, text);
    }

    /// <summary>Gets the <see cref="Regex"/> for the specified text.</summary>
    /// <param name="text">The text to get the <see cref="Regex"/> for.</param>
    /// <returns>The <see cref="Regex"/> for the specified text.</returns>
    protected override Regex GetRegex(string text) {
      if (text == null) throw new ArgumentNullException("text");

      StringBuilder escapedText = new StringBuilder();
      // The pattern is not anchored and has lazy gaps, so the typed characters only need to appear
      // in order, case-insensitively. For example, "gtv" matches "GetValue" with captures "G",
      // "t", "V". Empty text builds ".*?", which matches any item.
      escapedText.Append(@".*?");
      for (int i = 0; i < text.Length; i++) {
        if (i > 0) escapedText.Append(@".*?");
        escapedText.Append(@"(" + Regex.Escape(text[i].ToString()) + ")");
      }

      return new Regex(escapedText.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
    }

    /// <summary>Gets the unique key for the instance.</summary>
    /// <value>The unique key for the instance.</value>
    public override string Key {
      get {
        return "Shorthand";
      }
    }

    /// <summary>Returns a <see cref="CompletionSelection"/> instance representing the best match to the specified text.</summary>
    /// <param name="session">The <see cref="ICompletionSession"/> initiating the matching.</param>
    /// <param name="items">An <see cref="IEnumerable"/> containing <see cref="ICompletionItem"/> instances to match.</param>
    /// <param name="text">The text to match the best selection with.</param>
    /// <param name="uniqueFullMatchOnly">Whether only a single full match is allowed, i.e. if multiple matches with the text exist, a full value is not returned.</param>
    /// <returns>A <see cref="CompletionSelection"/> instance representing the best match or <c>null</c> if there is no match.</returns>
    /// <exception cref="ArgumentNullException">
    /// <para><paramref name="session"/> is <c>null</c>.</para> -or-
    /// <para><paramref name="items"/> is <c>null</c>.</para> -or-
    /// <para><paramref name="text"/> is <c>null</c>.</para>
    /// </exception>
    public override CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly) {
      if (session == null) return null;
      if ((session.MatchOptions & CompletionMatchOptions.UseShorthand) != CompletionMatchOptions.UseShorthand) {
        return null;
      }
      return base.Match(session, items, text, uniqueFullMatchOnly);
    }
  }
}
