/*
 * Drives the text box, drop-down toggle, popup and list box of a resource-name control through the
 * target, keeping the typed text, the list selection and the committed SelectedText in step. When
 * a key is released, HandleValueInputKeyUpAsync filters the target's resources by the entry around
 * the caret. It then opens the popup at that entry and fills in the best match as a selected
 * completion held in _suggestedValue. Checking the toggle instead shows the full list with the
 * current value selected and captures the mouse, and HideSuggestions undoes all of this. List
 * changes made by this class run under a Logic scope of _selectionChangeSource, so
 * HandleListBoxSelectionChanged ignores them and only a user's pick rewrites the text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Handles common behvaior for IO name control interaction
    /// </summary>
    internal class IONameControlInteractor
    {
        /// <summary>
        /// Completion offered for the entry at the caret, or null when there is none. It is reset
        /// by HideSuggestions, by Back or Delete while the popup is open, and replaced when the
        /// filtered list no longer contains it.
        /// </summary>
        private string _suggestedValue;
        /// <summary>
        /// True only during the synchronous setup in ShowSuggestionsAsync, so a toggle check raised
        /// while the popup is opened and filled does not also start the full list.
        /// </summary>
        private bool _showingSuggestions;
        /// <summary>
        /// Constructed with Config. HandleListBoxSelectionChanged acts only while it holds Config,
        /// and each using block that sets it to Logic marks list changes made by this class so they
        /// are not written back to the text.
        /// </summary>
        private readonly ScopedVariable<PropertyChangeSource> _selectionChangeSource = new ScopedVariable<PropertyChangeSource>("Selection Change Source", PropertyChangeSource.Config);

        public IONameControlInteractor(INameControlInteractorTarget target)
        {
            Target = target;
        }

        public INameControlInteractorTarget Target { get; }

        /// <summary>
        /// Copies an updated value into the text box. Nothing happens when the target has no text
        /// box.
        /// </summary>
        public void HandleResourceValueUpdated(string newSelectedText)
        {
            if (Target.InputTextBox is not null)
            {
                Target.InputTextBox.Text = newSelectedText;
            }
        }

        /// <summary>
        /// Puts the previous value back into the text box after a new value was rejected.
        /// </summary>
        public void HandleSelectedTextRejected(string oldValue)
        {
            if (Target.InputTextBox is not null)
            {
                Target.InputTextBox.Text = oldValue;
            }
        }

        /// <summary>
        /// This and the next two handlers pass straight through to the target's provider actions.
        /// </summary>
        public void HandleRefreshButtonChecked()
        {
            Target.ProviderRefresh();
        }

        public void HandleCreateNewButtonChecked()
        {
            Target.ProviderCreateNew();
        }

        public void HandleBrowseButtonChecked()
        {
            Target.ProviderBrowse();
        }

        /// <summary>
        /// Starts the full resource list without awaiting it here, so the handler returns at once.
        /// This is skipped while ShowSuggestionsAsync is setting up the popup.
        /// </summary>
        public void HandleToggleButtonChecked()
        {
            if (!_showingSuggestions)
            {
                ShowFullResourcesListAsync().IgnoreAwait();
            }
        }

        /// <summary>
        /// Re-applies the list items and selection after the resource set changes, but only while
        /// the toggle is checked (a null IsChecked also skips). The current SelectedText is parsed
        /// into resources to decide what to select.
        /// </summary>
        public void UpdateResources()
        {
            if (Target.ToggleButton?.IsChecked is not null)
            {
                if (Target.ToggleButton.IsChecked.Value && Target.NameResources is not null && Target.ResourcesListBox is not null)
                {
                    // Materialized once so that the list box and the membership checks below use
                    // the same items.
                    var newItems = Target.NameResources.ToList();
                    // Parses SelectedText into resource items against the new list, using the
                    // target's AllowUndefinedValues and MultipleSelectionMode.
                    IList<IONameControlResource> textResources = NameControlMultipleResourceHelper
                      .ConvertSelectionStringToItems(Target.SelectedText, newItems, Target.AllowUndefinedValues, Target.MultipleSelectionMode);
                    var firstResource = textResources.FirstOrDefault();
                    var resourcesCopy = textResources;

                    // disable change notifications so that changing our list and selection doesn't change our underlying value
                    using (_selectionChangeSource.SetValue(PropertyChangeSource.Logic))
                    {
                        Target.ResourcesListBox.ItemsSource = newItems;

                        // Single mode selects the first parsed item only if the new list holds it.
                        // A missing item falls through to UnselectAll, as does any mode that is
                        // neither Single nor Extended.
                        if (Target.ResourcesListBox.SelectionMode == SelectionMode.Single && newItems.Contains(firstResource))
                        {
                            Target.ResourcesListBox.SelectedItem = firstResource;
                            return;
                        }

                        // Extended mode reselects each parsed item still present in the new list
                        // and drops those the list lacks.
                        if (Target.ResourcesListBox.SelectionMode == SelectionMode.Extended)
                        {
                            Target.ResourcesListBox.SelectedItems.Clear();
                            foreach (var resource in resourcesCopy.Where(r => newItems.Contains(r)))
                            {
                                Target.ResourcesListBox.SelectedItems.Add(resource);
                            }
                            return;
                        }

                        Target.ResourcesListBox.UnselectAll();
                    }
                }
            }
        }

        public void HandleToggleButtonUnChecked()
        {
            HideSuggestions();
        }

        public void HandleTextBoxSizeChanged()
        {
            if (Target.ResourcesPopup is not null && Target.ResourcesPopup.IsOpen)
            {
                // bump the offset so that the popup will move, to match movement of the textbox
                Target.ResourcesPopup.HorizontalOffset += 1;
                Target.ResourcesPopup.HorizontalOffset -= 1;
            }
        }

        /// <summary>
        /// Commits the typed text to SelectedText only when it differs, so an unchanged text is not
        /// reassigned, then closes the popup.
        /// </summary>
        public void HandleValueInputKeyboardLostFocus()
        {
            if (Target.InputTextBox is not null && Target.SelectedText != Target.InputTextBox.Text)
            {
                Target.SelectedText = Target.InputTextBox.Text;
            }
            HideSuggestions();
        }

        public void HandleIsKeyboardFocusWithinChanged(bool isKeyBoardFocusWithin)
        {
            // workaround for the lack of sensible OnLostFocus handling
            if (!isKeyBoardFocusWithin && Target.InputTextBox is not null && Target.SelectedText != Target.InputTextBox.Text)
            {
                Target.SelectedText = Target.InputTextBox.Text;
            }
            // only hide the suggestions when focus has moved outside of this control
            if (!isKeyBoardFocusWithin && Target.ResourcesPopup is not null && Target.ResourcesPopup.IsOpen)
            {
                // Focus still inside the target's visual subtree keeps the popup open. No focused
                // element, or one outside the subtree, closes it.
                DependencyObject focus = Keyboard.FocusedElement as DependencyObject;
                if (focus is null || !((Visual)Target).IsAncestorOf(focus))
                {
                    HideSuggestions();
                }
            }
        }

        /// <summary>
        /// With the SubTree capture taken by ShowFullResourcesListAsync, a click outside the
        /// control arrives with the target itself as source. That case closes the list and returns
        /// true so the caller can mark the event handled.
        /// </summary>
        public bool HandleMouseDown(object originalSource)
        {
            // mouse down events may come in while the mouse is captured, which is really only the case
            // while the list is visible
            if (Mouse.Captured == Target && originalSource == Target)
            {
                HideSuggestions();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a user's list pick into the text box and SelectedText. It is ignored while
        /// _selectionChangeSource is Logic, or when the text box, list or toggle is missing.
        /// </summary>
        public void HandleListBoxSelectionChanged()
        {
            if (_selectionChangeSource.Value == PropertyChangeSource.Config && Target.InputTextBox is not null && Target.ResourcesListBox is not null && Target.ToggleButton is not null)
            {
                var listBox = Target.ResourcesListBox;
                var textBox = Target.InputTextBox;
                if (AllowMultipleSelection)
                {
                    if (listBox.SelectedItems is not null)
                    {
                        // All selected items are joined into one string in the format of
                        // MultipleSelectionMode, and the whole text is selected so that typing
                        // replaces it.
                        var selectionString = NameControlMultipleResourceHelper.ConvertItemsToSelectionString(listBox.SelectedItems, Target.MultipleSelectionMode);
                        textBox.Text = selectionString;
                        textBox.SelectAll();
                    }
                }
                else
                {
                    // A non-resource item is used only if it is a string, and anything else yields
                    // null. Unchecking the toggle afterwards closes a single-choice list after one
                    // pick.
                    var item = listBox.SelectedItem as IONameControlResource;
                    textBox.Text = item is not null ? item.Text : listBox.SelectedItem as string;
                    textBox.SelectAll();
                    Target.ToggleButton.IsChecked = false;
                }
                // Extended mode keeps the list open so that more items can be toggled, while other
                // modes close it.
                if (listBox.SelectionMode != SelectionMode.Extended)
                {
                    HideSuggestions();
                }
                // SelectedText is set last, after any hiding of the popup, so it takes the final text.
                Target.SelectedText = textBox.Text;
            }
        }

        /// <summary>
        /// After each non-navigation key release, decides from the caret position whether to offer
        /// suggestions for the entry being typed, or to close them when the caret sits before
        /// existing text inside an entry.
        /// </summary>
        public async Task HandleValueInputKeyUpAsync(Key inputKey)
        {
            if (Target.IsReadOnly || Target.InputTextBox is null || IsInteractionKey(inputKey))
            {
                return;
            }

            // beforeText runs from the entry start to the caret and afterText from the caret to
            // the entry end. start and end are the entry bounds.
            GetCurrentResourceText(out string beforeText, out string afterText, out int start, out int end);
            TextBox textBox = Target.InputTextBox;

            int caretIndex = textBox.CaretIndex;
            // check if we are operating on the info to the right of a potential text boundary
            // (including one of the endpoint boundary text or separator text), or the text
            // doesn't change because of selection moving
            // if so, we should only use auto suggestion to update
            if (caretIndex == end || string.IsNullOrEmpty(afterText)
                || (textBox.SelectionLength == afterText.Length && textBox.SelectionStart == caretIndex))
            {
                // Back and Delete pass clearSelection, so no item is preselected and the deleted
                // completion is not filled back in.
                bool removingText = IsTextRemovalKey(inputKey);
                // This allows ShowSuggestionsAsync() to auto select the first option
                // if we aren't already showing suggestions.
                await ShowSuggestionsAsync(beforeText, start, removingText);
                // The completion is reapplied only when text is being added and the box is not
                // empty.
                if (!removingText && !string.IsNullOrEmpty(textBox.Text))
                {
                    TryUpdateCurrentSuggestionFromBeginning(textBox, beforeText, caretIndex, end);
                }
            }
            else
            {
                // not to be showing resources if we are trying to update an testing part of a resource
                HideSuggestions();
            }
        }

        /// <summary>
        /// These keys navigate, confirm or cancel and are dealt with by the preview key-down
        /// handlers, so key-up does not refilter for them.
        /// </summary>
        private static bool IsInteractionKey(Key key)
        {
            switch (key)
            {
                case Key.Enter:
                case Key.Escape:
                case Key.Left:
                case Key.Up:
                case Key.Right:
                case Key.Down:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Keyboard handling while focus is in the list. A true result marks the key as handled.
        /// </summary>
        public bool HandleListBoxPreviewKeyDown(Key inputKey)
        {
            switch (inputKey)
            {
                case Key.Up:
                case Key.Down:
                    int delta = inputKey == Key.Up ? -1 : 1; // move up/down the list by 1
                    MoveListBoxSelection(delta);
                    return true;

                // We don't just return true in the default block here, since we may want to handle other
                // keys in this class, and eventually it may make sense to use the ListBox's default
                // line navigation instead of handling them here.
                case Key.Left:
                case Key.Right:
                    return true;

                case Key.Enter:
                    HideSuggestions();
                    return true;

                case Key.Escape:
                    // Escape reverts the text box to the committed SelectedText before closing.
                    Target.InputTextBox.Text = Target.SelectedText;
                    HideSuggestions();
                    return true;

                default:
                    return false;
            }
        }

        /// <returns>True if the keystroke has been handled, false otherwise</returns>
        public bool HandleValueInputPreviewKeyDown(Key inputKey, Key systemKey)
        {
            // A read-only control lets every key through unhandled.
            if (Target.IsReadOnly)
            {
                return false;
            }

            bool handled = false;
            // Only try to switch list selection if we are showing.
            if (inputKey == Key.Up || inputKey == Key.Down)
            {
                // Up and Down count as handled only if the selection actually moved, so at the
                // ends of the list they pass on to the text box.
                if (Target.ResourcesPopup is not null && Target.ResourcesPopup.IsOpen)
                {
                    int delta = inputKey == Key.Up ? -1 : 1; // move up/down the list by 1
                    handled = MoveListBoxSelection(delta);
                }
            }
            else if (IsTextRemovalKey(inputKey) && Target.ResourcesPopup is not null && Target.ResourcesPopup.IsOpen)
            {
                TextBox textBox = Target.InputTextBox;
                // Deleting the selected completion in one step keeps the typed prefix. With no
                // selection, the key goes on to the text box normally.
                if (textBox.SelectionLength > 0)
                {
                    textBox.SelectedText = string.Empty;
                    handled = true;
                }
                // we may have removed some suggested content,
                // and the suggestion shouldn't remain to be accepted.
                _suggestedValue = null;
            }
            else if (inputKey == Key.Enter && Target.ResourcesPopup is not null && Target.ResourcesPopup.IsOpen)
            {
                TextBox textBox = Target.InputTextBox;
                if (textBox.SelectionLength > 0)
                {
                    // With a completion selected, Enter accepts it by collapsing the selection to
                    // its end and committing the whole text.
                    var end = textBox.SelectionStart + textBox.SelectionLength;
                    textBox.SelectionLength = 0;
                    textBox.CaretIndex = end;
                    Target.SelectedText = textBox.Text;
                }
                else if (_suggestedValue is not null)
                {
                    // A pending suggestion with no selection replaces the entry around the caret.
                    // For example, text "x,ab" with bounds 2 and -1 and suggestion "abc" gives
                    // "x," + "abc" = "x,abc", caret at 2 + 3 = 5. An end of -1 keeps no text after
                    // the entry.
                    int start = NameControlMultipleResourceHelper.CalculateBeginningOfResourceText(textBox.Text, textBox.CaretIndex, Target.MultipleSelectionMode);
                    int end = NameControlMultipleResourceHelper.CalculateEndOfResourceText(textBox.Text, textBox.CaretIndex, Target.MultipleSelectionMode);
                    var newPrefix = start != 0 ? textBox.Text.Substring(0, start) : string.Empty;
                    var newPostfix = end != -1 ? textBox.Text.Substring(end) : string.Empty;
                    textBox.Text = newPrefix + _suggestedValue + newPostfix;
                    textBox.CaretIndex = newPrefix.Length + _suggestedValue.Length;
                    Target.SelectedText = textBox.Text;
                }
                else
                {
                    Target.SelectedText = textBox.Text;
                }
                HideSuggestions();
            }
            else if (inputKey == Key.Enter)
            {
                // Without the popup open, Enter commits the text only when it differs from
                // SelectedText and is not marked handled.
                if (Target.InputTextBox is not null && Target.SelectedText != Target.InputTextBox.Text)
                {
                    Target.SelectedText = Target.InputTextBox.Text;
                }
            }
            else if (inputKey == Key.OemComma && !AllowMultipleSelection)
            {
                // the separator is not accepted without multiple selection
                handled = true;
            }
            else if (inputKey == Key.System && systemKey == Key.Down && Target.ToggleButton is not null)
            {
                // Alt+Down arrives as Key.System with Down as the system key, and it opens the
                // full list by checking the toggle.
                Target.ToggleButton.IsChecked = true;
                handled = true;
            }
            else if (inputKey == Key.Escape)
            {
                // Escape reverts to SelectedText even when no popup is open, and it is left
                // unhandled.
                Target.InputTextBox.Text = Target.SelectedText;
                HideSuggestions();
            }
            return handled;
        }

        /// <summary>
        /// This method is here just to have it auto activated during focus changed, etc.
        /// </summary>
        internal void HandleValueChangingWasRaised()
        {
            HideSuggestions();
        }

        // Check if a key event is related to text modification when
        // we are in text suggestion.
        private static bool IsTextRemovalKey(Key key)
        {
            return key == Key.Back || key == Key.Delete;
        }

        /// <summary>
        /// Finds the entry around the caret and splits it there. The end is searched from the end
        /// of the selection, so a selected completion counts as part of the entry. An end of 0 or
        /// -1 makes afterText run to the end of the text, and without a text box every output is
        /// empty or 0.
        /// </summary>
        private void GetCurrentResourceText(out string beforeCaretText, out string afterText, out int startPosition, out int endPosition)
        {
            if (Target.InputTextBox is not null)
            {
                TextBox textBox = Target.InputTextBox;
                string textPreCaretCollapse = textBox.Text;
                int curPos = textBox.CaretIndex;
                int lastPos = textBox.SelectionStart + textBox.SelectionLength;
                // Note: We are preferring MultipleSelectionMode to AllowMultipleSelection because if Single is set while AllowMultipleSelection is true
                // the delimiter will be lost causing a performance issue.
                startPosition = NameControlMultipleResourceHelper.CalculateBeginningOfResourceText(textPreCaretCollapse, curPos, Target.MultipleSelectionMode);
                beforeCaretText = textPreCaretCollapse.Substring(startPosition, textBox.CaretIndex - startPosition);
                endPosition = NameControlMultipleResourceHelper.CalculateEndOfResourceText(textPreCaretCollapse, lastPos, Target.MultipleSelectionMode);
                if (endPosition > 0)
                {
                    afterText = textPreCaretCollapse.Substring(curPos, endPosition - curPos);
                }
                else
                {
                    afterText = textPreCaretCollapse.Substring(curPos);
                }
            }
            else
            {
                beforeCaretText = afterText = string.Empty;
                startPosition = endPosition = 0;
            }
        }

        /// <summary>
        /// Refreshes the completion only while the suggestion still starts with the typed entry,
        /// ignoring case, so the filled-in text extends what was typed.
        /// </summary>
        private void TryUpdateCurrentSuggestionFromBeginning(TextBox textBox, string filterText, int caretIndex, int endPosition)
        {
            if (_suggestedValue is not null && _suggestedValue.StartsWith(filterText, StringComparison.OrdinalIgnoreCase))
            {
                TryUpdateCurrentSuggestionCore(textBox, filterText, caretIndex, endPosition, 0);
            }
            // we will not update when the suggestion is no longer applicable
        }


        /// <summary>
        /// Used after arrow moves, where the typed entry may appear anywhere in the new suggestion.
        /// Its case-insensitive offset is passed as start, and -1 when absent makes the core do
        /// nothing.
        /// </summary>
        private void TryUpdateCurrentSuggestion(TextBox textBox, string filterText, int caretIndex, int endPosition)
        {
            if (_suggestedValue is not null)
            {
                int start = _suggestedValue.IndexOf(filterText, StringComparison.OrdinalIgnoreCase);
                TryUpdateCurrentSuggestionCore(textBox, filterText, caretIndex, endPosition, start);
            }
        }

        /// <summary>
        /// Replaces the typed entry with the whole suggestion and selects the part after the typed
        /// text, so further typing overwrites it. For example, text "ad", caret 2, entry "ad",
        /// suggestion "adc", end -1 and start 0 give "adc", with the selection at 2 and length 3 -
        /// 0 - 2 = 1, so "c" is selected. A non-negative end keeps the text after it.
        /// </summary>
        private void TryUpdateCurrentSuggestionCore(TextBox textBox, string filterText, int caretIndex, int endPosition, int start)
        {
            if (!string.IsNullOrEmpty(_suggestedValue) && start != -1)
            {
                string currentText = textBox.Text;
                if (endPosition == -1)
                {
                    textBox.Text = currentText.Substring(0, caretIndex - filterText.Length) + _suggestedValue;
                }
                else
                {
                    textBox.Text = currentText.Substring(0, caretIndex - filterText.Length) + _suggestedValue + currentText.Substring(endPosition);
                }
                textBox.CaretIndex = caretIndex + start;
                textBox.SelectionStart = caretIndex + start;
                textBox.SelectionLength = _suggestedValue.Length - start - filterText.Length;
            }
        }

        /// <summary>
        /// Refreshes resources, then lists those containing filterText in a popup anchored at the
        /// character at position. Selection follows the suggestion: none when clearing, the first
        /// match when there is no suggestion but some typed text, otherwise the current suggestion
        /// or, if it dropped out, the first match. With no match, or with a part missing, the popup
        /// closes instead.
        /// </summary>
        private async Task ShowSuggestionsAsync(string filterText, int position, bool clearSelection)
        {
            await Target.RefreshNameResourcesAsync();
            var filteredResources = GetFilteredTextResources(filterText);
            if (filteredResources.Any() && Target.InputTextBox is not null && Target.ResourcesPopup is not null && Target.ResourcesListBox is not null)
            {
                _showingSuggestions = true;
                // Anchoring to the first character of the entry lines the popup up with the entry
                // being typed rather than with the start of the box.
                Rect charRect = Target.InputTextBox.GetRectFromCharacterIndex(position, false);
                Target.ResourcesPopup.PlacementTarget = Target.InputTextBox;
                Target.ResourcesPopup.PlacementRectangle = charRect;
                // SetCurrentValue opens the popup without replacing a binding that may be set on
                // IsOpen.
                Target.ResourcesPopup.SetCurrentValue(Popup.IsOpenProperty, true);
                // default sizing of the popup is "size to content," which may change based on future popup width assignment
                Target.ResourcesPopup.Width = double.NaN;
                Target.ResourcesPopup.Height = double.NaN;

                // A single handler is kept attached, and it unchecks the toggle when focus is lost.
                Target.InputTextBox.LostFocus -= OnInputTextBoxLostFocus;
                Target.InputTextBox.LostFocus += OnInputTextBoxLostFocus;

                ListBox listBox = Target.ResourcesListBox;
                using (_selectionChangeSource.SetValue(PropertyChangeSource.Logic))
                {
                    // Suggestions allow a single choice even in multiple selection mode, and
                    // ShowFullResourcesListAsync sets Extended again when the full list opens.
                    listBox.SelectionMode = SelectionMode.Single;
                    listBox.ItemsSource = filteredResources;

                    if (clearSelection)
                    {
                        // No selection returns own if we are clearing.
                        listBox.UnselectAll();
                    }
                    // When suggested value is empty
                    else if (string.IsNullOrEmpty(_suggestedValue))
                    {
                        // Either selects nothing or the first resource. This allows pressing enter to select it always
                        if (!string.IsNullOrEmpty(filterText))
                        {
                            // filteredResources is ordered by match position, so this is the
                            // resource whose match starts earliest.
                            var firstResource = filteredResources.First();
                            listBox.SelectedValue = firstResource;
                            _suggestedValue = firstResource.Text;
                        }
                        else
                        {
                            listBox.UnselectAll();
                        }
                    }
                    else
                    {
                        // Since we aren't clearing the selection and we have a suggested value we need
                        // to reselect it.
                        int index = filteredResources.IndexOf(r => r.Text == _suggestedValue);
                        if (index < 0)
                        {
                            _suggestedValue = null;
                            index = 0;
                            _suggestedValue = filteredResources.FirstOrDefault().Text;
                        }
                        listBox.SelectedIndex = index;
                    }
                }
                // Cleared right after the synchronous setup, so only toggle checks raised while
                // the popup is being opened and filled are ignored.
                _showingSuggestions = false;
            }
            else
            {
                HideSuggestions();
            }
        }

        private void OnInputTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            if (Target.ToggleButton is not null)
            {
                Target.ToggleButton.IsChecked = false;
            }
        }

        /// <summary>
        /// Opens the whole resource list for the toggle: it refreshes resources and captures the
        /// mouse over the target's subtree so that outside clicks reach HandleMouseDown. It then
        /// opens the popup, moves keyboard focus to the list and selects the items that
        /// SelectedText names. Extended mode is used whenever multiple selection is allowed.
        /// </summary>
        private async Task ShowFullResourcesListAsync()
        {
            if (Target.ResourcesListBox is null || Target.InputTextBox is null || Target.ResourcesPopup is null)
            {
                return;
            }
            var listBox = Target.ResourcesListBox;
            listBox.SelectionMode = AllowMultipleSelection ? SelectionMode.Extended : SelectionMode.Single;

            await Target.RefreshNameResourcesAsync();
            // A null resource set is treated as empty.
            IONameControlResource[] allResources = Target.NameResources?.ToArray() ?? Default<IONameControlResource>.EmptyArray;

            // cache popup
            Mouse.Capture((IInputElement)Target, CaptureMode.SubTree);
            var popup = Target.ResourcesPopup;
            popup.PlacementTarget = Target.InputTextBox;
            popup.PlacementRectangle = Rect.Empty;
            popup.SetCurrentValue(Popup.IsOpenProperty, true);
            Keyboard.Focus(Target.ResourcesListBox);
            if (allResources.IsEmpty())
            {
                // With nothing to show, the popup gets the text box size but at least 25 by 20 so
                // that it does not collapse, and no selection is made.
                popup.Width = Math.Max(Target.InputTextBox.ActualWidth, 25);
                popup.Height = Math.Max(Target.InputTextBox.ActualHeight, 20);
                return;
            }
            popup.Width = double.NaN;
            popup.Height = double.NaN;

            // Selecting all text lets typing replace the whole value.
            Target.InputTextBox.SelectAll();
            // get selected value
            IList<IONameControlResource> allowUndefinedConfigurationResult = NameControlMultipleResourceHelper.ConvertSelectionStringToItems(Target.SelectedText, Target.NameResources.ToList(), false, Target.MultipleSelectionMode);

            using (_selectionChangeSource.SetValue(PropertyChangeSource.Logic))
            {
                listBox.ItemsSource = allResources;
                listBox.UnselectAll();
                if (allowUndefinedConfigurationResult.Count > 0)
                {
                    if (AllowMultipleSelection)
                    {
                        // In multiple mode each parsed item is added to the selection, while
                        // otherwise only the first is selected.
                        allowUndefinedConfigurationResult.ForEach(resource => listBox.SelectedItems.Add(resource));
                    }
                    else
                    {
                        listBox.SelectedItem = allowUndefinedConfigurationResult[0];
                    }
                }
            }
        }

        /// <summary>
        /// Closes the popup and releases mouse capture if the target or the list holds it. It also
        /// unchecks the toggle and drops the suggestion, so a later show starts without a stale
        /// completion.
        /// </summary>
        private void HideSuggestions()
        {
            if (Target.ResourcesPopup is not null)
            {
                Target.ResourcesPopup.IsOpen = false;
            }

            // Show resources list ATM needs to have mouse capture for
            // ResourcesList popup keyboard control to work.
            if (Mouse.Captured == Target || Mouse.Captured == Target.ResourcesListBox)
            {
                Mouse.Capture(null);
            }

            if (Target.ToggleButton is not null)
            {
                // A null or true IsChecked is reset to false, and an already unchecked toggle is
                // left alone.
                if (!Target.ToggleButton.IsChecked.HasValue || Target.ToggleButton.IsChecked.Value)
                {
                    Target.ToggleButton.IsChecked = false;
                }
            }

            _suggestedValue = null;
        }

        /// <summary>
        /// Moves the list selection by delta, clamped to the list bounds, and returns whether it
        /// moved. With 3 items at index 2, delta 1 fails the 2 &lt; 2 test and returns false, while
        /// delta -1 moves to 1. With no selection (-1), delta 1 selects index 0 and delta -1 does
        /// nothing.
        /// </summary>
        private bool MoveListBoxSelection(int delta)
        {
            if (Target.ResourcesListBox is null || Target.InputTextBox is null)
            {
                return false;
            }
            ListBox listBox = Target.ResourcesListBox;
            bool selectionChanged = false;
            // Done under Logic so that the list's selection change does not write the item into
            // SelectedText. The text is updated below instead, as a completion.
            using (_selectionChangeSource.SetValue(PropertyChangeSource.Logic))
            {
                if (delta < 0)
                {
                    if (listBox.SelectedIndex > 0)
                    {
                        listBox.SelectedIndex = Math.Max(listBox.SelectedIndex + delta, 0);
                        selectionChanged = true;
                    }
                }
                else if (delta > 0)
                {
                    if (listBox.SelectedIndex < listBox.Items.Count - 1)
                    {
                        listBox.SelectedIndex = Math.Min(listBox.SelectedIndex + delta, listBox.Items.Count - 1);
                        selectionChanged = true;
                    }
                }
            }

            if (selectionChanged)
            {
                // The typed entry before the caret becomes the filter that the newly picked
                // suggestion replaces in the text.
                GetCurrentResourceText(out var preCaretCollapse, out var _, out int _, out int lastPos);
                var textResource = listBox.SelectedItem as IONameControlResource;
                _suggestedValue = textResource.Text;
                TryUpdateCurrentSuggestion(Target.InputTextBox, preCaretCollapse, Target.InputTextBox.CaretIndex, lastPos);
            }
            return selectionChanged;
        }

        /// <summary>
        /// Case rule for filtering: exact ordinal comparison when the target is case-sensitive,
        /// otherwise ordinal ignoring case.
        /// </summary>
        private StringComparison UsedStringComparison
        {
            get
            {
                if (Target.IsCaseSensitive)
                {
                    return StringComparison.Ordinal;
                }
                else
                {
                    return StringComparison.OrdinalIgnoreCase;
                }
            }
        }

        /// <summary>
        /// Keeps the resources whose text contains filterText and orders them by where the match
        /// starts, so prefixes come first. For example, filter "ai" puts "ai0" (index 0) before
        /// "dev/ai1" (index 4). An empty filter matches at 0 everywhere and keeps every resource in
        /// its original order.
        /// </summary>
        private IEnumerable<IONameControlResource> GetFilteredTextResources(string filterText)
        {
            if (Target.NameResources is not null)
            {
                return Target.NameResources.Where(textResource => textResource.Text.IndexOf(filterText, UsedStringComparison) >= 0)
                    .ToList().OrderBy(textResource => textResource.Text.IndexOf(filterText, UsedStringComparison));
            }
            else
            {
                return Enumerable.Empty<IONameControlResource>();
            }
        }

        /// <summary>
        /// Any mode other than None counts as multiple selection.
        /// </summary>
        private bool AllowMultipleSelection => Target.MultipleSelectionMode != MultipleSelectionModes.None;
    }
}
