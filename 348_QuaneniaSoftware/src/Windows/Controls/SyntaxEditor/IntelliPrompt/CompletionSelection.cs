using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

  /// <summary>
  /// Represents a selected completion item in a completion session.
  /// </summary>
  public class CompletionSelection {
    
    /// <summary>
    /// Initializes a new instance of the <see cref="CompletionSelection"/> class.
    /// </summary>
    /// <param name="item">The <see cref="ICompletionItem"/> that is selected.</param>
    /// <param name="state">The <see cref="CompletionSelectionState"/> of the selection.</param>
    public CompletionSelection(ICompletionItem item, CompletionSelectionState state) {
      // A null item is rejected, so Item is never null on a constructed selection.
      if (item == null)
        throw new ArgumentNullException("item");

      this.Item = item;
      this.State = state;
    }

    /// <summary>
    /// Gets the <see cref="ICompletionItem"/> that is selected.
    /// </summary>
    public ICompletionItem Item { get; private set; }

    /// <summary>
    /// Gets the <see cref="CompletionSelectionState"/> of the selection.
    /// </summary>
    public CompletionSelectionState State { get; private set; }
    
    /// <summary>
    /// Determines whether a specified object is equal to the current object.
    /// </summary>
    /// <param name="obj">The object to compare to the current object.</param>
    /// <returns>True if the specified object is equal to the current object; otherwise false.</returns>
    public override bool Equals(object obj) {
      CompletionSelection otherSelection = obj as CompletionSelection;
      if (otherSelection == null)
        return false;
      
      // Item is an interface type, so == compares references. Two selections are equal only when
      // they hold the same item instance and the same state.
      return (this.Item == otherSelection.Item) && (this.State == otherSelection.State);
    }
    
    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>A 32-bit signed integer hash code.</returns>
    public override int GetHashCode() {
      // The hash uses only Item. Selections that differ only in State share a hash code, which
      // still agrees with Equals.
      return (this.Item == null ? base.GetHashCode() : this.Item.GetHashCode());
    }
  }
}
