using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.TextFormatting;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Control that allows to select a file or directory path.
    /// </summary>
    [TemplatePart(Name = BrowseButtonName, Type = typeof(Button))]
    [TemplatePart(Name = PathInputName, Type = typeof(TextBox))]
    [TemplatePart(Name = NotAPathButtonName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = InteractiveRenderedTextElementName, Type = typeof(RenderedTextElement))]
    public partial class PathSelector : Control, IPathSelectorInteractorTarget, IInteractiveTemplateOwner
    {
        #region members

        private const string BrowseButtonName = "PART_BrowseButton";
        private const string PathInputName = "PART_PathInput";
        private const string NotAPathButtonName = "PART_NotAPathButton";
        private const string InteractiveRenderedTextElementName = "PART_InteractiveRenderedTextElement";
        private const string RenderedTextElementName = "PART_RenderedTextElement";

        private PathSelectorInteractor _interactor;
        private bool _isUserInteractive;
        private RenderedTextElement _renderedTextElement;
        private bool _shouldResetCaret;
        private readonly FileDialogFilterCollection _privateBackingFieldForProperty_Filters;
        private Button _privateBackingFieldForProperty_BrowseButton;
        private TextBox _privateBackingFieldForProperty_PathInput;
        private ToggleButton _privateBackingFieldForProperty_NotAPathButton;
        private RenderedTextElement _privateBackingFieldForProperty_InteractiveRenderedTextElement;
        private int _lastCaretIndex;
        private bool _canSwitchToFast = true;

        #endregion

        #region overriden methods

        /// <summary>
        /// Invoked when an unhandled <see cref="E:System.Windows.Input.Keyboard.PreviewKeyDown" /> attached event reaches an element in its route that is derived from this class. Implement this method
        /// to add class handling for this event.
        /// </summary>
        /// <param name="e">
        /// The System.Windows.Input.KeyEventArgs that contains the event data.
        /// </param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, and a missing template part leaves Home and End to the
            // default handling.
            base.OnPreviewKeyDown(e);
            if (PathInput == null)
            {
                return;
            }

            // Only Shift alone counts; Ctrl+Shift or other combinations fall through with
            // isShiftDown false.
            var isShiftDown = Keyboard.Modifiers == ModifierKeys.Shift;

            if (e.Key == Key.Home)
            {
                if (isShiftDown)
                {
                    // Selects from the start up to the caret, then scrolls so the start of the
                    // path is visible.
                    PathInput.Select(0, PathInput.CaretIndex);
                    PathInput.ScrollToHome();
                }
                else
                {
                    PathInput.CaretIndex = 0;
                }

                // Marking the key handled stops the text box from applying its own Home handling
                // afterwards.
                e.Handled = true;
            }
            else if (e.Key == Key.End)
            {
                if (isShiftDown)
                {
                    // Selects from the caret to the end; with the caret at the end the length is
                    // zero and the selection is empty.
                    PathInput.Select(PathInput.CaretIndex, PathInput.Text.Length - PathInput.CaretIndex);
                }
                else
                {
                    PathInput.CaretIndex = PathInput.Text.Length;
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps the shown text in step when the parser changes, so the same Path is reformatted
        /// with the new parser.
        /// </summary>
        private void OnPathParserChanged()
        {
            if (PathParser != null)
            {
                FormattedPath = PathParser.ToString(Path);
            }
        }

        /// <summary>
        /// Turns the text back into a Path only when no Path is set yet or the text came from the
        /// user.
        /// </summary>
        private void OnFormattedPathChanged()
        {
            // This can be called after the Path has been changed by interacting with this control, but the FormattedPath
            // binding has not updated yet. Make sure that we don't overwrite the new Path with a stale FormattedPath.
            if (PathParser != null && (Path == null || _isUserInteractive))
            {
                var parsedPath = PathParser.ParsePath(FormattedPath);
                // The flag is cleared before Path is set, so the Path change that follows does not
                // treat its own reformatting as user input.
                _isUserInteractive = false;
                // Skipping an equal value avoids a Path change notification and a PathChanged
                // event when nothing changed.
                if (parsedPath != Path)
                {
                    Path = parsedPath;
                }
            }
        }

        #endregion
    }
}
