namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  using QuaneniaSoftware.Text;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text.RegularExpressions;

  /// <summary>Represents a completion item matcher that <see cref="CompletionSelection"/>-type matches when the item text starts with the typed text.</summary>
  internal class StartsWithCompletionItemMatcher : RegexCompletionItemMatcherBase {
    // Cached values
    private Regex lastCaseSensitiveRegex;
    private string lastCaseSensitiveText;

    /// <summary>Gets the <see cref="Regex"/> for the specified text.</summary>
    /// <param name="text">The text to get the <see cref="Regex"/> for.</param>
    /// <param name="ignoreCase">Whether to ignore case.</param>
    /// <returns>The <see cref="Regex"/> for the specified text.</returns>
    private static Regex GetRegex(string text, bool ignoreCase) {
      // Escaped and anchored at the start, with one capture group, so the highlighted range covers
      // exactly the typed prefix.
      return new Regex(@"^(" + Regex.Escape(text) + ")", (ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None) | RegexOptions.Singleline);
    }

    /// <summary>Gets the <see cref="Regex"/> for the specified text.</summary>
    /// <param name="text">The text to get the <see cref="Regex"/> for.</param>
    /// <returns>The <see cref="Regex"/> for the specified text.</returns>
    protected override Regex GetRegex(string text) {
      return GetRegex(text, true);
    }

    /// <summary>Gets the unique key for the instance.</summary>
    /// <value>The unique key for the instance.</value>
    public override string Key {
      get {
        return "StartsWith";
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
      if (session == null) throw new ArgumentNullException("session");
      if (items == null) throw new ArgumentNullException("items");
      if (text == null) throw new ArgumentNullException("text");

      // Save match options
      CompletionMatchOptions matchOptions = session.MatchOptions;
      // ignoreCase is true when IsCaseInsensitive is absent. In that case each case-insensitive
      // hit is checked again against the case-sensitive regex.
      bool ignoreCase = ((matchOptions & CompletionMatchOptions.IsCaseInsensitive) == CompletionMatchOptions.None);
      bool targetsDisplayText = ((matchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText);
      bool requiresExact = ((matchOptions & CompletionMatchOptions.RequiresExact) == CompletionMatchOptions.RequiresExact);

      // Initialize state for text
      ICompletionItem foundItem = null;
      bool returnedEarly = false;

      if ((text != this.lastText) || (text != this.lastCaseSensitiveText)) {
        this.lastText = text;
        this.lastCaseSensitiveText = text;
        this.lastRegex = this.GetRegex(text);
        // Both regexes are rebuilt together, so the pair always belongs to lastText.
        this.lastCaseSensitiveRegex = GetRegex(text, false);
      }

      Regex regex = this.lastRegex;
      Regex caseSensitiveRegex = this.lastCaseSensitiveRegex;
      if ((regex == null) || (caseSensitiveRegex == null)) return null;

      // Loop through the items
      foreach (ICompletionItem item in items) {
        string itemText = (targetsDisplayText ? item.Text : item.AutoCompletePreText ?? item.Text) ?? string.Empty;
        if (regex.IsMatch(itemText)) {

          if (returnedEarly) return new CompletionSelection(foundItem, CompletionSelectionState.Partial);

          if (foundItem == null) {
            // Save the found item
            foundItem = item;
            // Under RequiresExact the scan does not stop at a second hit, so it can still find an
            // exact item.
            returnedEarly = uniqueFullMatchOnly && !requiresExact;
          }

          // If case sensitive, check it
          if (ignoreCase || returnedEarly) {
            // A case-sensitive hit replaces the earlier found item, so an exact-case item wins
            // over an earlier one that differs only in case. For example, typed "list" with items
            // "List" and "list" under RequiresExact returns "list" as Full.
            if (caseSensitiveRegex.IsMatch(itemText)) {
              foundItem = item;

              if ((requiresExact) && (text.Equals(itemText, StringComparison.Ordinal))) {
                return new CompletionSelection(foundItem, CompletionSelectionState.Full);
              }
              else if (!returnedEarly) {
                // We know it's a full match so skip past this part and return the item found below
                // Also only do this if not matching against exact case which still has other items to check.
                break;
              }
            }
          }
          else {
            // Otherwise the first case-insensitive hit is kept and scanning stops.
            break;
          }
        }
      }

      // No matches?
      if (foundItem == null) return null;

      // Result
      CompletionSelectionState state = CompletionSelectionState.Full;
      // As in the base class, RequiresExact gives Full only when the whole text is equal ignoring
      // case.
      if (requiresExact) {
        string itemText = (!targetsDisplayText ? foundItem.AutoCompletePreText ?? foundItem.Text : foundItem.Text) ?? string.Empty;
        if (!text.Equals(itemText, System.StringComparison.OrdinalIgnoreCase)) state = CompletionSelectionState.Partial;
      }
      return new CompletionSelection(foundItem, state);
    }
  }
}
