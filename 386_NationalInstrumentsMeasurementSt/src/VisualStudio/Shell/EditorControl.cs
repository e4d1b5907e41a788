using System;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    /// <summary>
    /// This class implements the <see cref="IVsPersistDocData"/> and
    /// <see cref="IPersistFileFormat"/> interface and serves as a starting
    /// point for implementing a custom editor.
    /// </summary>
    public abstract class EditorControl : UserControl, IVsPersistDocData,
        IPersistFileFormat, IPersist, IVsWindowPane, IVsDocDataFileChangeControl,
        IVsFileChangeEvents, System.IServiceProvider
    {
        /// <summary>
        /// Set once Dispose has run; every COM entry point checks it through ThrowIfDisposed, so
        /// calls arriving after close fail with E_FAIL instead of touching released resources.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Full path of the document this editor owns, used for file-change subscription, source
        /// control queries and RDT lookups. It stays null until the first Load that is not a
        /// reload.
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Reentrancy guard for CanEditFile. While source control is being asked about the file, a
        /// nested Load must not ask again.
        /// </summary>
        private bool _gettingCheckoutStatus;

        /// <summary>
        /// Counts nested IgnoreFileChanges(nonzero) calls. Disk change notifications are dropped
        /// while it is above zero, and it never goes below zero.
        /// </summary>
        private int _changesToIgnore = 0;
        /// <summary>
        /// Delay in milliseconds between a detected disk change and the reload prompt. Bursts of
        /// change events inside this window produce a single prompt.
        /// </summary>
        private const int ReloadTimerInterval = 1000;
        /// <summary>
        /// The only format index this editor supports. InitNew rejects any other index, and
        /// GetCurFile always reports this one.
        /// </summary>
        private const uint Format = 0u;
        private const char EndLine = '\n';

        /// <summary>
        /// Cookie from AdviseFileChange. Zero means there is no active subscription, which is why
        /// unsubscribing returns early when it is zero.
        /// </summary>
        private uint _fileChangeNotifyCookie = 0;

        // Set to true when actually reloading the file.
        private bool _isFileReloading = false;

        /// <summary>
        /// Looked up lazily the first time NotifyDocChanged runs, then cached for later calls.
        /// </summary>
        private IVsRunningDocumentTable _runningDocTable = null;

        /// <summary>
        /// Holds both the managed provider passed to the constructor and the OLE site given later
        /// through SetSite.
        /// </summary>
        private ServiceProvider _serviceProvider = new ServiceProvider();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can show the reload prompt
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer _reloadTimer;
        /// <summary>
        /// Extension that SaveAs and SilentSave append when the target name does not already end
        /// with it.
        /// </summary>
        private string _extension;
        /// <summary>
        /// Set when Load catches an exception. SaveDocData then returns without saving, so a partly
        /// loaded document cannot overwrite the file.
        /// </summary>
        private bool _loadFailed;

        /// <summary>
        /// Returns true if the document has been changed since the state was last
        /// saved.
        /// </summary>
        protected abstract bool IsDirty
        {
            get;
        }

        /// <summary>
        /// Gets the GUID for this editor type.
        /// </summary>
        protected abstract Guid ClassId
        {
            get;
        }

        /// <summary>
        /// Gets the semi-colon separated list of formats supported by this
        /// editor.
        /// </summary>
        protected abstract string FormatList
        {
            get;
        }

        /// <summary>
        /// Loads the file into the custom editor.
        /// </summary>
        protected abstract void LoadFile(string fileName);

        /// <summary>
        /// Saves the file.
        /// </summary>
        protected abstract void SaveFile(string fileName);

        /// <summary>
        /// Displays exception in an easy-to-read format.
        /// </summary>
        protected abstract void HandleException(Exception exception, string suggestion, ErrorType errorType);
        /// <summary>
        /// Initializes a new instance of the <see cref="EditorControl"/> class.
        /// </summary>
        /// <param name="serviceProvider">The <see cref="System.IServiceProvider"/>.</param>
        /// <param name="extension">The file extension for the file type saved by the editor</param>
        protected EditorControl(System.IServiceProvider serviceProvider, string extension)
        {
            // Both arguments are checked before any state is set, so a bad call leaves no
            // half-built control behind.
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            ParameterCheck.ValidateNotEmpty(extension, "extension");

            _serviceProvider.SetServiceProvider(serviceProvider);
            _extension = extension;

            _reloadTimer = new System.Windows.Forms.Timer();
            _reloadTimer.Interval = ReloadTimerInterval;
            // The timer starts disabled. FilesChanged is what enables it.
            _reloadTimer.Tick += new EventHandler(reloadTimer_Tick);
        }

        /// <summary>
        /// Releases all resources used by this <see cref="EditorControl"/>
        /// object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose can be reached from ClosePane, from IVsPersistDocData.Close and from the
            // form itself. This check makes the second and later calls do nothing.
            if (_disposed)
                return;

            if (disposing)
            {
                // Unsubscribes before the _disposed flag is set, because AdviseFileChange calls
                // ThrowIfDisposed and would throw once the flag is true.
                AdviseFileChange(false);
                _reloadTimer.Dispose();
            }

            _disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Throws an <see cref="ObjectDisposedException"/> if
        /// <see langword="Dispose"/> has been called previously.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (_disposed)
                throw new ObjectDisposedException(ToString());
        }

        /// <summary>
        /// Returns <see langword="true"/> if <see cref="LoadFile"/> fails.
        /// </summary>
        protected bool LoadFailed
        {
            get
            {
                return _loadFailed;
            }
        }

        /// <summary>
        /// Indicates whether the data can be saved.
        /// </summary>
        /// <returns><see langword="true"/> if the data can be saved, else
        /// <see langword="false"/>.</returns>
        protected virtual bool CanSave()
        {
            return true;
        }

        /// <summary>
        /// Processes the character that generates the key event.
        /// </summary>
        protected override bool ProcessDialogChar(char charCode)
        {
            try
            {
                ParameterCheck.ValidateChar(charCode, "charCode");
                ThrowIfDisposed();

                //SPACE pressed?
                if ((charCode != ' ') && ProcessMnemonic(charCode))
                {
                    return true;
                }

                return base.ProcessDialogChar(charCode);
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
            }
            return false;
        }

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">The service type to gets. </param>
        public object GetService(Type serviceType)
        {
            ParameterCheck.ValidateNotNull(serviceType, "serviceType");

            // The control's own site is asked first, then the services handed in by the
            // environment.
            object service = base.GetService(serviceType);
            if (service != null)
                return service;

            if (_serviceProvider == null)
                return null;

            return _serviceProvider.GetService(serviceType);
        }

        /// <summary>
        /// Returns the service object for the specified service GUID.
        /// </summary>
        /// <param name="serviceGuid">The service GUID to retrieve.</param>
        /// <returns>The object that provides the service.</returns>
        protected object GetService(Guid serviceGuid)
        {
            // An empty GUID is rejected before any lookup is attempted.
            ParameterCheck.ValidateNotEmpty(serviceGuid, "serviceGuid");

            if (_serviceProvider == null)
                return null;
            
            return _serviceProvider.GetService(serviceGuid);
        }

        /// <summary>
        /// Notifies docking window of data being changed.
        /// </summary>
        private void NotifyDocChanged()
        {
            ThrowIfDisposed();
            
            if (_runningDocTable == null)
                _runningDocTable = GetService(typeof(SVsRunningDocumentTable)) as IVsRunningDocumentTable;

            if (_runningDocTable == null)
                return;

            uint cookie;
            IVsHierarchy pHier;
            uint itemid;
            IntPtr pData;

            // A read lock is taken so the cookie stays valid while the change is reported. It is
            // released after the notification.
            int result = _runningDocTable.FindAndLockDocument(
                (uint)_VSRDTFLAGS.RDT_ReadLock,
                _fileName,
                out pHier, 
                out itemid, 
                out pData, 
                out cookie);

            if (pData != IntPtr.Zero)
                Marshal.Release(pData);

            // ThrowOnFailure only throws for failure codes. S_FALSE means the document is not in
            // the table and is handled just below, so no unlock is attempted for it.
            ErrorHandler.ThrowOnFailure(result);

            if (result == VSConstants.S_FALSE)
                return;

            // Tells other views of this document that it was reloaded, so they refresh from the
            // new data.
            ErrorHandler.ThrowOnFailure(_runningDocTable.NotifyDocumentChanged(cookie, (uint)__VSRDTATTRIB.RDTA_DocDataReloaded));
            ErrorHandler.ThrowOnFailure(_runningDocTable.UnlockDocument((uint)_VSRDTFLAGS.RDT_ReadLock, cookie));
        }

        #region IVsWindowPane implementation

        /// <summary>
        /// Implementation of <see cref="IVsWindowPane.SetSite"/> method.
        /// Provides the pane with an <see cref="Microsoft.VisualStudio.OLE.Interop.IServiceProvider"/> provided
        /// by the environment.
        /// </summary>
        /// <param name="serviceProvider"></param>
        public int SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider serviceProvider)
        {
            try
            {
                ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
                ThrowIfDisposed();
                
                _serviceProvider.SetSite(serviceProvider);
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsWindowPane.TranslateAccelerator"/> method.
        /// Translates accelerator keystrokes into corresponding menu commands in the
        /// Visual Studio main menu.
        /// </summary>
        /// <param name="msg">A pointer to an array of MSG structures.</param>
        public virtual int TranslateAccelerator(MSG[] msg)
        {
            try
            {
                ParameterCheck.ValidateNotNull(msg, "msg");
                ThrowIfDisposed();

                // S_FALSE tells the shell the key was not handled here, so normal command routing
                // continues.
                return VSConstants.S_FALSE;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implements <see cref="IVsWindowPane.SaveViewState"/> method.
        /// </summary>
        /// <param name="stream"></param>
        public virtual int SaveViewState(Microsoft.VisualStudio.OLE.Interop.IStream stream)
        {
            try
            {
                ParameterCheck.ValidateNotNull(stream, "stream");
                ThrowIfDisposed();
                
                // No view state is persisted. The stream is only validated.
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsWindowPane.LoadViewState"/>.
        /// Provides the document's persisted state.
        /// </summary>
        /// <param name="stream">Saved state information.</param>
        public virtual int LoadViewState(Microsoft.VisualStudio.OLE.Interop.IStream stream)
        {
            try
            {
                ParameterCheck.ValidateNotNull(stream, "stream");
                ThrowIfDisposed();
                
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsWindowPane.GetDefaultSize"/>.
        /// This method returns the size the window pane would
        /// like to be when it is re-created
        /// </summary>
        /// <param name="size">A structure that specifies the size of the pane in pixels.</param>
        public virtual int GetDefaultSize(Microsoft.VisualStudio.OLE.Interop.SIZE[] size)
        {
            try
            {
                ParameterCheck.ValidateNotNull(size, "size");
                ThrowIfDisposed();

                // The shell may pass an empty array. Nothing is written in that case.
                if (size.Length >= 1)
                {
                    size[0].cx = Size.Width;
                    size[0].cy = Size.Height;
                }

                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsWindowPane.CreatePaneWindow"/> method.
        /// Instantiates the pane's window at the given location and given size.
        /// </summary>
        /// <param name="parent">The HWND of the parent window, as an out parameter. </param>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        /// <param name="cx">The width around the parent window.</param>
        /// <param name="cy">The hight around the parent window.</param>
        /// <param name="hwnd">Returns the HWND of the newly created window.</param>
        public virtual int CreatePaneWindow(IntPtr parent, int x, int y, int cx, int cy, out IntPtr hwnd)
        {
            hwnd = IntPtr.Zero;
            try
            {
                ParameterCheck.ValidateNotZero(parent, "parent");
                ParameterCheck.ValidateRange(x, Int32.MinValue, Int32.MaxValue, "x");
                ParameterCheck.ValidateRange(y, Int32.MinValue, Int32.MaxValue, "y");
                ParameterCheck.ValidateRange(cx, 0, Int32.MaxValue, "cx");
                ParameterCheck.ValidateRange(cy, 0, Int32.MaxValue, "cy");
                ThrowIfDisposed();
                
                // Reparents the existing control handle under the shell-provided window instead of
                // creating a new window.
                Win32Methods.SetParent(Handle, parent);
                hwnd = Handle;
                // The size is taken as cx by cy. For example, x=10, cx=500 gives a
                // width of 500.
                Size = new Size(cx, cy);
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsWindowPane.ClosePane"/> method.
        /// Instructs the pane to destroy the window that was created.
        /// </summary>
        public virtual int ClosePane()
        {
            try
            {
                // Disposing also unsubscribes from file-change notifications and stops the reload
                // timer.
                Dispose();
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }
        #endregion

        #region IPersist implementation

        /// <summary>
        /// Implementation of <see cref="IPersist.GetClassID"/> method.
        /// Gets the class ID of the persisted object.
        /// </summary>
        /// <param name="classID">GUID of the editor's type.</param>
        int IPersist.GetClassID(out Guid classID)
        {
            classID = Guid.Empty;
            try
            {
                ThrowIfDisposed();

                classID = ClassId;
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        #endregion

        #region IPersistFileFormat implementation

        /// <summary>
        /// Implementation of <see cref="IPersistFileFormat.SaveCompleted"/> method.
        /// Indicates to the object that it can write to its file, and can notify
        /// the client when it is done. 
        /// </summary>
        /// <param name="fileName">Name of the file to open.</param>
        int IPersistFileFormat.SaveCompleted(string fileName)
        {
            try
            {
                // fileName can be null.
                ParameterCheck.NoValidation(fileName, "fileName");
                ThrowIfDisposed();

                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IPersistFileFormat.GetCurFile"/> method.
        /// Gets current working file.
        /// </summary>
        /// <param name="fileName">Set to the full path to the file that is
        /// managed by the object that implements IPersistFileFormat.</param>
        /// <param name="formatIndex">Set to the index in the list of
        /// preferred file formats (IPersistFileFormat::::GetFormatList). </param>
        int IPersistFileFormat.GetCurFile(out string fileName, out uint formatIndex)
        {
            fileName = null;
            formatIndex = 0;

            try
            {
                ThrowIfDisposed();

                // Always reports format 0, the only format this editor supports.
                formatIndex = Format;
                fileName = _fileName;

                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IPersistFileFormat.InitNew"/> method.
        /// Called when the user creates a new file for an existing editor type.
        /// </summary>
        /// <param name="formatIndex">File format to use; corresponds to the order
        /// of the formats returned by the IPersistFileFormat::GetFormatList method.</param>
        int IPersistFileFormat.InitNew(uint formatIndex)
        {
            try
            {
                // The range covers the whole uint domain, so this check never fails. The real
                // check is the comparison with Format that follows.
                ParameterCheck.ValidateRange(formatIndex, 0u, UInt32.MaxValue, "formatIndex");
                ThrowIfDisposed();

                if (formatIndex != Format)
                    throw new ArgumentException(Resources.UnknownFormat);

                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IPersistFileFormat.GetClassID"/> method.
        /// Gets editor type's class ID.
        /// </summary>
        /// <param name="classID">The GUID of the editor's type.</param>
        int IPersistFileFormat.GetClassID(out Guid classID)
        {
            classID = Guid.Empty;
            try
            {
                ThrowIfDisposed();

                ((IPersist)this).GetClassID(out classID);
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IPersistFileFormat.GetFormatList"/> method.
        /// Fills in editor's format list. For each file type supported,
        /// the IPersistFileFormat::GetFormatList method generates a description
        /// string and a filter string. The description string describes the format
        /// -- for example, 'Image(*.bmp)'. The filter string includes a list of
        /// file extensions supported for the type of file specified, with a space
        /// added between each extension -- for example, '*.jpg *.gif *.bmp *.png'.
        /// </summary>
        /// <param name="formatList">The list of formats supported by the editor.</param>
        int IPersistFileFormat.GetFormatList(out string formatList)
        {
            formatList = null;

            try
            {
                ThrowIfDisposed();
                
                formatList = FormatList;
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        #endregion IPersistFileFormat implementation

        #region IPersistFileFormat

        /// <summary>
        /// Implementation of <see cref="IPersistFileFormat.Load"/> method.
        /// Opens the specified file and loads it into the object that
        /// implements IPersistFileFormat.
        /// </summary>
        /// <param name="fileName">Name of the file to open.</param>
        /// <param name="mode">Access mode. The value of mode can be the default value
        /// defined in STGM structure.</param>
        /// <param name="readOnly">Indicates whether to open file in read-only mode. A value of 0 indicates read/write;
        /// a value of 1 indicates read-only.</param>
        int IPersistFileFormat.Load(string fileName, uint mode, int readOnly)
        {
            try
            {
                // fileName can be null when reloading.
                ParameterCheck.NoValidation(fileName, "fileName");
                ParameterCheck.ValidateRange(mode, 0u, UInt32.MaxValue, "mode");
                ParameterCheck.ValidateRange(readOnly, Int32.MinValue, Int32.MaxValue, "readOnly");
                ThrowIfDisposed();

                // Cleared before each attempt, so a successful reload re-enables saving after an
                // earlier failed load.
                _loadFailed = false;
                // A null name means reload the current file, which is only possible once a file
                // has been loaded.
                if (fileName == null)
                {
                    if ((_fileName == null) || !(_fileName.Length > 0))
                    {
                        throw new ArgumentNullException("File name should not be null");
                    }

                }
                bool isReload = false;
                if (fileName == null)
                {
                    isReload = true;
                    fileName = _fileName;
                }
                // If source control refuses the edit, the method returns S_OK and loads nothing.
                // Neither _fileName nor _loadFailed changes.
                if (!CanEditFile(fileName))
                {
                    return VSConstants.S_OK;
                }

                IVsUIShell uiShell = GetService(typeof(SVsUIShell)) as IVsUIShell;
                if (uiShell != null)
                {
                    uiShell.SetWaitCursor();
                }

                // On a first load or a load of a different file, the watch moves from the old file
                // to the new one. A reload keeps the existing subscription and _fileName.
                if (!isReload)
                {
                    AdviseFileChange(false);
                    _fileName = fileName;
                }

                LoadFile(_fileName);

                if (!isReload)
                    AdviseFileChange(true);

                // Runs after LoadFile so that other views see the data that was just loaded.
                NotifyDocChanged();
            }
            catch (Exception e)
            {
                // Errors are reported and recorded in _loadFailed, but the method still returns
                // S_OK, so the shell keeps the window open and saving is blocked instead.
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                _loadFailed = true;
            }
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Implementation of <see cref="IPersistFileFormat.IsDirty"/> method.
        /// Determines whether the given file has changed since it was
        /// last saved or loaded.
        /// </summary>
        /// <param name="isDirty">Set to 0 if the file has not changed since it was last saved or loaded,
        /// and nonzero if it has changed. </param>
        int IPersistFileFormat.IsDirty(out int isDirty)
        {
            isDirty = 0;
            try
            {
                ThrowIfDisposed();

                if (IsDirty)
                    isDirty = 1;
                else
                    isDirty = 0;
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Method IPersistFileFormat.Save allows a client to save a file
        /// without responding to a query. The object does not call
        /// <see cref="IPersistFileFormat.SaveCompleted"/> after the save.
        /// </summary>
        /// <param name="fileName">Name of the file in which to save.</param>
        /// <param name="remember">Indicates whether to modify the current
        /// file to the new file.</param>
        /// <param name="formatIndex">Index of the format from the
        /// preferred format list.</param>
        int IPersistFileFormat.Save(string fileName, int remember, uint formatIndex)
        {
            try
            {
                // fileName can be null.
                ParameterCheck.NoValidation(fileName, "fileName");
                ParameterCheck.ValidateRange(remember, Int32.MinValue, Int32.MaxValue, "remember");
                ParameterCheck.ValidateRange(formatIndex, 0u, UInt32.MaxValue, "formatIndex");
                ThrowIfDisposed();

                // Watching stops while writing so that this editor's own save does not trigger the
                // reload prompt. It resumes afterward.
                AdviseFileChange(false);
                // The cases are: save in place; Save As with remember set, which switches this
                // document to the new name; and Save a Copy, which writes to the new name but
                // keeps the current one.
                if (fileName == null || fileName == _fileName)
                {
                    SaveFile(_fileName);
                }
                else if (remember != 0)
                {
                    _fileName = fileName;
                    SaveFile(_fileName);

                }
                else
                {
                    SaveFile(fileName);
                }

                // If SaveFile throws, this line is skipped and the catch returns E_FAIL, leaving the
                // file unwatched until the next rename, load or save.
                AdviseFileChange(true);
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        #endregion IPersistFileFormat

        #region IVsPersistDocData

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.IsDocDataDirty"/> method.
        /// Returns a value that indicates if the document data is dirty.
        /// EditorControl registers as a document data in the Running Document
        /// Table. Environment can call this method to find out if the document
        /// data is dirty and prompt user to save changes.
        /// </summary>
        /// <param name="dirty">Set to nonzero if the buffer is dirty, otherwise 0.</param>
        int IVsPersistDocData.IsDocDataDirty(out int dirty)
        {
            dirty = 0;

            try
            {
                ThrowIfDisposed();

                return ((IPersistFileFormat)this).IsDirty(out dirty);
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }

        }

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.SaveDocData"/>
        /// Saves the document data.
        /// </summary>
        /// <param name="save">Flags whose values are taken from VSSAVEFLAGS values.</param>
        /// <param name="newDocumentName">Pointer to the file being saved.</param>
        /// <param name="saveCanceled">Nonzero if the save was canceled.</param>
        int IVsPersistDocData.SaveDocData(VSSAVEFLAGS save, out string newDocumentName, out int saveCanceled)
        {
            newDocumentName = null;
            saveCanceled = 0;

            try
            {
                ParameterCheck.NoValidation(save, "save");
                ThrowIfDisposed();

                // After a failed load, saving is reported as successful without writing, so an
                // incomplete document cannot replace the file on disk.
                if (_loadFailed)
                    return VSConstants.S_OK;

                switch (save)
                {
                    case VSSAVEFLAGS.VSSAVE_Save:
                    case VSSAVEFLAGS.VSSAVE_SaveCopyAs:
                        IVsQueryEditQuerySave2 queryEditQuerySave = GetService(typeof(SVsQueryEditQuerySave)) as IVsQueryEditQuerySave2;

                        if (queryEditQuerySave == null)
                            return VSConstants.E_FAIL;
                        else
                        {
                            uint result;
                            // Source control or the shell decides whether the save may go ahead.
                            // The result chooses between skipping, cancelling, saving, or turning
                            // the save into Save As.
                            int hr = queryEditQuerySave.QuerySaveFile(_fileName, 0, null, out result);

                            if (ErrorHandler.Failed(hr))
                                return hr;

                            switch ((tagVSQuerySaveResult)result)
                            {
                                case tagVSQuerySaveResult.QSR_NoSave_Continue:
                                    break;
                                // Cancel only sets saveCanceled and returns S_OK. The caller reads
                                // the flag rather than an error code.
                                case tagVSQuerySaveResult.QSR_NoSave_Cancel:
                                    saveCanceled = 1;
                                    break;
                                case tagVSQuerySaveResult.QSR_SaveOK:
                                    return SaveData(_fileName, save, out newDocumentName, out saveCanceled); ;
                                case tagVSQuerySaveResult.QSR_ForceSaveAs:
                                    // Forced Save As is used when the file cannot be written in
                                    // place, for example when it is read-only.
                                    return SaveData(_fileName, VSSAVEFLAGS.VSSAVE_SaveAs, out newDocumentName, out saveCanceled); ;
                                default:
                                    throw new COMException(Resources.QEQSError);
                            }
                        }
                        break;

                    case VSSAVEFLAGS.VSSAVE_SaveAs:
                    case VSSAVEFLAGS.VSSAVE_SilentSave:
                        // need to possibly modify the extension, so functions like Save As Web Page... work
                        CultureInfo culture = CultureInfo.InvariantCulture;
                        // The comparison ignores case, so a name ending in the extension written
                        // in different letter case is left unchanged. Otherwise the extension is
                        // appended, so "data.txt" with extension ".abc" becomes "data.txt.abc".
                        if (String.Compare(_extension, Path.GetExtension(_fileName), true, culture) != 0)
                        {
                            // This changes _fileName itself before the save, even if the user then
                            // cancels the dialog.
                            _fileName += _extension;
                        }
                        return SaveData(_fileName, save, out newDocumentName, out saveCanceled);

                    default:
                        throw new ArgumentException(Resources.UnsupportedSaveFlag);
                }                
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }

            return VSConstants.S_OK;
        }

        /// <summary>
        /// Saves the document data.
        /// </summary>
        private int SaveData(string fileName, VSSAVEFLAGS save, out string newDocumentName, out int saveCanceled)
        {
            ParameterCheck.ValidateNotNull(fileName, "fileName");
            ParameterCheck.NoValidation(save, "save");
            ThrowIfDisposed();

            newDocumentName = null;
            saveCanceled = 0;

            // Lets a derived editor veto saving. The veto is reported as a cancellation with S_OK,
            // not as an error.
            if (!CanSave())
            {
                saveCanceled = 1;
                return VSConstants.S_OK;
            }

            IVsUIShell uiShell = GetService(typeof(SVsUIShell)) as IVsUIShell;
            if (uiShell == null)
            {
                return VSConstants.E_FAIL;
            }

            // The shell runs the dialog, where one is needed, and the actual write, calling back
            // into IPersistFileFormat.Save on this object.
            return uiShell.SaveDocDataToFile(save, this, fileName, out newDocumentName, out saveCanceled);
        }

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.LoadDocData"/> method.
        /// </summary>
        /// <param name="fileName">Pointer to the file to load. </param>
        int IVsPersistDocData.LoadDocData(string fileName)
        {
            try
            {
                // Unlike Load, this requires an existing file, so a null name cannot reach Load
                // through this path as a reload.
                ParameterCheck.ValidateFileExists(fileName, "fileName");
                ThrowIfDisposed();

                return ((IPersistFileFormat)this).Load(fileName, 0, 0);
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.SetUntitledDocPath"/> method.
        /// Sets an untitled path. EditorControl always stores an absolute file path.
        /// </summary>
        /// <param name="path">The new path to the document.</param>
        int IVsPersistDocData.SetUntitledDocPath(string path)
        {
            try
            {
                // path can be null.
                ParameterCheck.NoValidation(path, "path");
                ThrowIfDisposed();

                // The path argument is ignored. Only the format check from InitNew runs.
                return ((IPersistFileFormat)this).InitNew(Format);
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.GetGuidEditorType"/> method.
        /// Gets the editor type's class ID.
        /// </summary>
        /// <param name="classID">The GUID of the editor's type.</param>
        int IVsPersistDocData.GetGuidEditorType(out Guid classID)
        {
            classID = Guid.Empty;
            try
            {
                ThrowIfDisposed();

                return ((IPersistFileFormat)this).GetClassID(out classID);
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.Close"/> method.
        /// Closes any open streams.
        /// </summary>
        int IVsPersistDocData.Close()
        {
            try
            {
                Dispose();
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.IsDocDataReloadable"/> method.
        /// </summary>
        /// <param name="reloadable">Set to TRUE if the document data can be reloaded. </param>
        int IVsPersistDocData.IsDocDataReloadable(out int reloadable)
        {
            reloadable = 0;
            try
            {
                ThrowIfDisposed();

                // Always reloadable. Reloading goes through ReloadDocData, which calls Load with a
                // null name.
                reloadable = 1;
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.RenameDocData"/> method. It gives user an opportunity to copy any settings
        /// for the previous document to the new document that has a different name.
        /// </summary>
        /// <param name="attribs">Attribute of Running Document</param>
        /// <param name="newHierachy">New hierarchy of document</param>
        /// <param name="newItemID">New item id of document</param>
        /// <param name="newDocumentName">New document name</param>
        int IVsPersistDocData.RenameDocData(uint attribs, IVsHierarchy newHierachy, uint newItemID, string newDocumentName)
        {
            try
            {
                ParameterCheck.ValidateRange(attribs, 0u, UInt32.MaxValue, "attribs");
                ParameterCheck.ValidateNotNull(newHierachy, "newHierachy");
                ParameterCheck.ValidateRange(newItemID, 0u, UInt32.MaxValue, "newItemID");
                ParameterCheck.ValidateNotEmpty(newDocumentName, "newDocumentName");
                ThrowIfDisposed();

                // The order is unsubscribe from the old name, update the name, then subscribe with
                // the new name. AdviseFileChange reads _fileName, so this order must be kept.
                AdviseFileChange(false);
                _fileName = newDocumentName;
                AdviseFileChange(true);
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.ReloadDocData"/> method. In some cases (such as debugging),
        /// if the document is dirty, the environment will call this method to discard 
        /// the modified state of the document. If implemented, this method will
        /// be called instead of <see cref="IPersistFileFormat.Load"/>.
        /// It is called with 0 if the document should be loaded.
        /// This method gets called during the load of a secondary window/frame for
        /// an already existing document.
        /// </summary>
        /// <param name="flags">Access mode.</param>
        int IVsPersistDocData.ReloadDocData(uint flags)
        {
            try
            {
                ParameterCheck.ValidateRange(flags, 0u, UInt32.MaxValue, "flags");
                ThrowIfDisposed();

                // A null name tells Load to reload _fileName without changing the file
                // subscription.
                return ((IPersistFileFormat)this).Load(null, flags, 0);
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsPersistDocData.OnRegisterDocData"/> method.
        /// Stores the document cookie received when the document was registered in
        /// the Running Document Table.
        /// </summary>
        /// <param name="docCookie">The document cookie of the document as it appears in the Running
        /// Document Table (RDT).</param>
        /// <param name="newHierachy">Pointer to the IVsHierarchy interface.</param>
        /// <param name="newItemID">The document item ID of docCookie.</param>
        int IVsPersistDocData.OnRegisterDocData(uint docCookie, IVsHierarchy newHierachy, uint newItemID)
        {
            try
            {
                ParameterCheck.ValidateRange(docCookie, 0u, UInt32.MaxValue, "docCookie");
                ParameterCheck.ValidateNotNull(newHierachy, "newHierachy");
                ParameterCheck.ValidateRange(newItemID, 0u, UInt32.MaxValue, "newItemID");
                ThrowIfDisposed();
                            

                // The cookie is not stored. NotifyDocChanged looks the document up by name
                // instead.
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        #endregion IVsPersistDocData implementation

        #region IVsDocDataFileChangeControl

        /// <summary>
        /// Implementation of <see cref="IVsDocDataFileChangeControl.IgnoreFileChanges"/> method.
        /// Tells the document data what to do if the file is changed outside the
        /// environment.
        /// </summary>
        /// <param name="ignore">Nonzero if document data needs to ignore all OnFileChanges
        /// during following operation. Zero is the document data start listening to
        /// OnFileChanges notification again.</param>
        int IVsDocDataFileChangeControl.IgnoreFileChanges(int ignore)
        {
            try
            {
                ParameterCheck.ValidateRange(ignore, Int32.MinValue, Int32.MaxValue, "ignore");
                ThrowIfDisposed();

                // If we are ignoring the file change, then increment the _changesToIgnore field
                // If we are done ignoring the file change, then decrement the field 
                if (ignore != 0)
                {
                    _changesToIgnore++;
                }
                else
                {
                    // Unbalanced calls to stop ignoring are clamped at zero, so one extra call
                    // cannot leave later changes ignored.
                    if (_changesToIgnore > 0)
                    {
                        _changesToIgnore--;
                    }
                }

                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        #endregion IVsDocDataFileChangeControl

        #region IVsFileChangeEvents

        /// <summary>
        /// Implementation of <see cref="IVsFileChangeEvents.DirectoryChanged"/> method.
        /// </summary>
        /// <param name="directory">The changed directory.</param>
        int IVsFileChangeEvents.DirectoryChanged(string directory)
        {
            try
            {
                ParameterCheck.ValidateDirectoryExists(directory, "directory");

                ThrowIfDisposed();

                // Only the file is watched, so directory events are only validated.
                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IVsFileChangeEvents.FilesChanged"/> method.
        /// </summary>
        /// <param name="numChanges">The count of the changed files.</param>
        /// <param name="file">The changed file.</param>
        /// <param name="change">Indicates the kind of file change.</param>
        int IVsFileChangeEvents.FilesChanged(uint numChanges, string[] file, uint[] change)
        {
            try
            {
                ParameterCheck.ValidateRange(numChanges, 0u, UInt32.MaxValue, "numChanges");
                ParameterCheck.ValidateNotNull(file, "file");
                ParameterCheck.ValidateNotNull(change, "change");
                ThrowIfDisposed();

                // return if numChanges is 0, cannot change.
                if (numChanges == 0)
                {
                    // An empty batch is reported as E_UNEXPECTED, not as a no-op.
                    return VSConstants.E_UNEXPECTED;
                }

                // Do not need to process file change if it is from within the DSE.
                if (_changesToIgnore != 0)
                {
                    return VSConstants.S_OK;
                }

                bool found = false;
                // Only changes to this document's own file count, and only changes to its time or
                // size. The name comparison ignores case and uses the invariant culture.
                for (int i = 0; i < numChanges; i++)
                {
                    CultureInfo culture = CultureInfo.InvariantCulture;
                    if (String.Compare(_fileName, file[i], true, culture) == 0)
                    {
                        uint modifiedFlag = (uint)(_VSFILECHANGEFLAGS.VSFILECHG_Time | _VSFILECHANGEFLAGS.VSFILECHG_Size);
                        if ((change[i] & modifiedFlag) != 0)
                        {
                            found = true;
                        }
                    }
                }

                if (found)
                {
                    // If we are already processing a change, then ignore.
                    if (_reloadTimer.Enabled || _isFileReloading)
                    {
                        return VSConstants.S_OK;
                    }

                    // The prompt is delayed by ReloadTimerInterval, so a burst of writes to the
                    // file settles first.
                    _reloadTimer.Enabled = true;
                }

                return VSConstants.S_OK;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return VSConstants.E_FAIL;
            }
        }
        #endregion IVsFileChangeEvents implementation

        #region Private methods

        /// <summary>
        /// Gets a value indicating whether the file can be edited.
        /// </summary>
        /// <param name="fileName">The file to be edited.</param>
        /// <returns><see langword="true"/> if file can be edited, else
        /// <see langword="false"/>.</returns>
        private bool CanEditFile(string fileName)
        {
            try
            {
                // A file that does not exist fails validation here and is reported, and editing is
                // refused.
                ParameterCheck.ValidateFileExists(fileName, "fileName");
                ThrowIfDisposed();

                if (_gettingCheckoutStatus)
                    return false;

                try
                {
                    // Guard to ensure that we don't reenter when asking 
                    // the RDT to make the file writeable.
                    _gettingCheckoutStatus = true;

                    IVsQueryEditQuerySave2 queryEditQuerySave = GetService(typeof(SVsQueryEditQuerySave)) as IVsQueryEditQuerySave2;

                    if (queryEditQuerySave == null)
                        return false;

                    string[] files = { fileName };

                    uint result;
                    uint outFlags;
                    if (ErrorHandler.Succeeded(queryEditQuerySave.QueryEditFiles(
                                                    0, //rgf
                                                    1, //cFiles
                                                    files, //rgpzsz
                                                    null, //rgrgf
                                                    null, //rgFileInfo
                                                    out result, //pfEditVerdict
                                                    out outFlags))) //prgfMoreInfo
                    {
                        // Only an unconditional EditOK allows the load. Every other verdict, and
                        // any failing HRESULT, refuses it.
                        if (result == (uint)tagVSQueryEditResult.QER_EditOK)
                        {
                            return true;
                        }
                    }
                }
                finally
                {
                    // The flag is cleared even when the query throws, so later edits are not
                    // blocked forever.
                    _gettingCheckoutStatus = false;
                }
                return false;
            }
            catch (Exception e)
            {
                HandleException(e, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
                return false;
            }
        }

        /// <summary>
        /// Starts or stops watching _fileName for time and size changes. Stopping with no cookie
        /// does nothing, and without the file-change service both directions do nothing.
        /// </summary>
        private void AdviseFileChange(bool subscribe)
        {
            ParameterCheck.ValidateBool(subscribe, "subscribe");
            ThrowIfDisposed();

            IVsFileChangeEx fileChange = GetService(typeof(SVsFileChangeEx)) as IVsFileChangeEx;
            if (fileChange == null)
                return;

            if (subscribe == false)
            {
                if (_fileChangeNotifyCookie == 0)
                    return;

                int result = fileChange.UnadviseFileChange(_fileChangeNotifyCookie);
                // The cookie is cleared before the result is checked, so a failed unadvise is
                // never retried with a stale cookie.
                _fileChangeNotifyCookie = 0;
                ErrorHandler.ThrowOnFailure(result);
            }
            else
            {
                uint fileChangeMask = (uint)(_VSFILECHANGEFLAGS.VSFILECHG_Time | _VSFILECHANGEFLAGS.VSFILECHG_Size);
                // This overwrites the cookie without unadvising first. Callers must unsubscribe
                // before subscribing again, or the earlier subscription is lost track of.
                ErrorHandler.ThrowOnFailure(fileChange.AdviseFileChange(_fileName, fileChangeMask, this, out _fileChangeNotifyCookie));
            }
        }

        private void reloadTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                ParameterCheck.ValidateNotNull(sender, "sender");
                ParameterCheck.ValidateNotNull(e, "e");
                ThrowIfDisposed();

                // If not in some modal state, reload the file.
                if (NativeMethods.GetActiveWindow() != IntPtr.Zero)
                {

                    try
                    {
                        _isFileReloading = true;

                        // Turn off reload timer.
                        _reloadTimer.Enabled = false;

                        // Prompt user to reload the file.
                        string message = _fileName + Resources.EditorControl_FileChangedMessage;
                        if (VsMessageBox.Show(this, message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ((IVsPersistDocData)this).ReloadDocData(0);
                        }
                    }
                    finally
                    {
                        // The flag is cleared even if the prompt or the reload throws, so later
                        // changes can still schedule a prompt.
                        _isFileReloading = false;
                    }
                }

            }
            catch (Exception exception)
            {
                HandleException(exception, PublicResources.ContactNationalInstruments, ErrorType.Unknown);
            }
        }

        #endregion Private methods
    }
}
