namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  /// <summary>Represents a completion filter that dynamically performs custom destructive filtering.</summary>
  /// <remarks>This implementation filters values based on guard on the filter.</remarks>
  internal class DynamicCompletionFilter : ICompletionFilter {
	
    /// <summary>Initializes a new instance of the <see cref="DynamicCompletionFilter"/> class.</summary>
    public DynamicCompletionFilter() {
      this.IsActive = true;
    }
	
    /// <summary>Determines whether the specified item is removed by the filter.</summary>
    /// <param name="session">The completion session for the filter.</param>
    /// <param name="item">The item to check against the filter.</param>
    /// <returns><c>true</c> if the item should be removed; otherwise, <c>false</c> to keep the item.</returns>
    public bool Filter(ICompletionSession session, ICompletionItem item) {
      // Guard against bad parameters
      if ((session == null) || (item == null)) {
        // Returning false keeps the item, so missing input never removes anything.
        return false;
      }
      
      // Guard against no typed text
      string typedText = session.TypedText;
      if (string.IsNullOrEmpty(typedText)) {
        // With nothing typed, every item is kept.
        return false;
      }
	  
      // Guard against emptry item matcher collection
      var matchers = session.ItemMatchers;
      if (matchers == null) {
        return false;
      }

      // Check each item matcher for whether the item matches the text
      foreach (ICompletionItemMatcher matcher in matchers) {
        // Each matcher is tried on this one item with uniqueFullMatchOnly true, and any non-null
        // selection keeps the item. The fragment matcher always returns null in that mode, so it
        // never keeps an item here.
        var matchedItem = matcher.Match(session, new[] { item }, typedText, true);
        
        // If any item matches, keep the item
        if (matchedItem != null) {
          return false;
        }
      }

      // No completion matchers match, remove it
      return true;
    }

    /// <summary>Gets/sets whether the completion filter is active.</summary>
    /// <value><c>true</c> if the completion filter is active; otherwise, <c>false</c>.</value>
    public bool IsActive {
      get { 
        return true;
      }
      set {
      }
    }

    /// <summary>Gets the unique key for the filter.</summary>
    /// <value>The unique key for the filter.</value>
    public string Key {
      get { 
        return "Dynamic";
      }
    }
  }
}
