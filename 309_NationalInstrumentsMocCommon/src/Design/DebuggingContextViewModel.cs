using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for the ExecutioncContextnedit
    /// </summary>
    public sealed class DebuggingContextViewModel : ViewModelBase
    {
        #region Members

        IDocumentDebuggingContext _activeDocument;

        #endregion
        #region Properties
        private DocumentEditSite EditSite { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new DebuggingContextViewModel
        /// </summary>
        /// <param name="editSite">Document edit site</param>
        public DebuggingContextViewModel(DocumentEditSite editSite)
        {
            // The edit site is required because the constructor subscribes to it straight away.
            Verifier.VerifyArgumentIsNotNull(editSite, "editSite");
            EditSite = editSite;
            EditSite.ActiveDocumentChanged += OnActiveDocumentChanged;

            if (EditSite.ActiveDocument != null)
            {
                // Documents that do not implement the debugging context leave _activeDocument
                // null, and every property then returns null.
                _activeDocument = EditSite.ActiveDocument as IDocumentDebuggingContext;

                if (_activeDocument != null)
                {
                    ((Document)_activeDocument).PropertyChanged += OnActiveDocumentPropertyChanged;
                    _activeDocument.CurrentDetailedExecutionStateChanged += OnCurrentDetailedExecutionStateChanged;
                    RefreshAll();
                }
            }
        }

        /// <summary>
        /// Cleanup when this instance is no longer used
        /// </summary>
        public void Cleanup()
        {
            EditSite.ActiveDocumentChanged -= OnActiveDocumentChanged;
            // After Cleanup the instance should not be used again, since EditSite is null.
            EditSite = null;

            if (_activeDocument != null)
            {
                ((Document)_activeDocument).PropertyChanged -= OnActiveDocumentPropertyChanged;
                _activeDocument.CurrentDetailedExecutionStateChanged -= OnCurrentDetailedExecutionStateChanged;
                _activeDocument = null;
            }
        }

        #region CallStack
        /// <summary>
        /// Returns the collection for the callstack
        /// </summary>
        public ObservableCollection<CallStackElementInfo> CallStack
        {
            get
            {
                if (_activeDocument != null)
                {
                    return _activeDocument.CallStack;
                }
                return null;
            }
        }
        #endregion

        #region Sessions
        /// <summary>
        /// Returns the collection for the sessions. Null in case there are no sessions.
        /// </summary>
        public ObservableCollection<SessionInfo> Sessions
        {
            get
            {
                if (_activeDocument != null)
                {
                    return _activeDocument.Sessions;
                }
                return null;
            }
        }
        #endregion

        #region Threads
        /// <summary>
        /// Returns the collection for the threads. Null in case there are no threads.
        /// </summary>
        public ObservableCollection<ThreadInfo> Threads
        {
            get
            {
                if (_activeDocument != null)
                {
                    return _activeDocument.Threads;
                }

                return null;
            }
        }
        #endregion

        #region ActiveSession
        /// <summary>
        /// Gets or sets the current active session
        /// Set the setter will trigger a refresh of ActiveThread and ActiveCallStackElement
        /// </summary>
        /// <remarks>Does not fire the property changed event</remarks>
        public SessionInfo ActiveSession
        {
            get
            {
                if (_activeDocument != null)
                {
                    return _activeDocument.ActiveSession;
                }
                return null;
            }
            set
            {
                // The setter dereferences _activeDocument and its current session without checks,
                // so it needs an active document with a session already set; a null value is
                // ignored.
                if (value != null && _activeDocument.ActiveSession.Id != value.Id)
                {
                    _activeDocument.ActiveSession = value;

                    // Changing the session can change the thread and the call stack element, so
                    // bindings are told to read both again.
                    NotifyPropertyChanged("ActiveThread");
                    NotifyPropertyChanged("ActiveCallStackElement");
                }
            }
        }
        #endregion

        #region ActiveThread
        /// <summary>
        /// Gets or sets the current active thread
        /// Set the setter will trigger a refresh of the ActiveCallStackElement
        /// </summary>
        public ThreadInfo ActiveThread
        {
            get
            {
                if (_activeDocument != null)
                {
                    return _activeDocument.ActiveThread;
                }
                return null;
            }
            set
            {
                // Same preconditions as ActiveSession: an active document with a current thread.
                if (value != null && _activeDocument.ActiveThread.Id != value.Id)
                {
                    _activeDocument.ActiveThread = value;

                    NotifyPropertyChanged("ActiveCallStackElement");
                }
            }
        }
        #endregion

        #region ActiveCallStackElement
        /// <summary>
        /// Gets or sets the current active callstackelement
        /// </summary>
        public CallStackElementInfo ActiveCallStackElement
        {
            get
            {
                if (_activeDocument != null)
                {
                    return _activeDocument.ActiveCallStackElement;
                }
                return null;
            }
            set
            {
                // Null is ignored so a cleared selection never clears the document's active
                // element; the setter raises no change notification itself.
                if (value != null)
                {
                    _activeDocument.ActiveCallStackElement = value;
                }
            }
        }
        #endregion

        #region GUIControls
        /// <summary>
        /// Returns whether the sessions part is visible
        /// </summary>
        public bool SessionsVisible
        {
            get
            {
                // Valid only after BindToView with a DebuggingContextControl whose template has
                // been applied; otherwise the cast or the null panel throws.
                return ((DebuggingContextControl)View).SessionsPanel.Visibility == Visibility.Visible;
            }
        }

        /// <summary>
        /// Returns whether the threads part is visible
        /// </summary>
        public bool ThreadsVisible
        {
            get
            {
                return ((DebuggingContextControl)View).ThreadsPanel.Visibility == Visibility.Visible;
            }
        } 
        #endregion

        /// <summary>
        /// Bind to the view
        /// </summary>
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            // Sets the data context so the template bindings resolve against this instance.
            view.DataContext = this;
            // Requires the control's template to be applied already, because the panels are read
            // from it.
            UpdateControlVisibility();
        }

        #region event handler
        /// <summary>
        /// Called when the DetailedExecutionState has changed.
        /// Update all properties
        /// </summary>
        private void OnCurrentDetailedExecutionStateChanged(object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> e)
        {
            RefreshAll();
        }


        /// <summary>
        /// Called when the active document has changed.
        /// Updates the debugger and all elements
        /// </summary>
        private void OnActiveDocumentChanged(object sender, ActiveDocumentChangedEventArgs e)
        {
            // Unsubscribe from the old document before replacing it, so events from a document no
            // longer shown stop refreshing this view.
            if (_activeDocument != null)
            {
                ((Document)_activeDocument).PropertyChanged -= OnActiveDocumentPropertyChanged;
                _activeDocument.CurrentDetailedExecutionStateChanged -= OnCurrentDetailedExecutionStateChanged;
            }

            _activeDocument = e.ActiveDocument as IDocumentDebuggingContext;
            if (_activeDocument != null)
            {
                ((Document)_activeDocument).PropertyChanged += OnActiveDocumentPropertyChanged;
                _activeDocument.CurrentDetailedExecutionStateChanged += OnCurrentDetailedExecutionStateChanged;
            }

            // Called even when the new document is not a debugging context, which collapses both
            // panels.
            UpdateControlVisibility();
            RefreshAll();
        }

        /// <summary>
        /// Called when a property has changed on the document.
        /// Updates all properties
        /// </summary>
        private void OnActiveDocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the last active editor triggers a refresh; other document
            // properties are ignored.
            if (e.PropertyName == "LastActiveEditor")
            {
                RefreshAll();
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Update the visbility for each expander
        /// </summary>
        private void UpdateControlVisibility()
        {
            // Throws when the view is not a DebuggingContextControl or when its template has not
            // been applied yet.
            var view = (DebuggingContextControl)View;

            view.SessionsPanel.Visibility = _activeDocument != null && _activeDocument.UsesSessions ? Visibility.Visible : Visibility.Collapsed;
            view.ThreadsPanel.Visibility = _activeDocument != null && _activeDocument.UsesThreads ? Visibility.Visible : Visibility.Collapsed;
        }


        /// <summary>
        /// Updates all properties
        /// </summary>
        private void RefreshAll()
        {
            // order is important
            NotifyPropertyChanged("Sessions");
            // The collections are raised before the active items so that the bound selectors hold
            // their new items when the selected values arrive.
            NotifyPropertyChanged("Threads");
            NotifyPropertyChanged("CallStack");
            NotifyPropertyChanged("ActiveSession");
            NotifyPropertyChanged("ActiveThread");
            NotifyPropertyChanged("ActiveCallStackElement");
        }
        #endregion

    }
}
