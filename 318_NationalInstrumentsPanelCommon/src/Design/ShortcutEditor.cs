using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// Editable text box which provides keyboard shortcut validation for a Keyboard shortcut edit control.
	/// </summary>
	public class ShortcutEditor : ThinTextBox
	{
		/// <summary>
		/// DependencyProperty ShortcutProperty.
		/// </summary>
		public static readonly DependencyProperty ShortcutProperty = DependencyProperty.Register("Shortcut", typeof(string), typeof(ShortcutEditor), new PropertyMetadata(string.Empty, PropertyChangedCallback));

		/// <summary>
		/// These keys never become the shortcut's main key. Modifiers are read from keyboard state
		/// instead, and Back, Enter and Return get their own handling in OnPreviewKeyDown.
		/// </summary>
		private readonly HashSet<Key> _ignoredKey = new HashSet<Key>
		{
			Key.LeftShift,
			Key.RightShift,
			Key.LeftCtrl,
			Key.RightCtrl,
			Key.LeftAlt,
			Key.RightAlt,
			Key.RWin,
			Key.LWin,
			Key.Enter,
			Key.Tab,
			Key.Back,
			Key.NumLock,
			Key.Return,
			Key.Escape
		};

		/// <summary>
		/// Initializes a new instance of the <see cref="ShortcutEditor"/> class.
		/// </summary>
		public ShortcutEditor()
		{
			// Turning off the input method editor means each key press arrives as a raw key rather
			// than as composed text.
			SetValue(InputMethod.IsInputMethodEnabledProperty, false);
		}

		/// <summary>
		/// Gets or sets the displayed shortcut.
		/// </summary>
		public string Shortcut
		{ 
			get { return (string)GetValue(ShortcutProperty); } 
			set { SetValue(ShortcutProperty, value); } 
		}

		/// <summary>
		/// Processes the <see cref="UIElement.PreviewKeyDown"/> event, updates the shortcut, and optionally
		/// calls the base implementation if the event is not handled.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
            var key = GetKey(e);

            if (key != Key.None)
            {
                // A key that cannot form a gesture, or one pressed with Alt or Windows held, is
                // left unhandled and passes to the text box as ordinary input.
                e.Handled = TrySetShortcut(key);
            }
            else if (e.Key == Key.Back)
            {
                // Back clears the shortcut instead of deleting one character, so a partial
                // shortcut can never be left behind.
                Text = string.Empty;
                Shortcut = string.Empty;
                e.Handled = true;
            }
            else if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

            // The base handler still runs even when the event was marked handled here.
            base.OnPreviewKeyDown(e);
		}

		/// <summary>
		/// Invoked whenever unhandled <see cref="UIElement.GotFocus"/> events reach this element in its route. Selects all the text in the text field.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnGotFocus(RoutedEventArgs e)
		{
			SelectAll();
			base.OnGotFocus(e);
		}

		internal bool TrySetShortcut(Key key)
		{
			// Gestures that use Alt or the Windows key are refused. Only Ctrl and Shift may act as
			// modifiers.
			if ((KeyboardHelpers.IsAltKeyDown() || KeyboardHelpers.IsWindowsKeyDown()))
			{
				return false;
			}

			var gesture = RuntimeMenuShortcutHelper.TryAddModifierToKeyGesture(key, KeyboardHelpers.IsCtrlKeyDown(), KeyboardHelpers.IsShiftKeyDown());
			if (gesture == null)
			{
				return false;
			}
			var text = gesture.InvariantString;
			// Shortcut is stored in invariant form, and its change callback sets Text to the
			// localized form. The caret is then put at the end of that new Text.
			if (text != Shortcut)
			{
				Shortcut = text;
				SelectionStart = Text.Length;
			}
			return true;
		}

		private Key GetKey(KeyEventArgs e)
		{
			// The key will return 'System' when alt is down so we have to track the SystemKey for this purpose!
			var realKey = e.Key == Key.System ? e.SystemKey : e.Key;
			if (_ignoredKey.Contains(realKey))
			{
				return Key.None;
			}
			return realKey;
		}

		private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var shortCutEdit = dependencyObject as ShortcutEditor;
			if (shortCutEdit != null)
			{
				// If the string does not parse, Text keeps its old value. This includes clearing
				// to empty, which is why Back sets Text itself.
				var keyboardShortcut = ShellKeyGesture.ConvertFromInvariantString(shortCutEdit.Shortcut);
				if (keyboardShortcut != null)
				{
					shortCutEdit.Text = keyboardShortcut.LocalizedDisplayString;
				}
			}
		}
	}
}
