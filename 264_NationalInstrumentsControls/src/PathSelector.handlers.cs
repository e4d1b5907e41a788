using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    public partial class PathSelector
    {
        #region command handlers 

        /// <summary>
        /// Marked handled so the command search stops at this control.
        /// </summary>
        private static void CanSetToNotAPath(object sender, CanExecuteRoutedEventArgs e)
        {
            var pathSelector = sender.AssertType<PathSelector>();
            e.CanExecute = pathSelector._interactor.CanSetToNotAPath;
            e.Handled = true;
        }
        
        private static void HandleSetNotAPath(object sender, ExecutedRoutedEventArgs e)
        {
            var pathSelector = sender.AssertType<PathSelector>();
            // Focus is taken first so the text box focus handlers run before the value is changed.
            pathSelector.Focus();
            pathSelector._interactor.SetToNotAPath();
        }
        
        private static void CanBrowse(object sender, CanExecuteRoutedEventArgs e)
        {
            var pathSelector = sender.AssertType<PathSelector>();
            e.CanExecute = pathSelector._interactor.CanBrowse;
            e.Handled = true;
        }
        
        private static void HandleBrowse(object sender, ExecutedRoutedEventArgs e)
        {
            var pathSelector = sender.AssertType<PathSelector>();
            pathSelector._interactor.DoBrowse();
        }
        
        /// <summary>
        /// The command named for a valid path maps to the interactor's empty-path action.
        /// </summary>
        private static void CanSetToAValidPath(object sender, CanExecuteRoutedEventArgs e)
        {
            var pathSelector = sender.AssertType<PathSelector>();
            e.CanExecute = pathSelector._interactor.CanSetToAnEmptyPath;
            e.Handled = true;
        }
        
        private static void HandleSetAValidPath(object sender, ExecutedRoutedEventArgs e)
        {
            var pathSelector = sender.AssertType<PathSelector>();
            pathSelector._interactor.SetToAnEmptyPath();
        }
        #endregion
              
        #region event handlers

        private void OnPathInputKeyDown(object sender, KeyEventArgs e)
        {
            // The key is marked handled only when the interactor consumed it.
            e.Handled = _interactor.HandleTextInputKeyDown(e.Key);
        }

        /// <summary>
        /// Swallows right clicks in the text box so its own context handling does not run.
        /// </summary>
        private static void OnPathInputPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
		/// Commits the text entered in the path input.
		/// </summary>
        protected void CommitInputText()
        {
			// Ends the edit the same way losing focus does, letting the interactor decide whether
			// to commit.
			_interactor.HandleTextEntryLostFocus();
		}

		/// <summary>
		/// Triggered when PathSelector gets focus from <see cref="OnGotKeyboardFocus" />.
		/// </summary>
		/// <param name="e">
		/// The <see cref="T:System.Windows.Input.KeyboardFocusChangedEventArgs" />.
		/// </param>
		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			base.OnGotKeyboardFocus(e);
			OnGotKeyboardFocusInternal(e);
		}

		/// <summary>
		/// Method to override to change the Keyboard focus behavior when PathSelector itself gets focus.
		/// </summary>
		/// <param name="e">
		/// The <see cref="T:System.Windows.Input.KeyboardFocusChangedEventArgs" />.
		/// </param>
		protected virtual void OnGotKeyboardFocusInternal(KeyboardFocusChangedEventArgs e)
		{
			// Focus arriving on the control itself is passed to the text box; focus leaving the
			// text box backwards is sent further back so Shift+Tab does not loop.
			if (IsKeyboardFocused && PathInput != null)
			{
				if (e.OldFocus == PathInput)
				{
					MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
					return;
				}
				
				PathInput.Focus();
			}
		}

		private void OnPathInputGotFocus(object sender, EventArgs e)
		{
			_interactor.HandledTextInputGotFocus();
		}

		private void OnPathInputLostFocus(object sender, EventArgs e)
		{
			CommitInputText();
		}

		private void OnPathInputPreviewMouseDown(object sender, EventArgs e)
		{
			// If the InteractiveRenderedTextElement is being used to display text, check if any of the text is trimmed.
			// If so, set the path input's text to the unformatted path so that we support scrolling to any part of the path while it is being edited.
			if (InteractiveRenderedTextElement.Visibility == Visibility.Visible &&
				InteractiveRenderedTextElement.TextTrimming == NationalInstruments.Core.SMTextTrimming.CharacterEllipsis &&
				InteractiveRenderedTextElement.TextIsClipped != NationalInstruments.Core.TextIsClipped.None)
			{
				// Reads the text as drawn at the current size, which includes the ellipsis when
				// trimmed.
				string trimmedPath = InteractiveRenderedTextElement.CreateFormattedText(InteractiveRenderedTextElement.RenderSize).Text;

				if (trimmedPath.Contains(RenderedTextElement.Ellipsis))
				{
					// The text box briefly holds the trimmed text so the click lands on the
					// characters the user saw; the mouse-down handler maps it back.
					_shouldResetCaret = true;
					PathInput.Text = trimmedPath;
				}
			}
		}

		private void OnPathInputMouseDown(object sender, EventArgs e)
		{
			// Handles manually updating the caret index when shouldResetCaret flag is true (i.e. the path has been changed/trimmed).
			// If that flag is false, save the last caret index for when the shouldResetCaret flag is later set to true and calculations are done.
			if (!_shouldResetCaret)
			{
				// Without a pending reset, only remember the caret for later template
				// reapplication.
				_lastCaretIndex = PathInput.CaretIndex;
				return;
			}

			int caretIndexOnTrimmedPath = PathInput.CaretIndex;
			string trimmedPath = PathInput.Text;
			char pathSeparator = InteractiveRenderedTextElement.PathParser.DirectorySeparatorChar;
			// Clearing the local Text value lets the template binding show the full path again.
			PathInput.ClearValue(TextBox.TextProperty);

			_shouldResetCaret = false;
			// Maps the click position in the trimmed text to the full path so the caret stays near
			// what was clicked.
			int caretIndexOnFullPath = ConvertTrimmedPathIndexToFullPathIndex(caretIndexOnTrimmedPath, trimmedPath, FormattedPath, pathSeparator);
			SetTextBoxCaretIndex(PathInput, caretIndexOnFullPath);
			_lastCaretIndex = caretIndexOnFullPath;

			// Scroll textbox up for cases where text had ellipsis's
			var rect = PathInput.GetRectFromCharacterIndex(caretIndexOnFullPath);
			// Scrolls to the caret line, since the full text may wrap further than the trimmed
			// one.
			PathInput.ScrollToVerticalOffset(rect.Top);
		}
		#endregion
	}
}
