using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Defines extension methods to interact with <see cref="ShellKeyGesture"/>.
  /// </summary>
  public static class RuntimeMenuShortcutHelper
  {
    /// <summary>
    /// Tries to create a shortcut for the provided <see cref="Key"/> with optional modifier keys.
    /// </summary>
    /// <param name="key">The <see cref="Key"/> to use to create the shortcut.</param>
    /// <param name="includeControl">Whether to include the <see cref="ModifierKeys.Control"/> as one of the modifier keys.</param>
    /// <param name="includeShift">Whether to include the <see cref="ModifierKeys.Shift"/> as one of the modifier keys.</param>
    /// <returns>The <see cref="ShellKeyGesture"/> that represents the constructed shortcut on success or <see langword="null"/> on failure.</returns>
    /// <exception cref="System.NotSupportedException">Thrown when an unsupported state is encountered while constructing the shortcut.</exception>
    public static ShellKeyGesture TryAddModifierToKeyGesture(Key key, bool includeControl, bool includeShift)
    {
      //set modifiers using Command Key on Mac / Control Key on others.
      PlatformModifierKeys platformModifierKeys = PlatformModifierKeys.None;
      // Only the isKeySupported flag is used; the display string is discarded.
      ShellKeyGesture.KeyToDisplayString(key, out var isKeySupported);

      if (!isKeySupported)
      {
        // Menu shortcuts do not currently support keys outside of the US Layout such as Insert and Delete
        // Until supported, this will not create a shortcut for requested keys which are not supported.
        return null;
      }

      // The Command modifier is always added to non-function keys, even when includeControl is
      // false. Function keys get it only on request, so F5 alone stays possible.
      if (includeControl || !ShellKeyGesture.IsFunctionKey(key))
      {
        platformModifierKeys |= PlatformModifierKeys.CommandKey;
      }

      if (includeShift)
      {
        platformModifierKeys |= PlatformModifierKeys.ShiftKey;
      }

      // Shift is combined with either modifier; for example, Ctrl+Shift+S gives
      // CommandKey|ShiftKey.
      return new ShellKeyGesture(key, platformModifierKeys);
    }
  }
}
