namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Utility;
  using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Input;

  /// <summary>Encapsulates a mechanism for providing completion items to a completion session.</summary>
  public abstract class CompletionProviderBase : ICompletionProvider {

    /// <summary>Gets the unique key for the provider.</summary>
    /// <value>The unique key for the provider.</value>
    public string Key { get; private set; }

    /// <summary>Gets the ordering placement for the provider.</summary>
    /// <value>The ordering placement for the provider.</value>
    public IEnumerable<Ordering> Orderings { get; private set; }

    /// <summary>Attempts to open a provider-specific <see cref="IIntelliPromptSession"/> at the <see cref="IEditorView"/>'s caret offset according to the specified context.</summary>
    /// <param name="view">The <see cref="IEditorView"/> requesting the session.</param>
    /// <param name="canCommitWithoutPopup">Whether the provider can commit without the popup being shown.</param>
    /// <returns><c>true</c> if the session was opened; otherwise, <c>false</c>.</returns>
    public abstract bool RequestSession(IEditorView view, bool canCommitWithoutPopup);

    /// <summary>Initializes a new instance of the <see cref="CompletionProviderBase"/> class.</summary>
    protected CompletionProviderBase() : this(Guid.NewGuid().ToString(), null) {
    }

    /// <summary>Initializes a new instance of the <see cref="CompletionProviderBase"/> class.</summary>
    /// <param name="key">The unique key for this instance.</param>
    protected CompletionProviderBase(string key) : this(key, null) { }

    /// <summary>Initializes a new instance of the <see cref="CompletionProviderBase"/> class.</summary>
    /// <param name="key">The unique key for this instance.</param>
    /// <param name="orderings">A series of <see cref="Ordering"/> instances that define the desired ordering of the instance.</param>
    protected CompletionProviderBase(string key, params Ordering[] orderings) {
      // Both null and empty keys throw. The parameterless constructor always supplies a fresh GUID
      // string, so it never reaches this throw.
      if (string.IsNullOrEmpty(key)) throw new ArgumentNullException("key");

      this.Key = key;
      // Orderings is null when a constructor without orderings is used, so code that reads it must
      // allow for null.
      this.Orderings = orderings;
    }
  }
}
