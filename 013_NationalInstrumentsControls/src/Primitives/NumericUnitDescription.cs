using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using System.Windows;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// This class allows you to describe a numeric value in terms of its unit and absolute vs. delta.
    /// </summary>
    public static class NumericUnitDescription
    {
        /// <summary>
        /// Identifies the Annotation dependency property.
        /// </summary>
        public static readonly DependencyProperty AnnotationProperty;
        /// <summary>
        /// Identifies the AnnotationFormattingBehaviorProperty dependency property.
        /// </summary>
        public static readonly DependencyProperty AnnotationFormattingBehaviorProperty;
        /// <summary>
        /// Identifies the AutoCompleteOnPrefixOrUnitEnteredProperty dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCompleteOnPrefixOrUnitEnteredProperty;
        /// <summary>
        /// Identifies the SupportedSIPrefixesProperty dependency property.
        /// </summary>
        public static readonly DependencyProperty SupportedSIPrefixesProperty;
        /// <summary>
        /// Identifies the SIPrefixListBoxItemStyleProperty dependency property.
        /// </summary>
        public static readonly DependencyProperty SIPrefixListBoxItemStyleProperty;

        // The next property is used to manage the creation, subscription tracking, and
        // cleanup of the popup that pops up to allow the user to select which SI prefix to enter.
        internal static readonly DependencyProperty NumericSIPrefixBehaviorProperty;

        /// <summary>
        /// Registers every attached property before any accessor can run, so GetValue and SetValue
        /// never see a null property identifier.
        /// </summary>
        static NumericUnitDescription()
        {
            // AffectsRender and the change callback both apply; the callback asks the numeric to
            // rebuild its formatted text so the new unit shows at once.
            AnnotationProperty = DependencyProperty.RegisterAttached(
                "Annotation",
                typeof(string),
                typeof(NumericUnitDescription),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender, AnnotationChanged));
            AnnotationFormattingBehaviorProperty = DependencyProperty.RegisterAttached(
                "AnnotationFormattingBehavior",
                typeof(NumericUnitDescriptionFormattingBehavior),
                typeof(NumericUnitDescription),
                new FrameworkPropertyMetadata(NumericUnitDescriptionFormattingBehavior.AlwaysAppend, FrameworkPropertyMetadataOptions.AffectsRender));
            AutoCompleteOnPrefixOrUnitEnteredProperty = DependencyProperty.RegisterAttached(
                "AutoCompleteOnPrefixOrUnitEntered",
                typeof(bool),
                typeof(NumericUnitDescription),
                new PropertyMetadata(BooleanBoxes.True));
            // The default is null, so no selection behavior exists until a prefix list is
            // assigned.
            SupportedSIPrefixesProperty = DependencyProperty.RegisterAttached(
                "SupportedSIPrefixes",
                typeof(IEnumerable<string>),
                typeof(NumericUnitDescription),
                new PropertyMetadata(null, SupportedSIPrefixesChanged));
            SIPrefixListBoxItemStyleProperty = DependencyProperty.RegisterAttached(
                "SIPrefixListBoxItemStyle",
                typeof(Style),
                typeof(NumericUnitDescription),
                new PropertyMetadata(null));
            // Holds one behavior per element, so handlers are added once and can be removed again
            // when the prefix list is cleared.
            NumericSIPrefixBehaviorProperty = DependencyProperty.RegisterAttached(
                "NumericSIPrefixBehavior",
                typeof(NumericSIPrefixSelectionBehavior),
                typeof(NumericUnitDescription),
                new PropertyMetadata(null));
        }

        /// <summary>
        /// Returns Annotation property value.
        /// </summary>
        /// <param name="element">Element to get value from.</param>
        /// <returns>Value of the Annotation property.</returns>
        public static string GetAnnotation(UIElement element)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            return (string)numericElement.GetValue(AnnotationProperty);
        }

        /// <summary>
        /// Sets the Annotation property value.
        /// </summary>
        /// <param name="element">Element to set value on.</param>
        /// <param name="value">Value to set.</param>
        public static void SetAnnotation(UIElement element, string value)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            numericElement.SetValue(AnnotationProperty, value);
        }

        /// <summary>
        /// Returns the property value for AnnotationFormattingBehavior.
        /// </summary>
        /// <param name="element">The element to get the value from.</param>
        /// <returns>The current value of the property.</returns>
        public static NumericUnitDescriptionFormattingBehavior GetAnnotationFormattingBehavior(UIElement element)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            return (NumericUnitDescriptionFormattingBehavior)numericElement.GetValue(AnnotationFormattingBehaviorProperty);
        }

        /// <summary>
        /// Sets the value for the AnnotationFormattingBehavior property.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The value to set.</param>
        public static void SetAnnotationFormattingBehavior(UIElement element, NumericUnitDescriptionFormattingBehavior value)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            numericElement.SetValue(AnnotationFormattingBehaviorProperty, value);
        }

        /// <summary>
        /// Gets the value of the AutoCompleteOnPrefixOrUnitEntered property
        /// </summary>
        /// <param name="element">The element to query</param>
        /// <returns>The value of the <see cref="AutoCompleteOnPrefixOrUnitEnteredProperty"/> dependency property</returns>
        public static bool GetAutoCompleteOnPrefixOrUnitEntered(UIElement element)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            return (bool)numericElement.GetValue(AutoCompleteOnPrefixOrUnitEnteredProperty);
        }

        /// <summary>
        /// Sets the value of the AutoCompleteOnPrefixOrUnitEntered property
        /// </summary>
        /// <param name="element">The element to set the value on</param>
        /// <param name="value">The new value</param>
        public static void SetAutoCompleteOnPrefixOrUnitEntered(UIElement element, bool value)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            numericElement.SetValue(AutoCompleteOnPrefixOrUnitEnteredProperty, value);
        }

        /// <summary>
        /// Gets the value of the NumericTextBoxBase.SupportedSIPrefixes property
        /// </summary>
        /// <param name="element">The element to query</param>
        /// <returns>The collection of supported prefixes displayed in the numeric's fly-out.</returns>
        public static IEnumerable<string> GetSupportedSIPrefixes(UIElement element)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            return (IEnumerable<string>)numericElement.GetValue(SupportedSIPrefixesProperty);
        }

        /// <summary>
        /// Sets the value of the NumericTextBoxBase.SupportedSIPrefixes property
        /// </summary>
        /// <param name="element">The element to set the value on</param>
        /// <param name="value">The new value</param>
        public static void SetSupportedSIPrefixes(UIElement element, IEnumerable<string> value)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            numericElement.SetValue(SupportedSIPrefixesProperty, value);
        }

        /// <summary>
        /// Gets the value of the SIPrefixListBoxItemStyleProperty property
        /// </summary>
        /// <param name="element">The element to query</param>
        /// <returns>The value of the <see cref="SIPrefixListBoxItemStyleProperty"/> dependency property</returns>
        public static Style GetSIPrefixListBoxItemStyle(UIElement element)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            return (Style)numericElement.GetValue(SIPrefixListBoxItemStyleProperty);
        }

        /// <summary>
        /// Sets the value of the SIPrefixListBoxItemStyleProperty property
        /// </summary>
        /// <param name="element">The element to set the value on</param>
        /// <param name="value">The new value</param>
        public static void SetSIPrefixListBoxItemStyle(UIElement element, Style value)
        {
            var numericElement = element.NotNull(nameof(element)).Value;
            numericElement.SetValue(SIPrefixListBoxItemStyleProperty, value);
        }

        internal static NumericSIPrefixSelectionBehavior GetNumericSIPrefixBehavior(UIElement element)
        {
            var numericElement = element.NotNull("element").Value;
            return (NumericSIPrefixSelectionBehavior)numericElement.GetValue(NumericSIPrefixBehaviorProperty);
        }

        internal static void SetNumericSIPrefixBehavior(UIElement element, NumericSIPrefixSelectionBehavior value)
        {
            var numericElement = element.NotNull("element").Value;
            numericElement.SetValue(NumericSIPrefixBehaviorProperty, value);
        }

        /// <summary>
        /// Removes the annotation from the input text
        /// </summary>
        /// <param name="visual">The element with the NumericUnitDescription</param>
        /// <param name="input">The formatted value to trim</param>
        /// <returns>The input with the annotation removed</returns>
        public static string TrimAnnotation(UIElement visual, string input)
        {
            string output;
            // Trailing spaces are removed first so that "5 V  " still matches the annotation "V";
            // an unmatched input is returned untouched, trailing spaces included.
            var formattedValue = input?.TrimEnd();
            var annotation = GetAnnotation(visual);
            if (annotation != null && formattedValue != null)
            {
                if (formattedValue.EndsWith(annotation, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Example: with the annotation "V", "12.5 kV" gives "12.5 k"; the space before
                    // the unit is trimmed off too.
                    output = formattedValue.Substring(0, formattedValue.Length - annotation.Length).TrimEnd();
                }
                else
                {
                    output = input;
                }
            }
            else
            {
                output = input;
            }

            return output;
        }

        /// <summary>
        /// Formats the input with the attached unit NumericUnitDescription
        /// </summary>
        /// <param name="visual">The element with the NumericUnitDescription</param>
        /// <param name="input">The input to format</param>
        /// <returns>The formatted output</returns>
        public static string FormatWithAnnotation(UIElement visual, string input)
        {
            var behavior = GetAnnotationFormattingBehavior(visual);
            var annotation = GetAnnotation(visual);
            // An element with no behavior set uses the AlwaysAppend default from the property
            // metadata.
            return behavior.Format(input, annotation);
        }

        /// <summary>
        /// Appends the annotation to the end of the input string
        /// </summary>
        /// <param name="visual">The element with the unit NumericUnitDescription</param>
        /// <param name="input">The string to append to</param>
        /// <returns>The appended string</returns>
        [Obsolete("The prefered method is now FormatWithAnnotation, as it respects the attached NumericUnitDescriptionFormattingBehavior")]
        public static string AppendAnnotation(UIElement visual, string input)
        {
            var annotation = GetAnnotation(visual);
            return AppendAnnotation(input, annotation);
        }

        /// <summary>
        /// Appends the annotation to the end of the input string
        /// </summary>
        /// <param name="input">The string to append to</param>
        /// <param name="annotation">The string to append</param>
        /// <returns>The appended string</returns>
        [Obsolete("The prefered method is now FormatWithAnnotation or NumericUnitDescriptionFormattingBehavior.AlwaysAppend.Format")]
        public static string AppendAnnotation(string input, string annotation)
        {
            return NumericUnitDescriptionFormattingBehavior.AlwaysAppend.Format(input, annotation);
        }

        /// <summary>
        /// Removes the SI suffix (if present) from the end of the formatted value, leaving just
        /// the coefficient. This will also remove and return the unit annotation if present.
        /// </summary>
        /// <param name="formattedValue">Value to remove the suffix and annotation from</param>
        /// <returns>Annotation, if present, empty otherwise</returns>
        /// <remarks>
        /// The output of this method will be the same as the input if no SI suffix is present
        /// </remarks>
        public static string StripSISuffix(ref string formattedValue)
        {
            double prefixValue;
            var inputCoefficient = formattedValue;
            // The coefficient is passed by reference, and its length afterwards marks where the
            // prefix and unit begin in the original string.
            if (FormatterUtility.TryParseSISuffix(ref inputCoefficient, out prefixValue))
            {
                // The input coefficient is returned with the SI prefix and annotation still attached,
                // so we must clip the remainder and output it separately
                var unitAndAnnotation = formattedValue.Substring(inputCoefficient.Length).Trim();
                formattedValue = inputCoefficient.Trim();
                return unitAndAnnotation;
            }
            // Without a recognized suffix the input is left as it was and the caller gets an empty
            // string, never null.
            return string.Empty;
        }

        private static void AnnotationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // An element that offers no interactor target is skipped, so the annotation can be set
            // on any element.
            var target = d.QueryService<INumericTextBaseInteractorTarget>().FirstOrDefault();
            target?.InvalidateFormattedValue();
        }

        private static void SupportedSIPrefixesChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var element = d.AssertType<UIElement>();
            var behavior = GetNumericSIPrefixBehavior(element);
            var newValue = e.NewValue != null;
            // Creates the behavior on the first non-null list. A later non-null list only closes
            // the open popup, because the popup's items are built from the list when it opens. A
            // null list detaches the handlers and drops the behavior.
            if (behavior == null && newValue)
            {
                SetNumericSIPrefixBehavior(element, new NumericSIPrefixSelectionBehavior(element));
            }
            else if (behavior != null)
            {
                if (newValue)
                {
                    behavior.ClosePopup();
                }
                else
                {
                    behavior.Detach();
                    SetNumericSIPrefixBehavior(element, null);
                }
            }
        }

        internal sealed class NumericSIPrefixSelectionBehavior
        {
            private readonly UIElement _numeric;
            private Popup _popup;
            private TextBox _textBox;

            public NumericSIPrefixSelectionBehavior(UIElement numeric)
            {
                _numeric = numeric;
                // The final true makes the handlers run even after the textbox has marked the
                // event handled.
                _numeric.AddHandler(UIElement.KeyUpEvent, new RoutedEventHandler(HandleKeyUp), true);
                _numeric.AddHandler(TextBoxBase.TextChangedEvent, new RoutedEventHandler(HandleTextChanged), true);
                _numeric.AddHandler(UIElement.TextInputEvent, new RoutedEventHandler(HandleTextInput), true);
            }

            public void Detach()
            {
                // RemoveHandler matches on the target method, so the new delegate instances remove
                // the ones added in the constructor.
                _numeric.RemoveHandler(UIElement.KeyUpEvent, new RoutedEventHandler(HandleKeyUp));
                _numeric.RemoveHandler(TextBoxBase.TextChangedEvent, new RoutedEventHandler(HandleTextChanged));
                _numeric.RemoveHandler(UIElement.TextInputEvent, new RoutedEventHandler(HandleTextInput));
            }

            internal Popup Popup => _popup;

            internal ListBox ListBox => _popup?.Child as ListBox;

            /// <summary>
            /// Returns null when no popup exists, so callers must run only while the popup is open.
            /// </summary>
            private IEnumerable<ListBoxItem> ListBoxItems => ListBox?.Items.OfType<ListBoxItem>().ToSafeEnumerable();

            internal void SelectItem(string text)
            {
                var item = ListBoxItems.FirstOrDefault(i => text.Equals(i.Content));
                if (item != null)
                {
                    item.IsSelected = true;
                }
            }

            internal bool IsPopupOpen => _popup?.IsOpen == true;

            internal bool OnPreviewKeyDown(Key key)
            {
                if (!IsPopupOpen)
                {
                    return false;
                }

                var listBox = ListBox;
                switch (key)
                {
                    case Key.Up:
                        // Up and Down are clamped to the first and last item, so the selection
                        // never wraps around.
                        listBox.SelectedIndex = Math.Max(0, listBox.SelectedIndex - 1);
                        return true;
                    case Key.Down:
                        listBox.SelectedIndex = Math.Min(listBox.Items.Count - 1, listBox.SelectedIndex + 1);
                        return true;
                    case Key.Enter:
                        ItemSelected(listBox.SelectedItem as ListBoxItem);
                        return true; // Handled
                    case Key.Escape:
                        ClosePopup();
                        return true;
                }
                return false;
            }

            internal bool OnKeyUp(Key key)
            {
                // Only the letter keys A to Z are treated as a typed prefix or unit character; all
                // other keys pass through.
                if (!IsPopupOpen || (key < Key.A || key > Key.Z))
                {
                    return false;
                }

                string annotation = GetAnnotation(_numeric);
                var lastCharIndex = Math.Max(0, _textBox.Text.Length - 1);
                var lastChar = _textBox.Text.Substring(lastCharIndex);
                // The exact match is tried first so that case-distinct prefixes such as "m" and
                // "M" resolve correctly, and the case-insensitive match is only a fallback.
                var item = ListBoxItems.FirstOrDefault(i => lastChar.Equals(i.Tag.ToString()));
                if (item == null)
                {
                    item = ListBoxItems.FirstOrDefault(i => lastChar.Equals(i.Tag.ToString(), StringComparison.InvariantCultureIgnoreCase));
                }
                if (item == null && key == Key.U)
                {
                    // "µ" cannot be typed on most keyboards, so the U key stands in for it.
                    item = ListBoxItems.FirstOrDefault(i => "µ".Equals(i.Tag.ToString()));
                }

                // This handles the situation where there is an annotation that begins with
                // the typed character while no SI prefix suffix is present in the text.
                // In that case, we will trigger the selection of the prefix that will
                // force removal of the annotation.
                if (item == null
                    && annotation.StartsWith(lastChar, StringComparison.InvariantCultureIgnoreCase)
                    && !_textBox.Text.Substring(0, Math.Max(0, lastCharIndex)).Trim().ContainsSISuffix())
                {
                    // The item whose tag is empty means "no prefix". Choosing it commits the bare
                    // value plus the annotation, so a typed unit letter is not read as a prefix.
                    item = ListBoxItems.FirstOrDefault(i => string.IsNullOrEmpty(i.Tag.ToString()));
                }

                if (item == null)
                {
                    return false;
                }

                item.IsSelected = true;

                // Even without auto-complete the matching item is still highlighted; the key is
                // not consumed, so the user can confirm it with Enter.
                if (!GetAutoCompleteOnPrefixOrUnitEntered(_numeric))
                {
                    return false;
                }

                ItemSelected(item);
                return true; // Don't pass event on
            }

            private void HandleTextChanged(object sender, RoutedEventArgs e)
            {
                if (IsPopupOpen)
                {
                    UpdateListItems(false);
                }
            }

            private void HandleTextInput(object sender, RoutedEventArgs e)
            {
                var args = (TextCompositionEventArgs)e;
                var textBox = args.OriginalSource as TextBox;
                // The popup opens only when the first character is typed into an empty box, not on
                // every keystroke.
                if (args.Text.Length == 1 && textBox?.Text.Length == 1)
                {
                    ShowPopup(textBox);
                }
            }

            /// <summary>
            /// Hooked globally while the popup is open, so arrow, Enter and Escape keys are caught
            /// before the textbox moves its caret or commits the value.
            /// </summary>
            private void OnPreNotifyInput(object sender, NotifyInputEventArgs e)
            {
                var inputArgs = e.StagingItem.Input;
                if (inputArgs.RoutedEvent == UIElement.PreviewKeyDownEvent)
                {
                    if (OnPreviewKeyDown(inputArgs.AssertType<KeyEventArgs>().Key))
                    {
                        inputArgs.Handled = true;
                    }
                }
            }

            private void HandleKeyUp(object sender, RoutedEventArgs e)
            {
                if (OnKeyUp(((KeyEventArgs)e).Key))
                {
                    e.Handled = true;
                }
            }

            private void HandleTextBoxLostFocus(object sender, RoutedEventArgs e)
            {
                ClosePopup();
            }

            private void ItemSelected(ListBoxItem item)
            {
                if (item != null && _textBox != null)
                {
                    var mutator = _numeric.AssertType<INumericTextBaseInteractorTarget>();
                    // The item's content holds the whole replacement text, meaning the value, the
                    // prefix and the annotation, not just the prefix.
                    mutator.CommitTextChange(item.Content.ToString());
                }
                ClosePopup();
            }

            internal void ShowPopup(TextBox textBox)
            {
                if (_popup == null)
                {
                    var listBox = new ListBox();
                    listBox.PreviewMouseLeftButtonDown += (s, e) =>
                    {
                        // The click is marked handled so the list box does not take focus, which
                        // would make the textbox lose focus and close the popup.
                        ItemSelected(e.Source as ListBoxItem);
                        e.Handled = true;
                    };
                    var itemStyle = GetSIPrefixListBoxItemStyle(_numeric);
                    foreach (var prefix in GetSupportedSIPrefixes(_numeric))
                    {
                        listBox.Items.Add(new ListBoxItem
                        {
                            Tag = prefix,
                            Style = itemStyle,
                            HorizontalContentAlignment = HorizontalAlignment.Right
                        });
                    }

                    _popup = new Popup
                    {
                        Focusable = false,
                        Placement = PlacementMode.Bottom,
                        StaysOpen = false,
                        Child = listBox
                    };
                    _popup.Closed += OnPopupClosed;
                }

                // An empty prefix list never opens the popup, so the global input hook is attached
                // only while a popup is visible.
                if (!_popup.IsOpen && ListBox.Items.Count > 0)
                {
                    _textBox = textBox;
                    ListBox.MinWidth = textBox.ActualWidth;
                    _popup.PlacementTarget = textBox;
                    _popup.IsOpen = true;
                    // The popup is opened before the items are filled because UpdateListItems does
                    // nothing while the popup is closed.
                    UpdateListItems(true);
                    InputManager.Current.PreNotifyInput += OnPreNotifyInput;
                    textBox.LostFocus += HandleTextBoxLostFocus;
                }
            }

            private void OnPopupClosed(object sender, EventArgs e)
            {
                InputManager.Current.PreNotifyInput -= OnPreNotifyInput;
                if (_textBox != null)
                {
                    _textBox.LostFocus -= HandleTextBoxLostFocus;
                    _textBox = null;
                }
                // The popup is thrown away on close, so the next ShowPopup rebuilds the items from
                // the current prefix list and item style.
                _popup = null;
            }

            internal void ClosePopup()
            {
                if (_popup != null)
                {
                    _popup.IsOpen = false;
                }
            }

            private void UpdateListItems(bool selectCurrent)
            {
                if (!IsPopupOpen)
                {
                    return;
                }

                var target = _numeric.AssertType<INumericTextBaseInteractorTarget>();
                var formattedValue = target.FormattedValue;
                var annotation = GetAnnotation(_numeric);
                var output = TrimAnnotation(_numeric, formattedValue);
                // The prefix of the committed value is used only to preselect the matching item on
                // opening.
                var currentPrefix = StripSISuffix(ref output).Trim();
                // The live text is stripped the same way to get the bare number that every item's
                // content is built on.
                output = TrimAnnotation(_numeric, _textBox.Text);
                StripSISuffix(ref output);
                output = output.Trim();
                foreach(var item in ListBoxItems)
                {
                    var basePrefix = item.Tag.ToString();
                    var prefix = basePrefix + annotation;
                    // Removes the longest leftover piece of prefix plus annotation from the end of
                    // the text. Example: with "k" and "V", the text "3 kV" loses "kV", and "3 k"
                    // loses "k", before the content is rebuilt.
                    while(prefix.Length > 0)
                    {
                        if (output.EndsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Remove the annotation from the new text,
                            // because the annotation may be formatted by NumericTextBoxBase again
                            output = output.Remove(output.Length - prefix.Length, prefix.Length).Trim();
                            break;
                        }
                        prefix = prefix.Substring(0, prefix.Length - 1);
                    }

                    // For example, "3", "k" and "V" give the content "3 kV", and the item with an
                    // empty tag gives "3 V".
                    item.Content =  output + ' ' + basePrefix + annotation;
                    if (selectCurrent && basePrefix.Equals(currentPrefix))
                    {
                        item.IsSelected = true;
                    }
                }

                // Select the first item if there's nothing selected
                if (selectCurrent && ListBox.SelectedIndex == -1)
                {
                    ListBox.SelectedIndex = 0;
                }
            }
        }
    }

    /// <summary>
    /// Determines how a numeric behavior formats its value and unit annotation together.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(Converters.EnumObjectConverter<NumericUnitDescriptionFormattingBehavior>))]
    public abstract class NumericUnitDescriptionFormattingBehavior : EnumObject
    {
        /// <summary>
        /// Formats two strings together according to the behavior.
        /// </summary>
        /// <param name="input">An input string, returns the string which is not modified.</param>
        /// <param name="annotation">A string to be added to the input, according to the behavior.</param>
        /// <returns>The output of the merging or outputting of the two inputs as defined by the behavior.</returns>
        public abstract string Format(string input, string annotation);

        private class AppendingBehavior : NumericUnitDescriptionFormattingBehavior
        {
            public override string Format(string input, string annotation)
            {
                // Empty input gives the annotation alone, so AlwaysAppend shows the unit even when
                // there is no value.
                if (string.IsNullOrEmpty(input))
                {
                    return annotation;
                }

                if (string.IsNullOrEmpty(annotation))
                {
                    return input;
                }

                // If the input already contains a space and ends with the unit, it probably was already formatted.
                // (But the user may have erased some characters.)
                var hasSpace = input.IndexOf(' ') >= 0;
                // Leaves text unchanged if it looks formatted already, so formatting twice does
                // not add a second unit.
                if (hasSpace && input.OrdinalEndsWith(annotation, ignoreCase: true))
                {
                    return input;
                }
                else if (hasSpace && input.ContainsSISuffix())
                {
                    // No space is added here because the SI prefix already sits right after the
                    // space, for example "3 k" becomes "3 kV".
                    return input + annotation;
                }
                return input + ' ' + annotation;
            }

            public override string Name => "AlwaysAppend";
        }

        private sealed class OnlyAppendOnValidUnitAndValueBehavior : AppendingBehavior
        {
            public override string Format(string input, string annotation)
            {
                // Empty input gives an empty string rather than the bare unit. An empty but
                // non-null annotation still goes to the base, which returns the input unchanged.
                return string.IsNullOrEmpty(input) || annotation == null ?
                    string.Empty :
                    base.Format(input, annotation);
            }

            public override string Name => "OnlyAppendOnValidUnitAndValue";
        }

        /// <inheritdoc />
        public sealed override Type UnderlyingType => typeof(NumericUnitDescriptionFormattingBehavior);

        /// <summary>
        /// Returns the formatting behavior which simply appends the annotation to the input.
        /// </summary>
        public static NumericUnitDescriptionFormattingBehavior AlwaysAppend { get; } = new AppendingBehavior();

        /// <summary>
        /// Returns the formatting behavior which appends the annotation only if the input
        /// is non-empty and an annotation is given.
        /// </summary>
        public static NumericUnitDescriptionFormattingBehavior OnlyAppendOnValidUnitAndValue { get; } = new OnlyAppendOnValidUnitAndValueBehavior();
    }
}
