namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Utility;
  using System;
  using System.Collections;
  using System.Collections.Generic;

  /// <summary>Encapsulates a mechanism for matching an <see cref="ICompletionItem"/> instance.</summary>
  public abstract class CompletionItemMatcherBase : ICompletionItemMatcher {

    /// <summary>Gets the unique key for the instance.</summary>
    /// <value>The unique key for the instance.</value>
    public abstract string Key { get; }
    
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
    public abstract CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly);

    /// <summary>Gets an <see cref="IEnumerable{T}"/> containing a collection of highlighted ranges within the text of an item.</summary>
    /// <param name="session">The completion session.</param>
    /// <param name="item">The item to get highlighted ranges for.</param>
    /// <param name="text">The text to highlight in the item.</param>
    /// <returns>An <see cref="IEnumerable{T}"/> containing a collection of highlighted ranges within the text of an item.</returns>
    public virtual IEnumerable<TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text) {
        // By default no ranges are highlighted. The regex-based matchers override this to return
        // one range per capture group of their pattern.
        return null;
    }

  }
}
