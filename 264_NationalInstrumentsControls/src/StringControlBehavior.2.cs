/*
 * Lets a TextBox show a formatted form of a stored string. Setting UseStringControlExtensions to
 * true creates a behavior that binds the TextBox text two-way to a private TextListener, and
 * stores that behavior in a private attached property whose change callback detaches any earlier
 * instance. Committed text is parsed with TextDisplayMode.Parse into UnformattedString, and
 * ReformatData writes Format of that string back through the listener. InTextUpdate keeps that
 * write from counting as a new commit. Edits have Windows line endings folded, copies carry parsed
 * text, and losing focus after typing forces a commit.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Controls.Internal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using TextBox = System.Windows.Controls.TextBox;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// String Control Functionalities
    /// </summary>
    public class StringControlBehavior
    {
        /// <summary>
        /// Use StringControl extensions
        /// </summary>
        public static readonly DependencyProperty UseStringControlExtensionsProperty = DependencyProperty.RegisterAttached(
          "UseStringControlExtensions",
          typeof(bool),
          typeof(StringControlBehavior),
          new PropertyMetadata(false, OnUseStringControlExtensionsChanged));

        /// <summary>
        /// Holds the behavior for a TextBox. Its change callback detaches the previous instance,
        /// which is how turning the extensions off, or replacing them, tears down the handlers and
        /// the binding.
        /// </summary>
        private static readonly DependencyProperty StringControlBehaviorProperty = DependencyProperty.RegisterAttached(
          "StringControlBehavior",
          typeof(StringControlBehavior),
          typeof(StringControlBehavior),
          new PropertyMetadata(null, OnStringControlBehaviorChanged));

        /// <summary>
        /// Use new-line for new-lines
        /// </summary>
        public static readonly DependencyProperty UseNewLineForLineEndingsProperty = DependencyProperty.RegisterAttached(
          "UseNewLineForLineEndings",
          typeof(bool),
          typeof(StringControlBehavior),
          new PropertyMetadata(false));

        /// <summary>
        /// TextDisplayMode Associated with a StringControl
        /// </summary>
        public static readonly DependencyProperty TextDisplayModeProperty = DependencyProperty.RegisterAttached(
          "TextDisplayMode",
          typeof(TextDisplayMode),
          typeof(StringControlBehavior),
          new PropertyMetadata(TextDisplayMode.Default, OnTextDisplayModeChanged));

        /// <summary>
        /// The string that contains escape characters (formatted string)
        /// </summary>
        public static readonly DependencyProperty UnformattedStringProperty = DependencyProperty.RegisterAttached(
          "UnformattedString",
          typeof(string),
          typeof(StringControlBehavior),
          new PropertyMetadata(string.Empty, OnUnformattedStringChanged));
        /// <summary>
        /// Inserted text containing this two-character pair has it replaced by LVNewLine in
        /// OnTargetTextChanged.
        /// </summary>
        private const string WindowsNewLine = "\r\n";
        private const string LVNewLine = "\n";
        private readonly TextListener _textListener;
        private TextBox _target;
        /// <summary>
        /// Holds the AcceptsTab value that OnTextCommitted restores after a commit, because OnPaste
        /// can switch AcceptsTab on in between.
        /// </summary>
        private bool _acceptsTab;
        /// <summary>
        /// Set by keys that KeyboardHelpers counts as text keys and cleared by each commit;
        /// OnTargetLostFocus uses it to decide whether to force a commit.
        /// </summary>
        private bool _isTargetTextDirty;

        /// <summary>
        /// The listener is built first. It copies the TextBox's current text and then binds the
        /// TextBox to itself, so the TextBox keeps showing the same text once bound.
        /// </summary>
        private StringControlBehavior(TextBox d)
        {
            _target = d;
            _textListener = new TextListener(this, _target);
            _target.LostKeyboardFocus += this.OnTargetLostFocus;
            _target.TextChanged += this.OnTargetTextChanged;
            _target.KeyDown += this.OnTargetKeyDown;
            _acceptsTab = _target.AcceptsTab;
            DataObject.AddPastingHandler(d, OnPaste);
            DataObject.AddCopyingHandler(d, OnCopy);
        }

        /// <summary>
        /// If the TextBox refuses tabs, AcceptsTab is switched on for the paste and false is
        /// recorded in _acceptsTab, so the next OnTextCommitted switches it back off.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (!_target.AcceptsTab)
            {
                _acceptsTab = false;
                _target.AcceptsTab = true;
            }
        }

        /// <summary>
        /// Runs when the listener's Text changes, and directly from OnTargetLostFocus. The shown
        /// text is parsed into UnformattedString and then reformatted. ReformatData is also called
        /// explicitly, because setting UnformattedString to an equal value raises no change
        /// callback, yet the display can still differ from Format of that value.
        /// </summary>
        private void OnTextCommitted(string commitedText)
        {
            if (!InTextUpdate)
            {
                var originalText = commitedText;
                var formattedText = commitedText == null ? null : GetTextDisplayMode(_target).Parse(originalText);
                SetUnformattedString(_target, formattedText);
                ReformatData();
                if (_target != null && _target.AcceptsTab != _acceptsTab)
                {
                    _target.AcceptsTab = _acceptsTab;
                }

                // Clearing the flag stops the next focus loss from committing again unless more
                // text keys are pressed.
                _isTargetTextDirty = false;
            }
        }

        /// <summary>
        /// Every NUL character becomes a space, so the three characters a, NUL, b become "a b";
        /// null stays null.
        /// </summary>
        private string OnCoerceValue(string value)
        {
            return value?.Replace('\0', ' ');
        }

        /// <summary>
        /// Unhooks everything the constructor hooked, then clears the two-way binding. Clearing the
        /// binding drops the TextBox text back to its unbound value, so the text read beforehand is
        /// assigned again to keep what the user sees.
        /// </summary>
        private void Detach(TextBox d)
        {
            _target.LostKeyboardFocus -= this.OnTargetLostFocus;
            _target.TextChanged -= this.OnTargetTextChanged;
            _target.KeyDown -= this.OnTargetKeyDown;
            DataObject.RemoveCopyingHandler(d, OnCopy);
            DataObject.RemovePastingHandler(d, OnPaste);
            var text = d.Text;
            BindingOperations.ClearBinding(d, TextBox.TextProperty);
            d.Text = text;
            _target = null;
        }

        /// <summary>
        /// The binding source is pushed explicitly first. If text keys were pressed but the
        /// listener already held this exact text, its Text does not change and no change callback
        /// commits. The direct OnTextCommitted call covers that case, so the text is still parsed
        /// and reformatted.
        /// </summary>
        private void OnTargetLostFocus(object sender, RoutedEventArgs e)
        {
            var originalText = _textListener.Text;
            var bindingExpr = BindingOperations.GetBindingExpression(_target, TextBox.TextProperty);
            bindingExpr?.UpdateSource();
            if (_isTargetTextDirty && _target.Text == originalText)
            {
                OnTextCommitted(_target.Text);
            }
        }

        /// <summary>
        /// Each inserted range is selected, its Windows line endings are replaced with LVNewLine,
        /// and the caret is moved past the inserted text. Example: pasting a, CR, LF, b at offset 3
        /// adds 4 characters; the replacement leaves 3, so the caret goes to 3 + 3 = 6, not 7.
        /// </summary>
        private void OnTargetTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!InTextUpdate)
            {
                using (_target.DeclareChangeBlock())
                {
                    foreach (var textChange in e.Changes)
                    {
                        // Deletions add no text that could hold a line ending, so only changes
                        // with added characters are visited.
                        if (textChange.AddedLength != 0)
                        {
                            var editPoint = textChange.Offset + textChange.AddedLength;
                            _target.Select(textChange.Offset, textChange.AddedLength);
                            if (_target.SelectedText.Contains(WindowsNewLine))
                            {
                                _target.SelectedText = _target.SelectedText.Replace(WindowsNewLine, LVNewLine);
                                editPoint = textChange.Offset + _target.SelectedText.Length;
                            }

                            _target.Select(editPoint, 0);
                        }
                    }
                }
            }
        }

        private void OnTargetKeyDown(object sender, KeyEventArgs e)
        {
            // The |= keeps the flag set across non-text keys until a commit clears it.
            _isTargetTextDirty |= KeyboardHelpers.IsTextKey(e.Key);
        }

        /// <summary>
        /// InTextUpdate stays raised while the listener is written, so OnTextCommitted and
        /// OnTargetTextChanged ignore the resulting changes. The finally block lowers it even if
        /// Format throws. The new listener Text reaches the TextBox through the two-way binding.
        /// </summary>
        private void ReformatData()
        {
            try
            {
                InTextUpdate = true;
                var unformattedString = GetUnformattedString(_target);
                var formattedString = GetTextDisplayMode(_target).Format(unformattedString);
                _textListener.Text = formattedString;
            }
            finally
            {
                InTextUpdate = false;
            }
        }

        /// <summary>
        /// Only when the copied data carries Unicode text, that text is replaced with
        /// TextDisplayMode.Parse of it. The clipboard then gets the parsed form of the selection,
        /// not the displayed one.
        /// </summary>
        private static void OnCopy(object sender, DataObjectCopyingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(DataFormats.UnicodeText))
            {
                var data = e.DataObject.GetData(DataFormats.UnicodeText);
                var originalText = GetTextDisplayMode(sender as DependencyObject).Parse(data.ToString());
                e.DataObject.SetData(DataFormats.UnicodeText, originalText);
            }
        }

        private bool InTextUpdate { get; set; }

        /// <summary>
        /// Sets UseStringControlExtensionProperty
        /// </summary>
        /// <param name="obj">DependecyObject on which to attach property</param>
        /// <param name="value">true - use extensions; false - don't</param>
        public static void SetUseStringControlExtensions(DependencyObject obj, bool value)
        {
            obj.SetValue(UseStringControlExtensionsProperty, value);
        }

        /// <summary>
        /// Gets the UseStringControlExtension Property
        /// </summary>
        /// <param name="obj">DependecyObject to get the attached property value from</param>
        /// <returns>true - use extensions; false - don't</returns>
        public static bool GetUseStringControlExtensions(DependencyObject obj)
        {
            return (bool)obj.GetValue(UseStringControlExtensionsProperty);
        }

        /// <summary>
        /// Only TextBox targets get a behavior; on other objects the value is just stored. True
        /// creates a new behavior and false stores null. In both cases
        /// OnStringControlBehaviorChanged detaches any earlier instance.
        /// </summary>
        private static void OnUseStringControlExtensionsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TextBox target))
            {
                return;
            }

            if ((bool)e.NewValue)
            {
                var behavior = new StringControlBehavior(target);
                SetStringControlBehavior(d, behavior);
            }
            else
            {
                SetStringControlBehavior(d, null);
            }
        }

        private static StringControlBehavior GetStringControlBehavior(DependencyObject obj)
        {
            return (StringControlBehavior)obj.GetValue(StringControlBehaviorProperty);
        }

        private static void SetStringControlBehavior(DependencyObject obj, StringControlBehavior value)
        {
            obj.SetValue(StringControlBehaviorProperty, value);
        }

        private static void OnStringControlBehaviorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = d as TextBox;
            if (e.OldValue is StringControlBehavior oldBehavior && target != null)
            {
                oldBehavior.Detach(target);
            }
        }

        /// <summary>
        /// Gets the whether to use new-line if a 'line ending' is requested
        /// </summary>
        /// <param name="obj">The dependency object to attach to</param>
        /// <returns>true if use new-line, false if use formal window line ending</returns>
        public static bool GetUseNewLineForLineEndings(DependencyObject obj)
        {
            return (bool)obj.GetValue(UseNewLineForLineEndingsProperty);
        }

        /// <summary>
        /// Set whether to use new-line if a 'line ending' is requested
        /// </summary>
        /// <param name="obj">The dependency object to attach to</param>
        /// <param name="value">true if set to new-line, false if set to formal window line ending</param>
        public static void SetUseNewLineForLineEndings(DependencyObject obj, bool value)
        {
            obj.SetValue(UseNewLineForLineEndingsProperty, value);
        }

        /// <summary>
        /// Gets TextDisplayMode associated with a string control
        /// </summary>
        /// <param name="obj">dependencyObject to attache the behaviour</param>
        /// <returns>associated TextDisplayMode</returns>
        public static TextDisplayMode GetTextDisplayMode(DependencyObject obj)
        {
            return (TextDisplayMode)obj.GetValue(TextDisplayModeProperty);
        }

        /// <summary>
        /// Sets the TextDisplayMode for the associated string control
        /// </summary>
        /// <param name="obj">dependency object</param>
        /// <param name="value">textdisplaymode to be set</param>
        public static void SetTextDisplayMode(DependencyObject obj, TextDisplayMode value)
        {
            obj.SetValue(TextDisplayModeProperty, value);
        }

        /// <summary>
        /// A new mode reformats the displayed text from the stored UnformattedString. Without an
        /// attached behavior, only the value is stored.
        /// </summary>
        private static void OnTextDisplayModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = GetStringControlBehavior(d);
            behavior?.ReformatData();
        }

        /// <summary>
        /// Gets the UnformattedString that can contain escape characters
        /// </summary>
        /// <param name="obj">DepedencyObject to attach</param>
        /// <returns>unformatted string</returns>
        public static string GetUnformattedString(DependencyObject obj)
        {
            return (string)obj.GetValue(UnformattedStringProperty);
        }

        /// <summary>
        /// Sets the UnformmatedString to the given value
        /// </summary>
        /// <param name="obj">DependencyObject to attach to</param>
        /// <param name="value">The Unformatted String</param>
        public static void SetUnformattedString(DependencyObject obj, string value)
        {
            obj.SetValue(UnformattedStringProperty, value);
        }

        /// <summary>
        /// A value set from outside is formatted straight into the TextBox. When OnTextCommitted
        /// sets it, this reformat also runs, before OnTextCommitted's own ReformatData call.
        /// </summary>
        private static void OnUnformattedStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = GetStringControlBehavior(d);
            behavior?.ReformatData();
        }

        /// <summary>
        /// Sits between the TextBox and the behavior. The TextBox text is bound two-way to its
        /// Text; the Text change callback reports commits, and its coercion replaces NUL
        /// characters.
        /// </summary>
        private class TextListener : DependencyObject
        {
            /// <summary>
            /// Text property
            /// </summary>
            public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
              "Text",
              typeof(string),
              typeof(StringControlBehavior.TextListener),
              new PropertyMetadata(
                  null,
                  OnTextChanged,
                  OnCoerceValue));

            private readonly StringControlBehavior _parent;
            /// <summary>
            /// Text is set and the binding made before _parent is assigned. During construction the
            /// callbacks therefore find no parent, so the initial text triggers no commit and is
            /// not coerced.
            /// </summary>
            public TextListener(StringControlBehavior behavior, TextBox target)
            {
                Text = target.Text;
                target.SetBinding(
                  TextBox.TextProperty,
                  Create.Binding(this, TextProperty, mode: BindingMode.TwoWay));
                _parent = behavior;
            }

            public string Text
            {
                get { return (string)GetValue(TextProperty); }
                set { SetValue(TextProperty, value); }
            }

            private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                (d as TextListener)?._parent?.OnTextCommitted((string)e.NewValue);
            }

            private static object OnCoerceValue(DependencyObject d, object value)
            {
                // With no parent, or a null result, the value passes through unchanged.
                return (d as TextListener)?._parent?.OnCoerceValue((string)value) ?? value;
            }
        }
    }
}
