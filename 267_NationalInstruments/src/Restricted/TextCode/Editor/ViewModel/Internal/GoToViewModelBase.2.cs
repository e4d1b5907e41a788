using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.TextCode.Design;
using System.Windows.Input;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// View model for the Go To line view.
    /// </summary>
    internal abstract class GoToViewModelBase : INotifyPropertyChanged, IDataErrorInfo
    {
        private IGoToControl _gotoControl;
        private string _text;

        private IEditorView _editorView;

        #region Properties

        /// <summary>
        /// Text 
        /// </summary>
        public string Text
        {
            get => _text;
            set
            {
                // Setting equal text does nothing. The OnTextChanged hook runs before the property
                // notification.
                if (_text == value)
                    return;
                _text = value;
                OnTextChanged();
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// The <see cref="IGoToControl"/> that contains this view model.
        /// </summary>
        public IGoToControl GoToControl
        {
            get => _gotoControl;
            set
            {
                if (_gotoControl == value)
                    return;
                // The previous control is passed to the override so that it can detach from it.
                var old = _gotoControl;
                _gotoControl = value;
                OnGoToControlChanged(old);
                OnPropertyChanged(nameof(GoToControl));
            }
        }

        /// <summary>
        /// The current composition host.
        /// </summary>
        public ICompositionHost Host
        {
            get;
            protected set;
        }

        /// <summary>
        /// The editor view currently being edited.
        /// </summary>
        public IEditorView EditorView
        {
            get
            {
                // Once the host is missing or disposed, the last known view is returned and is
                // never updated again.
                if (Host == null || Host.IsDisposed)
                    return _editorView;
                // Reading this property follows the host's active view and may switch to it, which
                // raises the change hook and notification. A null active view keeps the previous
                // one.
                var activeView = Host.GetActiveEditorView();
                if (activeView != _editorView && activeView != null)
                    SetEditorView(activeView);
                return _editorView;
            }
            internal set
            {
                if (_editorView == value)
                    return;
                SetEditorView(value);
            }
        }

        /// <summary>
        /// The current editor view selection.
        /// </summary>
        public IEditorViewSelection EditorSelection => EditorView?.Selection;
        #endregion

        #region IDataErrorInfo members

        /// <summary>
        /// The object-level error is always empty; errors are reported only per property.
        /// </summary>
        public string Error => string.Empty;

        public string this[string columnName] => GetValidationError(columnName);

        #endregion

        #region Command Bindings

        /// <summary>
        /// Gets the command bindings.
        /// </summary>
        /// <value>The command bindings.</value>
        protected virtual IEnumerable<CommandBinding> CommandBindings => new List<CommandBinding>();

        #endregion

        /// <summary>
        /// Shows the view.
        /// </summary>
        public abstract void ShowView();

        /// <summary>
        /// Closes the view.
        /// </summary>
        public abstract void CloseView();

        /// <summary>
        /// Occurs when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void SetEditorView(IEditorView editorView)
        {
            var old = _editorView;
            _editorView = editorView;
            OnEditorViewChanged(old, _editorView);
            OnPropertyChanged(nameof(EditorView));
        }


        /// <summary>
        /// Adds the command bindings to the element.
        /// </summary>
        /// <param name="element">The element to bind to.</param>
        public void AddCommandBindings(PlatformVisual element)
        {
            var commandBindings = element.GetCommandBindings();
            // Commands already bound on the element are skipped. Repeated calls add no duplicates,
            // and existing element bindings win over these.
            var commands = commandBindings.OfType<CommandBinding>().Select(binding => binding.Command).ToHashSet();
            foreach (var commandBinding in CommandBindings)
            {
                if (!commands.Contains(commandBinding.Command))
                    commandBindings.Add(commandBinding);
            }
        }

        private string TextValidationError
        {
            get;
            set;
        }

        /// <summary>
        /// Add a validation error for the Text property.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public void AddTextValidationError(string errorMessage)
        {
            // The change notification for Text makes bindings that validate through IDataErrorInfo
            // read the error again, even though the text is unchanged.
            TextValidationError = errorMessage;
            OnPropertyChanged(nameof(Text));
        }

        /// <summary>
        /// Clear the validation error for the Text property.
        /// </summary>
        /// <param name="errorMessage">The error message to clear.</param>
        public void ClearTextValidationError(string errorMessage)
        {
            // The error is cleared only if this exact message is still current (case- and
            // culture-sensitive). A newer error set meanwhile stays in place.
            if (string.Equals(errorMessage, TextValidationError, StringComparison.CurrentCulture))
            {
                TextValidationError = string.Empty;
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// Clears the validation error for the Text property, regardless of what the error message is.
        /// </summary>
        public void ClearAnyTextValidationError()
        {
            TextValidationError = string.Empty;
            OnPropertyChanged(nameof(Text));
        }

        /// <summary>
        /// The validation error for the specified <paramref name="propertyName"/>.
        /// </summary>
        /// <param name="propertyName">The name of the property to validate.</param>
        /// <returns>The validation error, or an empty string if there is none.</returns>
        protected virtual string GetValidationError(string propertyName)
        {
            if (propertyName == nameof(Text))
                return TextValidationError ?? string.Empty;

            return string.Empty;
        }

        /// <summary>
        /// Called when a property has changed.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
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
    }
}
