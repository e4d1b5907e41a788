using System;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    /// <summary>
    /// Provides controlled access to an editor factory of a Visual Studio package.
    /// </summary>
    public abstract class EditorFactory : ServiceProvider, IVsEditorFactory
    {
        /// <summary>
        /// Gets the name of the editor factory.
        /// </summary>
        protected abstract string Name { get; }

        /// <summary>
        /// Implement this method to create the control for the editor.
        /// </summary>
        /// <returns>Returns the control for the editor.</returns>
        protected abstract EditorControl CreateEditorControl();

        /// <summary>
        /// Initializes a new instance of the EditorFactory class.
        /// </summary>
        /// <param name="serviceProvider">
        /// Provides access to the Visual Studio package.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// serviceProvider is a null reference (Nothing in Visual Basic).
        /// </exception>
        protected EditorFactory(IServiceProvider serviceProvider) : base(serviceProvider)
        {
            // The base constructor has already run with this provider; the check only rejects null
            // after the fact, so a null provider still throws before any editor can be created.
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
        }

        #region IVsEditorFactory Members

        /// <summary>
        /// Creates the document data that represents the instance of the editor.
        /// </summary>
        /// <param name="createDoc">
        /// Flags that control how the editor is created. The values are taken
        /// from the <c>__VSCREATEEDITORFLAGS</c> enumeration.
        /// </param>
        /// <param name="document">
        /// A fully qualified document path.
        /// </param>
        /// <param name="physicalView">
        /// Passed from the project system through <c>IVsProject3.OpenItem</c>.
        /// If no physical view is specified, pass a value of null (Nothing in
        /// Visual Basic).
        /// </param>
        /// <param name="hierachy">
        /// Passed from the project system through <c>IVsProject3.OpenItem</c>.
        /// If the document being opened or created is not part of a
        /// hierarchy, the value of the parameter is a null reference
        /// (Nothing in Visual Basic).
        /// </param>
        /// <param name="itemID">
        /// Passed from the project system through <c>IVsProject3.OpenItem</c>.
        /// The unique identifier for the document that this file is
        /// associated with, from
        /// the <c>Microsoft.VisualStudio.Shell.Interop.__VSITEMID</c>
        /// enumeration.
        /// </param>
        /// <param name="docDataExisting">
        /// A pointer to an <c>IUnknown</c> interface of an open document
        /// data. If this value is null (Nothing in Visual Basic) the function
        /// will create a new document data object. If the document data
        /// object is already created, the caller must pass an existing
        /// document data object. This function does not increase the
        /// reference count of the document data object on behalf of the
        /// caller, and the caller is responsible for releasing the document
        /// data object.
        /// </param>
        /// <param name="docView">
        /// Pointer to an <c>IUnknown</c> interface on an open document data.
        /// This function does not increase the reference count of the
        /// document data object on behalf of the caller, and the caller
        /// is responsible for releasing the document data object.
        /// </param>
        /// <param name="docData">
        /// Pointer to an <c>IUnknown</c> interface on an open document data.
        /// This function does not increase the reference count of the
        /// document data object on behalf of the caller, and the caller
        /// is responsible for releasing the document data object.
        /// </param>
        /// <param name="editorCaption">
        /// When implemented by a derived class, returns to the environment a
        /// caption string to be displayed on the document window tab when the
        /// document has requested an editor.
        /// </param>
        /// <param name="cmdUI">
        /// When implemented by a derived class, returns to the caller a command
        /// ID associated with the logical editor view associated with the
        /// document view, that is returned by
        /// <c>IVsEditorFactory.CreateEditorInstance</c>. The value returned by
        /// <c>pguidCmdUI</c> from
        /// the <c>IVsEditorFactory.CreateEditorInstance</c> method might be
        /// passed later to
        /// <c>IVsUIShell.SetupEditorCommands</c> to indicate which editor menu
        /// commands are applicable and should be set up by the environment.
        /// </param>
        /// <param name="cdw">
        /// When implemented by a derived class, returns a flag to the caller
        /// indicating whether the value returned in <c>pbstrEditorCaption
        /// </c> is read-only. For more information, see
        /// <c>Microsoft.VisualStudio.Shell.Interop._CREATEEDITORFLAGS</c>.
        /// </param>
        /// <returns>
        /// <c>S_OK</c> if the editor was created. <c>E_INVALIDARG</c> if
        /// neither the open-file nor the silent flag is set in
        /// <paramref name="createDoc"/>. <c>VS_E_INCOMPATIBLEDOCDATA</c> if
        /// document data already exists. <c>E_FAIL</c> if creating the editor
        /// failed.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// document is a null reference (Nothing in Visual Basic).
        /// -or- <paramref name="hierachy"/> is a null reference (Nothing in
        /// Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentException">
        /// document is an empty string. -or- <paramref name="docDataExisting"/>
        /// is not a valid pointer.
        /// </exception>
        public int CreateEditorInstance(
            uint createDoc,
            string document,
            string physicalView,
            IVsHierarchy hierachy,
            uint itemID,
            System.IntPtr docDataExisting,
            out System.IntPtr docView,
            out System.IntPtr docData,
            out string editorCaption,
            out Guid cmdUI,
            out int cdw)
        {
            // The range spans the whole uint domain, so every value passes; the call only records
            // that this argument was considered.
            ParameterCheck.ValidateRange(createDoc, 0UL, 4294967295UL, "createDoc");
            ParameterCheck.ValidateNotEmpty(document, "document");
            ParameterCheck.NoValidation(physicalView, "physicalView");
            ParameterCheck.ValidateNotNull(hierachy, "hierachy");
            ParameterCheck.ValidateRange(itemID, 0UL, 4294967295UL, "itemID");
            ParameterCheck.ValidateIntPtr(docDataExisting, "docDataExisting");

            // All out values are set before the try block, so every return path, including
            // E_INVALIDARG and E_FAIL, hands COM defined zero or empty values.
            docView = (System.IntPtr)0;
            docData = (System.IntPtr)0;
            editorCaption = null;
            cmdUI = Guid.Empty;
            cdw = 0;

            try
            {
                // Runs inside the try, so a disposed factory ends up in the shared error handler
                // and returns E_FAIL rather than throwing across the COM boundary.
                ThrowIfDisposed();
                // At least one of the open-file or silent flags must be set; a request with
                // neither, such as a pure new-file request, is refused before any control is
                // created.
                if ((createDoc & (uint)(__VSCREATEEDITORFLAGS.CEF_OPENFILE | __VSCREATEEDITORFLAGS.CEF_SILENT)) == 0)
                    return VSConstants.E_INVALIDARG;

                // Existing document data is never reused. Any non-zero pointer makes the
                // environment try another editor instead of sharing this one's data.
                if (docDataExisting != System.IntPtr.Zero)
                    return VSConstants.VS_E_INCOMPATIBLEDOCDATA;

                // One control serves as both the view and the document data, so the two out
                // pointers refer to the same object.
                EditorControl editorControl = CreateEditorControl();
                // Each GetIUnknownForObject call adds a COM reference, so the caller ends up
                // holding two references, one per out pointer, and must release each.
                docView = Marshal.GetIUnknownForObject(editorControl);
                docData = Marshal.GetIUnknownForObject(editorControl);

                // An empty caption means the tab shows only the document name.
                editorCaption = String.Empty;
            }
            catch (Exception ex)
            {
                // Reported as fatal with a contact suggestion. E_FAIL follows so the environment
                // stops opening the document, and any out values already set remain as written.
                ExceptionHandler.HandleException(this, ex, PublicResources.ContactNationalInstruments, ErrorType.FatalError);
                return VSConstants.E_FAIL;
            }

            return VSConstants.S_OK;
        }

        /// <summary>
        /// Maps a logical view of the document to a physical view supported
        /// by this editor factory.
        /// </summary>
        /// <param name="logicalView">
        /// Pointer to a GUID for the UI designer view of an object, taken from
        /// the <c>Microsoft.VisualStudio.Shell.Interop.__VSLOGICALVIEW</c>
        /// enumeration.
        /// </param>
        /// <param name="physicalView">
        /// When this method returns, contains the requested name of the
        /// physical view of the document. This returned value can be used
        /// by <c>IVsEditorFactory.CreateEditorInstance</c> to open a specific
        /// view. If pbstrPhysicalView is null (Nothing in Visual Basic), the
        /// caller can supply a default view.
        /// </param>
        /// <returns>
        /// S_OK for the primary view. E_NOTIMPL for any other view.
        /// </returns>
        public int MapLogicalView(ref Guid logicalView, out string physicalView)
        {
            ParameterCheck.NoValidation(logicalView, "logicalView");

            // A null physical view stands for the default view, which is the only one this factory
            // offers.
            physicalView = null;
            if (VSConstants.LOGVIEWID_Primary == logicalView)
                return VSConstants.S_OK;

            // Every logical view other than the primary one is refused.
            return VSConstants.E_NOTIMPL;
        }

        /// <summary>
        /// Tells the editor factory to close itself.
        /// </summary>
        /// <returns>
        /// Returns <c>S_OK</c>.
        /// </returns>
        public int Close()
        {
            // we don't hold any root-level editors that we need to free, don't doe anything
            return VSConstants.S_OK;
        }

        #endregion
    }
}
