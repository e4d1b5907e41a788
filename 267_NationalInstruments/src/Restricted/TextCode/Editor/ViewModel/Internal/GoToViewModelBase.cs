/*
 * Abstract base for "go to" view models that holds the entered text, a go-to control and the
 * editor view it acts on, and reports validation errors through IDataErrorInfo. Setters raise
 * PropertyChanged only on real changes, and they call a virtual hook first. The editor view is
 * refreshed from the composition host's active editor view each time it is read. A validation
 * error is kept in one string and is shown by raising PropertyChanged for Text, which makes
 * bindings query the indexer again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    internal abstract class GoToViewModelBase : INotifyPropertyChanged, IDataErrorInfo
    {
        protected GoToViewModelBase()
        {
        }

        #region Properties

        public abstract void ShowView();
        public abstract void CloseView();

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    // The hook runs before the notification, so a derived class has updated its
                    // state by the time bound controls re-read Text.
                    OnTextChanged();
                    OnPropertyChanged("Text");
                }
            }
        }
        private string _text;

        public IGoToControl GoToControl
        {
            get
            {
                return _gotoControl;
            }
            set
            {
                if (_gotoControl != value)
                {
                    // The previous control is captured before the field changes so the hook
                    // receives it, while the property already returns the new one.
                    IGoToControl oldControl = _gotoControl;
                    _gotoControl = value;
                    OnGoToControlChanged(oldControl);
                    OnPropertyChanged("GoToControl");
                }
            }
        }
        private IGoToControl _gotoControl;

        public ICompositionHost Host
        {
            get;
            protected set;
        }

        public IEditorView EditorView
        {
            get
            {
                // Reading this property can itself change it. If the host is live and reports a
                // different non-null active view, SetEditorView runs and raises
                // OnEditorViewChanged and PropertyChanged. A null active view leaves the cached
                // view in place.
                if (Host != null && !Host.IsDisposed)
                {
                    var newEditorView = Host.GetActiveEditorView();
                    if (newEditorView != _editorView && newEditorView != null)
                        SetEditorView(newEditorView);
                }

                return _editorView;
            }
            internal set
            {
                if (_editorView == value)
                    return;

                SetEditorView(value);
            }
        }
        private IEditorView _editorView;

        public IEditorViewSelection EditorSelection
        {
            get
            {
                if (EditorView == null)
                    return null;
                return EditorView.Selection;
            }
        }

        public string Error
        {
            get
            {
                // No object-level error is reported; errors come only per property through the
                // indexer.
                return string.Empty;
            }
        }

        public string this[string columnName]
        {
            get
            {
                return GetValidationError(columnName);
            }
        }

        protected virtual IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                // By default this is an empty list, created anew on each read, so
                // AddCommandBindings adds nothing unless a derived class overrides it.
                return new List<CommandBinding>();
            }
        }
        #endregion

        private void SetEditorView(IEditorView editorView)
        {
            IEditorView oldEditorView = _editorView;
            _editorView = editorView;
            OnEditorViewChanged(oldEditorView, _editorView);
            OnPropertyChanged("EditorView");
        }

        #region CommandBindings
        public void AddCommandBindings(PlatformVisual element)
        {
            var commands = element.GetCommandBindings();

            // The commands already bound on the element are collected so that only bindings for
            // commands the element lacks are added. Entries that aren't CommandBinding are
            // ignored.
            var existingCommands = commands.OfType<CommandBinding>().Select(binding => binding.Command).
                ToHashSet();

            foreach (CommandBinding newBinding in CommandBindings)
            {
                if (!existingCommands.Contains(newBinding.Command))
                {
                    commands.Add(newBinding);
                }
            }
        }
        #endregion

        #region Validation
        public event PropertyChangedEventHandler PropertyChanged;

        public void AddTextValidationError(string errorMessage)
        {
            // Raising PropertyChanged for Text is what prompts the binding to re-read this["Text"]
            // and display the error.
            TextValidationError = errorMessage;
            OnPropertyChanged("Text");
        }

        public void ClearTextValidationError(string errorMessage)
        {
            // Only the message currently stored is cleared, so one caller cannot wipe another's
            // error. After AddTextValidationError("A"), ClearTextValidationError("B") keeps "A",
            // while ClearTextValidationError("A") empties it.
            if (string.Equals(errorMessage, TextValidationError, StringComparison.CurrentCulture))
            {
                TextValidationError = string.Empty;
                OnPropertyChanged("Text");
            }
        }

        public void ClearAnyTextValidationError()
        {
            TextValidationError = string.Empty;
            OnPropertyChanged("Text");
        }
        /// <summary>
        /// This is null until an error is set; GetValidationError maps null to an empty string,
        /// meaning no error.
        /// </summary>
        private string TextValidationError
        {
            get;
            set;
        }

        #region Virtual methods

        protected virtual string GetValidationError(string propertyName)
        {
            if (propertyName == "Text")
            {
                return TextValidationError ?? string.Empty;
            }

            return string.Empty;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnTextChanged()
        {
        }

        protected virtual void OnGoToControlChanged(IGoToControl oldControl)
        {
        }

        protected virtual void OnEditorViewChanged(IEditorView oldEditorView, IEditorView newEditorView)
        {
        }

        #endregion
        #endregion
    }
}
