using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace NationalInstruments.CBSCommon.DataFilesPane.Behaviors
{
  /// <summary>
  /// Behavior to select the filename like in Windows Explorer
  /// </summary>
  public class SelectTextBehavior : Behavior<TextBox>
  {
    /// <summary>
    /// The handler is added before the base call and removed in OnDetaching, so the text box does
    /// not keep the behavior alive.
    /// </summary>
    protected override void OnAttached()
    {
      AssociatedObject.GotKeyboardFocus += AssociatedObject_GotKeyboardFocus;

      base.OnAttached();
    }

    protected override void OnDetaching()
    {
      AssociatedObject.GotKeyboardFocus -= AssociatedObject_GotKeyboardFocus;

      base.OnDetaching();
    }

    private void AssociatedObject_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
      // Only select the file name, not the extension.
      var lastDot = AssociatedObject.Text.LastIndexOf(".");
      if (lastDot < 0)
      {
        lastDot = AssociatedObject.Text.Length;
      }
      AssociatedObject.Select(0, lastDot);
    }
  }
}
