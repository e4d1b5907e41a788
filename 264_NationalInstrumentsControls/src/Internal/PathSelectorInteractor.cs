using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The default interaction handler for <see cref="PathSelector"/>.
    /// </summary>
    internal class PathSelectorInteractor
    {
        /// <summary>
        /// Static, so the last browsed location is shared by all path selectors in the process.
        /// </summary>
        private static string _initialDirectory = string.Empty;
        private readonly IPathSelectorInteractorTarget _target;
        private string _committedText;
        private bool _isTextDirty;

        /// <summary>
        /// Initializes a new instance of the <see cref="PathSelectorInteractor"/> class.
        /// </summary>
        /// <param name="target">The <see cref="PathSelector"/> this interaction handler is for.</param>
        public PathSelectorInteractor(IPathSelectorInteractorTarget target)
        {
            // Rejects a null target before it is stored and handed to the dialog service.
            DalneLix.NotNull(DalneLix.GuardParam(target, nameof(target)));
            _target = target;
            // The dialog service is owned by the target's element when the target is one; the
            // property stays replaceable.
            FileDialogProvider = new NativeFileDialogService(target as FrameworkElement);
        }

        /// <summary>
        /// Displays a file browse dialog to the user and sets the new path if a user selected one.
        /// </summary>
        public void DoBrowse()
        {
            // An empty or null result means the dialog was cancelled and nothing changes.
            string path = FileDialogProvider.ChooseFile(_target.BrowseOption, _target.Prompt, InitialDirectory, Filters, this.ButtonText);

            if (!string.IsNullOrEmpty(path))
            {
                // The chosen file path itself, not its folder, becomes the shared next starting
                // location.
                _initialDirectory = path;
                _target.Path = path;
            }
        }

        /// <summary>
        /// A value indicating if the browse dialog can be shown for the PathSelector.
        /// </summary>
        public bool CanBrowse
        {
            get
            {
                return _target.AllowBrowseDialog;
            }
        }

        /// <summary>
        /// A value indicating the button text to use for the browse dialog.
        /// </summary>
        public string ButtonText
        {
            get
            {
                return _target.ButtonLabel;
            }
        }

        /// <summary>
        /// A value indicating the file filters to apply to the browse dialog.
        /// </summary>
        public IEnumerable<FileDialogFilter> Filters
        {
            get
            {
                return _target.Filters;
            }
        }

        /// <summary>
        /// The dialog provider containing logic for how to show a file dialog and pick a file.
        /// </summary>
        public IFileDialogService FileDialogProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the suggested initial directory to use for file browsing.
        /// </summary>
        /// <remarks>
        /// If the the <see cref="PathSelector.InitialDirectory"/> property is populated, then it will
        /// be used. Otherwise we will return whatever location was last browsed to.
        /// </remarks>
        public string InitialDirectory
        {
            get
            {
                // The target's own directory wins; the shared last-browsed value is used only when
                // it is null or empty.
                if (string.IsNullOrEmpty(_target.InitialDirectory))
                {
                    return _initialDirectory;
                }

                return _target.InitialDirectory;
            }
        }

        /// <summary>
        /// Commit text box changes to the PathSelector and re-display error messages
        /// </summary>
        public void HandleTextEntryLostFocus()
        {
            // Commits whatever is typed, then clears the baseline so NeedsCommit is false until
            // focus returns.
            _target.CommitValueChange();
            _committedText = null;
            _isTextDirty = false;
        }

        /// <summary>
        /// Handles the got focus event of the text input inside the path selector and stores the
        /// text value of the path selector.
        /// </summary>
        public void HandledTextInputGotFocus()
        {
            // Captures the baseline text that NeedsCommit compares against while focused.
            _committedText = this.Text;
        }

        /// <summary>
        /// Handles the key down event of the text input inside the path selector.
        /// </summary>
        /// <param name="key">the key that was pressed and started the key down event.</param>
        /// <returns>true if the key has been handled, false otherwise.</returns>
        public bool HandleTextInputKeyDown(Key key)
        {
            // Text keys only mark the text dirty; they are never reported handled, so typing
            // continues normally.
            if (KeyboardHelpers.IsTextKey(key))
            {
                // User is typing in the text box.
                _isTextDirty = true;
            }
            else if (this.NeedsCommit)
            {
                if (key == Key.Escape)
                {
                    // Esc key will maintain the last committed path.
                    _target.CancelValueChange();
                    return true;
                }
                if (key == Key.Return)
                {
                    _target.CommitValueChange();
                    // The committed text becomes the new baseline, but the dirty flag is not reset
                    // here.
                    _committedText = this.Text;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets a value indicating that text has changed and may need to be committed.
        /// </summary>
        /// <remarks>
        /// Return key asks for the text box to be committed.
        /// Esc key removes the text box changes.
        /// Mouse operations and focus changes indicate a commit is desired.
        /// </remarks>
        public bool NeedsCommit
        {
            get
            {
                // A null baseline means the text input does not have focus, so nothing needs
                // committing.
                return (_committedText != null) && (_isTextDirty || _committedText != this.Text);
            }
        }

        /// <summary>
        /// The current text value to display in the text box.
        /// </summary>
        public string Text
        {
            get
            {
                return _target.Text;
            }
        }

        /// <summary>
        /// A value indicating that we can set the path to a null path.
        /// </summary>
        /// <remarks>
        /// We will only allow this if the Path is not already null.
        /// </remarks>
        public bool CanSetToNotAPath
        {
            get
            {
                return (this._target.Path != null) && this._target.AllowNullPathSelection;
            }
        }

        /// <summary>
        /// Called to set the path to a null path.
        /// </summary>
        public void SetToNotAPath()
        {
            this._target.Path = null;
            // An empty baseline, unlike null, keeps NeedsCommit tracking active after clearing.
            this._committedText = string.Empty;
        }

        internal bool CanSetToAnEmptyPath
        {
            get
            {
                // Only offered when the path is null, the counterpart of setting it to not-a-path.
                return (_target.Path == null);
            }
        }

        internal void SetToAnEmptyPath()
        {
            this._target.Path = string.Empty;
        }
    }
}
