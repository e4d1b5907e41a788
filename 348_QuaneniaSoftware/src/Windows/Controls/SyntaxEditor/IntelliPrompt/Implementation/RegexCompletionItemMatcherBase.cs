namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  using QuaneniaSoftware.Text;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text.RegularExpressions;

  /// <summary>Encapsulates a mechanism for matching an <see cref="ICompletionItem"/> instance to another string using a regular expression.</summary>
  public abstract class RegexCompletionItemMatcherBase : CompletionItemMatcherBase {
    // Cached values
    internal Regex lastRegex;
    /// <summary>
    /// Regex cached for the last text seen, shared by Match and GetHighlightedTextRanges. Repeated
    /// calls with the same typed text, as in filtering item by item, build the regex only once.
    /// </summary>
    internal string lastText;

    /// <summary>Gets the <see cref="Regex"/> for the specified text.</summary>
    /// <param name="text">The text to get the <see cref="Regex"/> for.</param>
    /// <returns>The <see cref="Regex"/> for the specified text.</returns>
    protected abstract Regex GetRegex(string text);

    /// <summary>Gets an <see cref="IEnumerable{T}"/> containing a collection of highlighted ranges within the text of an item.</summary>
    /// <param name="session">The completion session.</param>
    /// <param name="item">The item to get highlighted ranges for.</param>
    /// <param name="text">The text to highlight in the item.</param>
    /// <returns>An <see cref="IEnumerable{T}"/> containing a collection of highlighted ranges within the text of an item.</returns>
    public override IEnumerable<TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text) {
      if (session == null) throw new ArgumentNullException("session");
      if (item == null) throw new ArgumentNullException("item");
      if (text == null) throw new ArgumentNullException("text");

      // A null item text is treated as empty.
      string itemText = item.Text ?? string.Empty;

      if (text != this.lastText) {
        this.lastText = text;
        this.lastRegex = this.GetRegex(text);
      }

      Regex regex = this.lastRegex;
      if (regex == null) return null;

      Match m = regex.Match(itemText);
      // Group 0 is the whole match; groups from 1 up are the per-character captures, and each
      // becomes one highlighted range.
      if (m.Groups.Count > 1) {
        List<TextRange> ranges = new List<TextRange>();
        for (int i = 1; i < m.Groups.Count; i++) {
          ranges.Add(TextRange.FromSpan(m.Groups[i].Index, m.Groups[i].Length));
        }
        return ranges;
      }
      return null;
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
      if (session == null) throw new ArgumentNullException("session");
      if (items == null) throw new ArgumentNullException("items");
      if (text == null) throw new ArgumentNullException("text");

      if (text != this.lastText) {
        this.lastText = text;
        this.lastRegex = this.GetRegex(text);
      }

      Regex regex = this.lastRegex;
      if (regex == null) return null;

      bool targetsDisplayText = ((session.MatchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText);
      bool requiresExact = ((session.MatchOptions & CompletionMatchOptions.RequiresExact) == CompletionMatchOptions.RequiresExact);

      ICompletionItem foundItem = null;
      bool returnedEarly = false;

      // Loop through the items
      foreach (ICompletionItem item in items) {
        // Matches against AutoCompletePreText when it is present, unless TargetsDisplayText is
        // set. Otherwise it falls back to Text, and null text becomes empty.
        string itemText = (targetsDisplayText ? item.Text : item.AutoCompletePreText ?? item.Text) ?? string.Empty;
        if (regex.IsMatch(itemText)) {

          // A second match under uniqueFullMatchOnly means the match is not unique, so the first
          // item is returned only as Partial.
          if (returnedEarly) return new CompletionSelection(foundItem, CompletionSelectionState.Partial);

          if (foundItem == null) {
            // Save the found item
            foundItem = item;
            // Without uniqueFullMatchOnly the first match wins at once. With it, scanning
            // continues to look for a second match.
            returnedEarly = uniqueFullMatchOnly;

            // Even though maybe returning early, if I don't return from the earlier
            // the correct match selection is not made if acronyms and startswith
            // matchers are used (we wouldn't want to continue for the Dynamic matcher)
            if (!returnedEarly) break;
          }
        }
      }

      // No matches?
      if (foundItem == null) return null;

      // Result
      CompletionSelectionState state = CompletionSelectionState.Full;
      // With RequiresExact, the result is Full only when the typed text equals the item text
      // ignoring case. For example, "foo" against "FooBar" is Partial.
      if (requiresExact) {
        string itemText = (!targetsDisplayText ? foundItem.AutoCompletePreText ?? foundItem.Text : foundItem.Text) ?? string.Empty;
        if (!text.Equals(itemText, System.StringComparison.OrdinalIgnoreCase)) state = CompletionSelectionState.Partial;
      }
      return new CompletionSelection(foundItem, state);
    }

  }
}
