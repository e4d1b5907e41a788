using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Extends ShellButton's behavior so that it only renders while the Control key is held: it then takes no part in hit testing.
  /// </summary>
  internal class TransparentShellButton : ShellButton
  {
    /// <summary>
    /// Outermost visual ancestor found on Loaded; kept so Unloaded can detach the same handler it
    /// attached.
    /// </summary>
    private UIElement _visualUIParent;

    // <summary>
    // Initializes a new instance of the TransparentShellButton class.
    // </summary>
    public TransparentShellButton()
    {
      DefaultStyleKey = typeof(TransparentShellButton);

      this.Loaded += TransparentShellButtonLoaded;
      this.Unloaded += TransparentShellButtonUnloaded;
    }

    private void TransparentShellButtonLoaded(object sender, RoutedEventArgs e)
    {
      // Null when there is no such ancestor; then no handler is attached.
      _visualUIParent = VisualTreeWalker.FindEldestAncestorOfType<UIElement>(this);
      if (_visualUIParent != null)
      {
        _visualUIParent.PreviewMouseMove += SetIsHitTestVisibleBasedOnControlKey;
      }
    }

    private void TransparentShellButtonUnloaded(object sender, RoutedEventArgs e)
    {
      if (_visualUIParent != null)
      {
        // Detaching here keeps the long-lived ancestor from holding this button alive after it
        // leaves the tree.
        _visualUIParent.PreviewMouseMove -= SetIsHitTestVisibleBasedOnControlKey;
      }
      _visualUIParent = null;
    }

    private void SetIsHitTestVisibleBasedOnControlKey(object sender, MouseEventArgs e)
    {
      // Re-evaluated on every mouse move over the ancestor, not on key events, so pressing or
      // releasing Control takes effect at the next mouse movement.
      IsHitTestVisible = (Keyboard.Modifiers & ModifierKeys.Control) == 0;
    }

  }
}
