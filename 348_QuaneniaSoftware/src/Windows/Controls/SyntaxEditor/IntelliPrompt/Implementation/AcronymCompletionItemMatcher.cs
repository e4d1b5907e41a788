namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  using QuaneniaSoftware.Text;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text;
  using System.Text.RegularExpressions;

  /// <summary>Represents a completion item matcher that <see cref="CompletionSelection"/>-type matches against acronyms in a string.</summary>
  internal class AcronymCompletionItemMatcher : RegexCompletionItemMatcherBase {
    /// <summary>Gets an <see cref="IEnumerable{T}"/> containing a collection of highlighted ranges within the text of an item.</summary>
    /// <param name="session">The completion session.</param>
    /// <param name="item">The item to get highlighted ranges for.</param>
    /// <param name="text">The text to highlight in the item.</param>
    /// <returns>An <see cref="IEnumerable{T}"/> containing a collection of highlighted ranges within the text of an item.</returns>
    public override IEnumerable<TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text) {
      if (session == null) return null;
      // Acronym matching is off unless UseAcronyms is set, and null then means no highlighting.
      if ((session.MatchOptions & CompletionMatchOptions.UseAcronyms) != CompletionMatchOptions.UseAcronyms) {
        return null;
      }
      return base.GetHighlightedTextRanges(session, item, text);
    }

    /// <summary>Gets the <see cref="Regex"/> for the specified text in uppercase.</summary>
    /// <param name="text">The text in uppercase.</param>
    /// <returns>The <see cref="Regex"/> for the specified text in uppercase.</returns>
    protected override Regex GetRegex(string text) {
      if (string.IsNullOrEmpty(text)) return null;
      // Typed text is uppercased and the regex is case-sensitive, so every typed character after
      // the first must be an actual uppercase (or non-letter) character in the item. Only the
      // first character may be either case.
      text = text.ToUpperInvariant();

      StringBuilder escapedText = new StringBuilder();

      // Support either case match if first letter typed is a letter
      if (char.IsLetter(text[0])) {
        // Example: "sb" gives ^([sS])[^\p{Lu}\p{Pc}]*?(B), which matches "StringBuilder" and
        // captures "S" and "B".
        escapedText.Append(@"^([" + Regex.Escape(char.ToLowerInvariant(text[0]).ToString()) + Regex.Escape(char.ToUpperInvariant(text[0]).ToString()) + @"])");
      }
      else {
        escapedText.Append(@"^(" + Regex.Escape(text[0].ToString()) + ")");
      }

      for (int i = 1; i < text.Length; i++) {
        // The lazy gap may not cross another uppercase letter or a connector such as "_", so each
        // typed letter must land on the next capital in the item.
        escapedText.Append(@"[^\p{Lu}\p{Pc}]*?");
        escapedText.Append(@"(" + Regex.Escape(text[i].ToString()) + ")");
      }

      // Each typed character is its own capture group, and these groups become the highlighted
      // ranges.
      return new Regex(escapedText.ToString(), RegexOptions.Singleline);
    }

    /// <summary>Gets the unique key for the instance.</summary>
    /// <value>The unique key for the instance.</value>
    public override string Key {
      get {
        return "Acronym";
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
      if ((session.MatchOptions & CompletionMatchOptions.UseAcronyms) != CompletionMatchOptions.UseAcronyms) {
        return null;
      }
      return base.Match(session, items, text, uniqueFullMatchOnly);
    }
  }
}
