/*
 * Adapts the control to the interactor's interface, mapping its reads and writes onto the
 * dependency properties and the path text box. Writes go through ChangePathInteractively, which
 * parses the text with PathParser and sets Path while raising _isUserInteractive, so
 * OnFormattedPathChanged can tell a user edit from a stale binding update. The fast-template check
 * combines a settable flag with the Not A Path toggle state and the text alignment.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls
{
    public partial class PathSelector
    {
        #region IPathSelectorInteractorTarget interface

        string IPathSelectorInteractorTarget.Path
        {
            get { return FormattedPath; }
            set { ChangePathInteractively(value); }
        }

        string IPathSelectorInteractorTarget.Text
        {
            get
            {
                if (PathInput == null)
                {
                    // No template has been applied yet, so there is no text to report.
                    return null;
                }

                // While _shouldResetCaret is set, the text box holds the ellipsis-trimmed display
                // text, so the full formatted path is reported instead.
                return _shouldResetCaret ? FormattedPath : PathInput.Text;
            }
        }

        bool IPathSelectorInteractorTarget.AllowNullPathSelection
        {
            // True when the AllowNullPathSelection bit is present in the mode flags, whatever
            // other bits are set.
            get { return (InteractionMode & PathSelectorInteractionModes.AllowNullPathSelection) != default(PathSelectorInteractionModes); }
        }

        bool IPathSelectorInteractorTarget.AllowBrowseDialog
        {
            get { return (InteractionMode & PathSelectorInteractionModes.BrowseDialog) != default(PathSelectorInteractionModes); }
        }

        void IPathSelectorInteractorTarget.CancelValueChange()
        {
            // Discards typed text by restoring the last formatted path.
            PathInput.Text = FormattedPath;
        }

        void IPathSelectorInteractorTarget.CommitValueChange()
        {
            if (CommitRequired)
            {
                ChangePathInteractively(PathInput.Text);
            }
        }

        IEnumerable<FileDialogFilter> IPathSelectorInteractorTarget.Filters
        {
            get { return Filters; }
        }

        #endregion

        #region IInteractiveTemplateOwner implementation

        /// <summary>
        /// Determines if the control can safely switch to the fast template given its current state.
        /// </summary>
        public virtual bool CanSwitchToFastTemplateNow
        {
            get
            {
                var notAPathButton = NotAPathButton;
                // A null toggle counts as unchecked; any of the three conditions failing keeps the
                // normal template.
                if (_canSwitchToFast && (notAPathButton == null || notAPathButton.IsChecked != true) &&
                    TextAlignment == TextAlignment.Left)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // Setting true does not force a true result; the getter still checks the toggle and
            // alignment.
            set { _canSwitchToFast = value; }
        }

        #endregion

        #region private methods

        private void ChangePathInteractively(string path)
        {
            // Set before the write; if Path really changes, OnPathChanged clears it, but an equal
            // parsed value raises no change, so the flag stays set and the next FormattedPath
            // change is parsed back into Path.
            _isUserInteractive = true;
            var parsedPath = PathParser.ParsePath(path);
            // SetCurrentValue changes the value without replacing an existing binding on Path.
            this.SetCurrentValue(PathProperty, parsedPath);
        }

        private bool CommitRequired
        {
            get { return _interactor.NeedsCommit; }
        }

        #endregion
    }
}
