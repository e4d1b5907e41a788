using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;

using DataObject = System.Windows.DataObject;
using DataFormats = System.Windows.DataFormats;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents the behavior attached to a StringControl when UseStringControlExtensions is true.  
    /// The extensions are there to support data binding.
    /// </summary>
    public class StringControlBehavior
    {
        /// <summary>
        /// Attaches the extensions to the specified <see cref="StringControl"/> and exposes the other supported
        /// properties.
        /// </summary>
        public static readonly DependencyProperty UseStringControlExtensionsProperty = DependencyProperty.RegisterAttached(
            "UseStringControlExtensions",
            typeof(bool),
            typeof(StringControlBehavior),
            new PropertyMetadata(false, OnUseStringControlExtensionsChanged));
        
        /// <summary>
        /// Private attached slot holding one behavior per TextBox. Replacing or clearing it
        /// detaches the old instance through OnStringControlBehaviorChanged.
        /// </summary>
        private static readonly DependencyProperty StringControlBehaviorProperty = DependencyProperty.RegisterAttached(
            "StringControlBehavior",
            typeof(StringControlBehavior),
            typeof(StringControlBehavior),
            new PropertyMetadata(null, OnStringControlBehaviorChanged));
        
        /// <summary>
        /// Identifies the UseNewLineForLineEndings dependency property.
        /// </summary>
        public static readonly DependencyProperty UseNewLineForLineEndingsProperty = DependencyProperty.RegisterAttached(
            "UseNewLineForLineEndings",
            typeof(bool),
            typeof(StringControlBehavior),
            new PropertyMetadata(false));

        /// <summary>
        /// Identifies the TextDisplayMode dependency property.
        /// </summary>
        public static readonly DependencyProperty TextDisplayModeProperty = DependencyProperty.RegisterAttached(
            "TextDisplayMode",
            typeof(TextDisplayMode),
            typeof(StringControlBehavior),
            new PropertyMetadata(TextDisplayMode.Default, OnTextDisplayModeChanged));

        /// <summary>
        /// Identifies the UnformattedString dependency property.
        /// </summary>
        public static readonly DependencyProperty UnformattedStringProperty = DependencyProperty.RegisterAttached(
            "UnformattedString",
            typeof(string),
            typeof(StringControlBehavior),
            new PropertyMetadata(string.Empty, OnUnformattedStringChanged));

        /// <summary>
        /// Windows line breaks in inserted text are rewritten to the single "\n" form.
        /// </summary>
        private const string WindowsNewLine = "\r\n";
        private const string LVNewLine = "\n";

        /// <summary>
        /// Two-way bound to the target's Text. Its change callback is how committed text reaches
        /// the behavior.
        /// </summary>
        private readonly TextListener _textListener;
        private TextBox _target = null;
        private bool _acceptsTab = false;
        /// <summary>
        /// Set by any text key and cleared on commit. It lets focus loss commit text whose value
        /// the binding did not change.
        /// </summary>
        private bool _isTargetTextDirty = false;
        
        /// <summary>
        /// Initializes a new <see cref="StringControlBehavior"/> instance.
        /// </summary>
        /// <param name="d">The StringControl that to attach the behavior to.</param>
        private StringControlBehavior(TextBox d)
        {
            _target = d;

            // The listener binds TextBox.Text to itself, which replaces any binding already set on
            // the target's Text.
            _textListener = new TextListener(this, _target);
            _target.LostKeyboardFocus += OnTargetLostFocus;
            _target.TextChanged += OnTargetTextChanged;
            _target.KeyDown += OnTargetKeyDown;
            // The original AcceptsTab is remembered so it can be restored after a paste turned it
            // on.
            _acceptsTab = _target.AcceptsTab;

            DataObject.AddPastingHandler(d, OnPaste);
            DataObject.AddCopyingHandler(d, OnCopy);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the 
        /// <see cref="StringControlBehavior"/> is updating the <see cref="TextBox.Text"/> property by itself.
        /// </summary>
        private bool InTextUpdate { get; set; }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // A paste turns AcceptsTab on for the target. OnTextCommitted then sets it back to
            // _acceptsTab, which is false from here on.
            if (!this._target.AcceptsTab)
            {
                this._acceptsTab = false;
                this._target.AcceptsTab = true;
            }
        }

        /// <summary>
        /// Called to update the value of the <see cref="UnformattedString"/> dependency property with a unformatted
        /// version of the committed text.
        /// </summary>
        /// <param name="commitedText">The committed text.</param>
        private void OnTextCommitted(string commitedText)
        {
            // This is skipped while ReformatData writes the listener; otherwise the listener's
            // change callback would recurse into this method.
            if (!InTextUpdate)
            {
                var unformattedString = commitedText;
                // Parse turns the display text back into raw form. Null passes through without
                // calling Parse.
                var unformattedNewString = commitedText == null ? null : GetTextDisplayMode(_target).Parse(unformattedString);
                // This triggers ReformatData through its change callback only when the value
                // differs. The explicit call below covers edits that parse to the same raw string,
                // so the display is still normalised.
                SetUnformattedString(_target, unformattedNewString); 

                ReformatData();
                if (_target != null && _target.AcceptsTab != this._acceptsTab)
                {
                    _target.AcceptsTab = this._acceptsTab;
                }
                _isTargetTextDirty = false;
            }
        }

        /// <summary>
        /// Coerces the  value to be a valid <see cref="string"/>.
        /// </summary> 
        /// <param name="value">The value to coerce.</param>
        /// <returns>The coerced value.</returns>
        private string OnCoerceValue(string value)
        {
            // NUL characters become spaces, and null stays null.
            return value?.Replace('\0', ' ');
        }

        /// <summary>
        /// Called when the control is being disposed.
        /// </summary>
        /// <param name="d">The StringControl to detach the behavior from.</param>
        private void Detach(TextBox d)
        {
            // Removes every handler added in the constructor. Afterwards _target is null.
            _target.LostKeyboardFocus -= OnTargetLostFocus;
            _target.TextChanged -= OnTargetTextChanged;
            _target.KeyDown -= OnTargetKeyDown;
            DataObject.RemoveCopyingHandler(d, OnCopy);
            DataObject.RemovePastingHandler(d, OnPaste);
            var currentText = d.Text;
            BindingOperations.ClearBinding(d, TextBox.TextProperty);
            d.Text = currentText;
            _target = null;
        }

        private void OnTargetLostFocus(object sender, RoutedEventArgs e)
        {
            // Captured before UpdateSource, so the check below can tell whether pushing the
            // binding changed the text.
            string oldTargetText = _textListener.Text;

            // Need to call this to update bindings because the bindings on the textbox.Text could be tied to another TwoWay binding.
            var bindingExpr = BindingOperations.GetBindingExpression(_target, TextBox.TextProperty);
            bindingExpr?.UpdateSource();

            var newTargetText = _target.Text;

            if (_isTargetTextDirty && newTargetText == oldTargetText)
            {
                // Target text hasn't be committed, but the value hasn't changed, so commit it now
                // If the value has changed, that means the TextBox set the target, and the OnTextChanged
                // callback will fire, so that can take care of it.
                OnTextCommitted(_target.Text);
            }
        }

        ///<summary>
        /// Used to remove the windows newlines from the text that was copied into the control.
        ///</summary>
        ///<remarks>The system will handle the windows newlines for us.</remarks>
        private void OnTargetTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!InTextUpdate)
            {
                // Edits inside the block are reported as one TextChanged after it closes. That
                // second pass finds no "\r\n" left and changes nothing.
                using (_target.DeclareChangeBlock())
                {
                    foreach (var textChange in e.Changes)
                    {
                        if (textChange.AddedLength != 0)
                        {
                            // The caret goes after the inserted text. Inserting "a\r\nb" at offset
                            // 3 has AddedLength 4; after the rewrite to "a\nb" the caret lands at
                            // 3 + 3 = 6 instead of 7.
                            int currentCaretIndex = textChange.Offset + textChange.AddedLength;
                            _target.Select(textChange.Offset, textChange.AddedLength);
                            if (_target.SelectedText.Contains(WindowsNewLine))
                            {
                                _target.SelectedText = _target.SelectedText.Replace(WindowsNewLine, LVNewLine);
                                currentCaretIndex = textChange.Offset + _target.SelectedText.Length;
                            }
                            _target.Select(currentCaretIndex, 0);
                        }
                    }
                }
            }
        }
        
        private void OnTargetKeyDown(object sender, KeyEventArgs e)
        {
            // With |=, the flag stays set once any text key was pressed, until a commit clears it.
            _isTargetTextDirty |= KeyboardHelpers.IsTextKey(e.Key);
        }

        /// <summary>
        /// Reapplies the <see cref="TextDisplayMode"/> to the data source.
        /// </summary>
        private void ReformatData()
        {
            try
            {
                // InTextUpdate blocks OnTextCommitted and OnTargetTextChanged while the formatted
                // text is written back. The finally block resets it even if Format throws.
                InTextUpdate = true;
                var unformatted = GetUnformattedString(_target);
                var displayString = GetTextDisplayMode(_target).Format(unformatted);
                _textListener.Text = displayString;
            }
            finally
            {
                InTextUpdate = false;
            }
        }

        private static void OnCopy(object sender, DataObjectCopyingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(DataFormats.UnicodeText))
            {
                object value = e.DataObject.GetData(DataFormats.UnicodeText);

                // The clipboard receives the parsed text, so copying from a formatted display
                // yields the raw data.
                var unformatted = GetTextDisplayMode(sender as DependencyObject).Parse(value.ToString());
                e.DataObject.SetData(DataFormats.UnicodeText, unformatted);
            }
        }
        /// <summary>
        /// Gets the use string control extensions.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>All of the StringControlBehavior extensions.</returns>
        public static bool GetUseStringControlExtensions(DependencyObject obj)
        {
            return (bool)obj.GetValue(UseStringControlExtensionsProperty);
        }

        /// <summary>
        /// Sets the use string control extensions.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="value">The value.</param>
        public static void SetUseStringControlExtensions(DependencyObject obj, bool value)
        {
            obj.SetValue(UseStringControlExtensionsProperty, value);
        }
        
        private static void OnUseStringControlExtensionsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = d as TextBox;
            // The property has no effect on targets that are not a TextBox.
            if (target is null)
            {
                return;
            }

            if ((bool)e.NewValue)
            {
                // A fresh behavior is created each time the property turns true. Storing it in the
                // slot detaches any previous instance.
                var behavior = new StringControlBehavior(target);
                SetStringControlBehavior(d, behavior);
            }
            else
            {
                // Clearing the slot detaches the current behavior.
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
            var oldBehavior = e.OldValue as StringControlBehavior;
            // Only the old instance is detached. The new one attached itself in its constructor.
            if (oldBehavior != null && target != null)
            {
                oldBehavior.Detach(target);
            }
        }

        /// <summary>
        /// Binding proxy between the behavior and TextBox.Text.
        /// </summary>
        private sealed class TextListener : DependencyObject
        {
            public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
                "Text",
                typeof(string),
                typeof(TextListener),
                new PropertyMetadata(null, OnTextChanged, OnCoerceValue));

            private readonly StringControlBehavior _parent;

            public TextListener(StringControlBehavior behavior, TextBox target)
            {
                // _parent is assigned last, so callbacks raised while Text is set here see no
                // parent and commit nothing.
                Text = target.Text;
                target.SetBinding(TextBox.TextProperty, Create.Binding(this, TextProperty, null, null, BindingMode.TwoWay));
                _parent = behavior;
            }
            
            public string Text
            {
                get { return (string)GetValue(TextProperty); }
                set { SetValue(TextProperty, value); }
            }

            private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                var listener = d as TextListener;
                if (listener != null && listener._parent != null)
                {
                    listener._parent.OnTextCommitted((string)e.NewValue);
                }
            }

            private static object OnCoerceValue(DependencyObject d, object value)
            {
                var listener = d as TextListener;
                if (listener != null && listener._parent != null)
                {
                    return listener._parent.OnCoerceValue((string)value);
                }

                return value;
            }
        }
        /// <summary>
        /// Gets whether to use newlines for line endings.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>Whether to use newlines for line endings.</returns>
        public static bool GetUseNewLineForLineEndings(DependencyObject obj)
        {
            return (bool)obj.GetValue(UseNewLineForLineEndingsProperty);
        }
        
        /// <summary>
        /// Sets whether to use newlines for line endings.  
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="value">The value.</param>
        public static void SetUseNewLineForLineEndings(DependencyObject obj, bool value)
        {
            obj.SetValue(UseNewLineForLineEndingsProperty, value);
        }
        
        /// <summary>
        /// Gets the <see cref="TextDisplayMode"/> that controls how the data is displayed in the control.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>The <see cref="TextDisplayMode"/> that controls how the data is displayed in the control.</returns>
        public static TextDisplayMode GetTextDisplayMode(DependencyObject obj)
        {
            return (TextDisplayMode)obj.GetValue(TextDisplayModeProperty);
        }
        
        /// <summary>
        /// Sets the <see cref="TextDisplayMode"/> that controls how the data is displayed in the control.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="value">The value.</param>
        public static void SetTextDisplayMode(DependencyObject obj, TextDisplayMode value)
        {
            obj.SetValue(TextDisplayModeProperty, value);
        }
        
        private static void OnTextDisplayModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var stringControl = GetStringControlBehavior(d);
            // The display is refreshed only when a behavior is attached. Otherwise the mode is
            // only stored here.
            stringControl?.ReformatData();
        }

        /// <summary>
        /// Gets the unformatted string.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>the unformatted string.</returns>
        public static string GetUnformattedString(DependencyObject obj)
        {
            return (string)obj.GetValue(UnformattedStringProperty);
        }

        /// <summary>
        /// Sets the unformatted string.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="value">The value.</param>
        public static void SetUnformattedString(DependencyObject obj, string value)
        {
            obj.SetValue(UnformattedStringProperty, value);
        }
        
        private static void OnUnformattedStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var stringControl = GetStringControlBehavior(d);
            // This lets setting UnformattedString from code refresh the displayed text.
            stringControl?.ReformatData();
        }
    }
}
