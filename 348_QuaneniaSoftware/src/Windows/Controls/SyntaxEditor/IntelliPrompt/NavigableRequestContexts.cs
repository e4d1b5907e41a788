using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

  /// <summary>
  /// Provides some common navigable request contexts to use for <see cref="ISymbolNavigationProvider"/> definitions.
  /// </summary>
  public static class NavigableRequestContexts {

    private static INavigableRequestContext navigableSymbolSelector;
    
    /// <summary>
    /// Gets the 'NavigableSymbolSelector' context.
    /// </summary>
    public static INavigableRequestContext NavigableSymbolSelector {
      get {
        // The context is created on the first read, and every later read returns that same
        // instance.
        if (NavigableRequestContexts.navigableSymbolSelector == null)
          NavigableRequestContexts.navigableSymbolSelector = new NavigableRequestContext("NavigableSymbolSelector");
        return NavigableRequestContexts.navigableSymbolSelector;
      }
    }
  }
}
