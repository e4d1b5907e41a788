namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  using QuaneniaSoftware.Text.Utility;

  /// <summary>Represents a collection of <see cref="ICompletionItemMatcher"/> instances.</summary>
  internal class CompletionItemMatcherCollection : KeyedObservableCollection<ICompletionItemMatcher>, ICompletionItemMatcherCollection {
  }
}
