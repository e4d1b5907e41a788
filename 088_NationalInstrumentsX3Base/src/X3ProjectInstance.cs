namespace NationalInstruments.X3.Base
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows;
    using System.Windows.Documents;
    using NationalInstruments.Composition;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Shell;
    using NationalInstruments.SourceModel.Storage;

    /// <summary>
    /// Encapsulates metadata about how MEF was configured in this context, the shell
    /// loaded in to this context, the project loaded into this context, etc.
    /// </summary>
    public class X3ProjectInstance : IWeakEventListener, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Name of the ProjectFileName property.
        /// </summary>
        public const string ProjectFileNamePropertyName = "ProjectFileName";

        /// <summary>
        /// Name of the ProjectFilePath property.
        /// </summary>
        public const string ProjectFilePathPropertyName = "ProjectFilePath";

        /// <summary>
        /// Used to determine if this object has been disposed yet.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// The storage manager that was in use when we did the
        /// last RefreshProjectFileName.
        /// </summary>
        private IStorageManager _lastStorageManager = null;

        /// <summary>
        /// Field for holding the AdornerDecorator property.
        /// </summary>
        private AdornerDecorator _adornerDecorator;

        /// <summary>
        /// Field for holding the RootVisual property.
        /// </summary>
        private StudioWindow _rootVisual;

        /// <summary>
        /// Field for holding the ProjectFileName property.
        /// </summary>
        private string _projectFileName;

        /// <summary>
        /// Field for holding the ProjectFilePath property.
        /// </summary>
        private string _projectFilePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="X3ProjectInstance"/> class.
        /// </summary>
        /// <param name="studioWindow">The study window.</param>
        public X3ProjectInstance(StudioWindow studioWindow)
        {
            // RootVisual must be set before any export is resolved, because GetExportedValue goes
            // through RootVisual.Host.
            RootVisual = studioWindow;
            AdornerDecorator = new AdornerDecorator();
            AdornerDecorator.Child = RootVisual;

            var documentManager = GetExportedValue<IDocumentManager>();

            // A weak listener keeps the document manager from holding this instance alive.
            // String.Empty subscribes to every property, and ReceiveWeakEvent filters them.
            PropertyChangedEventManager.AddListener(documentManager, this, String.Empty);

            // This subscribes to the current project's storage manager and sets the initial name
            // and path.
            RefreshForNewProject();
        }

        /// <summary>
        /// Called when a new project becomes active.
        /// </summary>
        private void RefreshForNewProject()
        {
            this.ThrowIfDisposed();

            // Unsubscribing from the previous project's storage manager stops its filename changes
            // from reaching this instance.
            if (_lastStorageManager != null)
            {
                PropertyChangedEventManager.RemoveListener(_lastStorageManager, this, String.Empty);
            }

            PropertyChangedEventManager.AddListener(Project.StorageManager, this, String.Empty);

            // The storage manager is remembered so the next project switch can unsubscribe from
            // it.
            this._lastStorageManager = Project.StorageManager;

            RefreshProjectFileName();
        }

        /// <summary>
        /// Gets a boolean indicating whether the currently active project has
        /// dirty changes that have not been saved.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                this.ThrowIfDisposed();
                return Project.TransactionManager.IsDirty;
            }
        }

        /// <summary>
        /// Called when a BackingStorageFilename or ActiveProject property
        /// changes on the IStorageManager or IDocumentManager.
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <returns>True</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            this.ThrowIfDisposed();

            PropertyChangedEventArgs pcea = e as PropertyChangedEventArgs;

            if (pcea != null)
            {
                string propertyName = pcea.PropertyName;

                // Senders are compared by reference against the current managers, so events from
                // any other source are ignored.
                if (sender == DocumentManager && propertyName == "ActiveProject")
                {
                    RefreshForNewProject();
                }

                if (sender == Project.StorageManager && propertyName == "BackingStorageFilename")
                {
                    RefreshProjectFileName();
                }
            }

            // Returning true tells the weak event manager that the event was handled.
            return true;
        }

        /// <summary>
        /// Gets the AdornerDecorator.
        /// </summary>
        /// <value>Project's Adorner Decorator</value>
        public AdornerDecorator AdornerDecorator { get { this.ThrowIfDisposed(); return _adornerDecorator; } private set { this.ThrowIfDisposed(); _adornerDecorator = value; } }

        /// <summary>
        /// Gets the VisualRoot.
        /// </summary>
        /// <value>The visual root.</value>
        public StudioWindow RootVisual { get { this.ThrowIfDisposed(); return _rootVisual; } private set { this.ThrowIfDisposed(); _rootVisual = value; } }

        /// <summary>
        /// Gets the document manager.
        /// </summary>
        /// <value>The document manager.</value>
        public IDocumentManager DocumentManager
        {
            get
            {
                this.ThrowIfDisposed();
                return this.GetExportedValue<IDocumentManager>();
            }
        }

        /// <summary>
        /// Gets the project.
        /// </summary>  
        /// <value>The project.</value>
        public Project Project
        {
            get
            {
                this.ThrowIfDisposed();
                return DocumentManager.ActiveProject;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this project has been saved.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this project has been saved; otherwise, <c>false</c>.
        /// </value>
        public bool HasBeenSaved
        {
            get
            {
                // Only a ZipStorageManager supplies a backing filename; any other storage manager
                // counts as never saved.
                var storageManager = Project.StorageManager as ZipStorageManager;
                var backingFileName = storageManager != null ? storageManager.BackingStorageFilename : null;
                return backingFileName != null;
            }
        }

        /// <summary>
        /// Gets the placeholder file name.
        /// </summary>
        /// <value>The NeverBeenSaved name.</value>
        private string NeverBeenSavedName { get; set; }

        /// <summary>
        /// Set the name to be used by ProjectFileName when HasBeenSaved is false.
        /// </summary>
        /// <param name="name">The name.</param>
        public void SetNeverBeenSavedName(string name)
        {
            this.ThrowIfDisposed();
            NeverBeenSavedName = name;
            // Refreshing here applies the new placeholder at once if the project is unsaved.
            RefreshProjectFileName();
        }

        /// <summary>
        /// Gets the project file name.
        /// </summary>
        /// <value>The project file name.</value>
        public string ProjectFileName
        {
            get
            {
                this.ThrowIfDisposed();
                return _projectFileName;
            }

            set
            {
                this.ThrowIfDisposed();

                // Setting an equal value raises no PropertyChanged.
                if (_projectFileName == value)
                {
                    return;
                }

                _projectFileName = value;
                NotifyPropertyChanged(ProjectFileNamePropertyName);
            }
        }

        /// <summary>
        /// Gets the project file path.
        /// </summary>
        /// <value>The project file path.</value>
        public string ProjectFilePath
        {
            get
            {
                this.ThrowIfDisposed();
                return _projectFilePath;
            }

            set
            {
                this.ThrowIfDisposed();

                if (_projectFilePath == value)
                {
                    return;
                }

                _projectFilePath = value;
                NotifyPropertyChanged(ProjectFilePathPropertyName);
            }
        }

        /// <summary>
        /// Update the ProjectFileName property to match the current file name, or the placeholder
        /// if there is no file name.
        /// </summary>
        private void RefreshProjectFileName()
        {
            this.ThrowIfDisposed();

            var storageManager = Project.StorageManager as ZipStorageManager;
            var backingFileName = storageManager != null ? storageManager.BackingStorageFilename : null;

            if (backingFileName != null)
            {
                // For example, a backing file "C:\Projects\Robot.dat" gives the name "Robot.dat",
                // and the full path becomes ProjectFilePath.
                ProjectFileName = Path.GetFileName(backingFileName);
                ProjectFilePath = backingFileName;
            }
            else
            {
                // An unsaved project shows the placeholder, which stays null until
                // SetNeverBeenSavedName is called.
                ProjectFileName = NeverBeenSavedName;
                ProjectFilePath = null;
            }
        }

        /// <summary>
        /// Fires when the value of a property different from the project 
        /// it is bound to changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies clients that a property value has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            this.ThrowIfDisposed();

            // The handler is copied to a local so that a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Get a type's export from the root shell composition context.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <returns>An exported instance of the type.</returns>
        public T GetExportedValue<T>()
        {
            this.ThrowIfDisposed();
            // After Dispose, the ThrowIfDisposed call above throws before RootVisual is used.
            return this.RootVisual.Host.GetExportedValue<T>();
        }

        /// <summary>
        /// Throw an exception if we've already been disposed.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(this.GetType().ToString());
            }
        }

        /// <summary>
        /// Finalizer for X3ProjectInstance, which just calls Dispose(false)
        /// </summary>
        ~X3ProjectInstance()
        {
            // The finalizer path only marks the instance disposed and leaves managed references
            // alone.
            this.Dispose(false);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// True to release both managed and unmanaged resources; false to release only unmanaged resources
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // This is set first, so a repeated Dispose does nothing and every later member
                // access throws ObjectDisposedException.
                _disposed = true;
                if (disposing)
                {
                    PropertyChangedEventManager.RemoveListener(_rootVisual.Host.GetExportedValue<IDocumentManager>(), this, String.Empty);
                    if (_lastStorageManager != null)
                    {
                        PropertyChangedEventManager.RemoveListener(_lastStorageManager, this, String.Empty);
                        _lastStorageManager = null;
                    }

                    _rootVisual = null;
                }
            }
        }
    }
}
