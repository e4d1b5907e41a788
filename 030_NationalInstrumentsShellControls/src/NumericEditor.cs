/*
 * A template-based editor for one numeric value. The TextEditor part shows NumericValue as text,
 * or MixedText when NumericValue is null, and a changed entry is parsed back into NumericValue
 * when the box loses focus. The target type, held in InternalType, comes from NumericType or from
 * the runtime type of the first non-null NumericValue, whichever arrives first. It must be one of
 * the types SupportsType accepts. The text box stays disabled until the template is applied and a
 * type is known, and text that fails to parse is reverted to what the box held on focus.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.ShellControls
{
    /// <summary>NumericEditor</summary>
    [TemplatePart(Name = "TextEditor", Type = typeof(TextBox))]
    public class NumericEditor : Control
    {
        private TextBox _textBox;
        private string _oldTextValue;
        private Type _internalType;

        /// <summary>NumericEditor</summary>
        
        public NumericEditor()
        {
            DefaultStyleKey = typeof(NumericEditor);
        }

        /// <summary>
        /// A static callback shared by all instances; it routes the change to the editor that owns
        /// the property.
        /// </summary>
        private static PropertyChangedCallback MixedTextChangedCallback = delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            NumericEditor valueEditor = sender as NumericEditor;
            if (valueEditor != null)
                valueEditor.HandleMixedTextChanged();
        };
        /// <summary>
        /// Defaults to an empty string, so an editor with no value and no MixedText shows a blank
        /// box.
        /// </summary>
        public static readonly DependencyProperty MixedTextProperty = DependencyProperty.Register("MixedText", typeof(string), typeof(NumericEditor), new PropertyMetadata(string.Empty, MixedTextChangedCallback));

        /// <summary>NumericEditor</summary>
        public string MixedText
        {
            get
            {
                return (string)GetValue(MixedTextProperty);
            }
            set
            {
                SetValue(MixedTextProperty, value);
            }
        }

        private void HandleMixedTextChanged()
        {
           
            if (MixedText == null)
                throw new ArgumentException("MixedText cannot be null");

            // MixedText is displayed only while NumericValue is null, so only then is the box
            // refreshed.
            if (NumericValue == null)
                UpdateTextBoxFromValue();
        }

        /// <summary>NumericEditor</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        public static bool SupportsType(Type t)
        {
            // Matches exact types only, so a nullable int, an enum, bool or string all return
            // false.
            return t.Equals(typeof(char)) ||
                   t.Equals(typeof(SByte)) ||
                   t.Equals(typeof(byte)) ||
                   t.Equals(typeof(Int16)) ||
                   t.Equals(typeof(UInt16)) ||
                   t.Equals(typeof(Int32)) ||
                   t.Equals(typeof(UInt32)) ||
                   t.Equals(typeof(float)) ||
                   t.Equals(typeof(double)) ||
                   t.Equals(typeof(decimal)) ||
                   t.Equals(typeof(UInt64)) ||
                   t.Equals(typeof(Int64));
        }
        private static PropertyChangedCallback NumericTypeChangedCallback = delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            NumericEditor valueEditor = sender as NumericEditor;
            if (valueEditor != null)
                valueEditor.OnNumericTypeChanged();
        };
        /// <summary>
        /// There is no default value, so NumericType starts null and the type may instead come from
        /// NumericValue.
        /// </summary>
        public static readonly DependencyProperty NumericTypeProperty = DependencyProperty.Register("NumericType", typeof(Type), typeof(NumericEditor), new PropertyMetadata(NumericTypeChangedCallback));

        /// <summary>NumericEditor</summary>
        [System.ComponentModel.TypeConverter(typeof(NationalInstruments.ShellControls.NumericTypeConverter))]
        public Type NumericType
        {
            get
            {
                return (Type)GetValue(NumericTypeProperty);
            }
            set
            {
                SetValue(NumericTypeProperty, value);
            }
        }

        private void OnNumericTypeChanged()
        {
            if (NumericType == null)
                throw new ArgumentException("NumericType cannot be null");

            // Goes through the InternalType setter, so a NumericType that differs from an already
            // fixed type is ignored without error.
            InternalType = NumericType;
        }
        private static PropertyChangedCallback NumericValueChangedCallback = delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            NumericEditor numericPicker = sender as NumericEditor;
            if (numericPicker != null)
                numericPicker.OnNumericValueChanged();
        };
        /// <summary>
        /// Typed as object so that any of the supported numeric types can be bound; the stored
        /// value keeps its own runtime type.
        /// </summary>
        public static readonly DependencyProperty NumericValueProperty = DependencyProperty.Register("NumericValue", typeof(object), typeof(NumericEditor), new PropertyMetadata(NumericValueChangedCallback));

        /// <summary>NumericEditor</summary>
        public object NumericValue
        {
            get
            {
                return GetValue(NumericValueProperty);
            }

            set
            {
                SetValue(NumericValueProperty, value);
            }
        }

        private void OnNumericValueChanged()
        {
            if (NumericValue == null)
            {
                UpdateTextBoxFromValue();
            }
            else
            {
                // The first non-null value fixes the type. For example, a double assigned after
                // Int32 is fixed is still displayed, but later edits are parsed as Int32.
                InternalType = NumericValue.GetType();
                UpdateTextBoxFromValue();
            }
        }

        [Todo("jdoe, rroe", "Determine if we should be using 'current culture' or invariant for convVal.ToType() call.")]
        private void UpdateTextBoxFromValue()
        {
            if (_textBox != null)
            {
                // A non-null value that is not IConvertible leaves the text as it was.
                if (NumericValue == null)
                {
                    _textBox.Text = MixedText;
                }
                else if (NumericValue is IConvertible)
                {
                    _textBox.Text = ((IConvertible)NumericValue).ToString(null);
                }
            }
        }

        /// <summary>NumericEditor</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the template has no TextBox named TextEditor, _textBox stays null and every text
            // update and focus hookup is skipped.
            _textBox = GetTemplateChild("TextEditor") as TextBox;

            InitTextBox();
            UpdateTextBoxFromValue();
        }

        private Type InternalType
        {
            get { return _internalType; }

            set
            {
                // Once a type is fixed, a different type is silently ignored, so the first type
                // wins.
                if (_internalType != null && _internalType != value) return;

                // Reached only when no type is fixed yet or the same type is set again; an
                // unsupported first type throws ArgumentException.
                if (!SupportsType(value))
                    throw new ArgumentException("Unsupported datatype");

                // Only a real change of type re-runs InitTextBox.
                if (_internalType != value)
                {
                    _internalType = value;
                    InitTextBox();
                }
            }
        }

        private void InitTextBox()
        {
            if (_textBox != null)
            {
                if (InternalType != null)
                {
                    // Focus handlers are attached only once a type exists, because the lost-focus
                    // parse needs InternalType.
                    _textBox.IsEnabled = true;
                    _textBox.LostFocus += OnEditorLostFocus;
                    _textBox.GotFocus += OnEditorGotFocus;
                }
                else
                {
                    _textBox.IsEnabled = false;
                }
            }
        }

        private void OnEditorGotFocus(object sender, RoutedEventArgs e)
        {
            // This snapshot is used both to detect an edit and to restore the text after a failed
            // parse.
            _oldTextValue = _textBox.Text;

            //when focused without a value, select all of the text
            if (NumericValue == null)
                _textBox.Select(0, _textBox.Text.Length);
        }

        [Todo("jdoe, rroe", "Determine if we should be using 'current culture' or invariant for convVal.ToType() call.")]
        private void OnEditorLostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving without edits skips parsing, so a displayed MixedText placeholder is never
            // fed to the conversion.
            if (_oldTextValue != _textBox.Text)
            {
                try
                {
                    // string implements IConvertible, so ToType does the parse. Text that cannot
                    // become InternalType raises FormatException, and an out-of-range number, such
                    // as "300" for Byte, raises OverflowException.
                    IConvertible convVal = _textBox.Text;
                    object convertedValue = convVal.ToType(InternalType, null);
                    // An equal value is not reassigned, so typing "007" over 7 for Int32 leaves
                    // the typed text in the box rather than reformatting it.
                    if (!object.Equals(NumericValue, convertedValue)) NumericValue = convertedValue;
                }
                catch (Exception ex)
                {
                    // If the conversion cannot be performed, simply reset the string and leave the value unchanged.
                    _textBox.Text = _oldTextValue;

                    //rethrow any unexpected exceptions.
                    if (!(ex is FormatException || ex is OverflowException))
                        throw;
                }
            }
        }
    }
}
