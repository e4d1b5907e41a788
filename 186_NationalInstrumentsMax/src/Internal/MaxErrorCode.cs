using System;

namespace NationalInstruments.Max.Internal
{
    /// <summary>
    /// Native status values, as negative ints. CannotOpenFile sets the base, and each following
    /// member without an initializer takes the previous value plus one, so list position is part of
    /// the value: InsufficientPermissions is -2147220479, Timeout, 32 places on, is -2147220448,
    /// and UnsupportedProductMode is -2147220440. Inserting, removing or reordering a member in
    /// that run shifts every later value, and they stop matching the statuses CheckErrorAndThrow
    /// receives. The report codes below are assigned explicitly and run downward from -2147220550
    /// to -2147220560, skipping -2147220555. The two ranges must not overlap, because
    /// MakeErrorCodeString switches on these values and duplicate case labels do not compile. The
    /// invalid-argument status is kept outside this enum, in ExceptionBuilder.
    /// </summary>
    internal enum MaxErrorCode
    {
        /// <summary>
        /// Unable to open the specified file.
        /// Did you specify a valid file path?
        /// </summary>
        CannotOpenFile = -2147220480,

        /// <summary>
        /// One or more files were not accessible due to insufficient permissions.
        /// Are you running as Guest?
        /// </summary>
        InsufficientPermissions,

        /// <summary>
        /// The Object Copier Framework has failed. This rarely happens.
        /// Contact National Instruments for more information.
        /// </summary>
        NceCopierFailed,

        /// <summary>
        /// An unexpected file operation failure has occurred.
        /// This should not be a common occurance.
        /// </summary>
        FileOperationFailed,

        /// <summary>
        /// Some names from one of the product experts collided
        /// with names from another one of the product experts.
        /// </summary>
        NameCollisionError,

        /// <summary>
        /// An unexpected error has occurred. 
        /// </summary>
        UnexpectedError,

        /// <summary>
        /// The product expert requested we give it a stream
        /// to import, but we could not because it did not export a stream.
        /// </summary>
        NceNoStreamError,

        /// <summary>
        /// An error occurred compressing a file.
        /// </summary>
        NceCompressionError,

        /// <summary>
        /// An error occurred reading from a stream.
        /// </summary>
        NceStreamReadError,

        /// <summary>
        /// An error has occurred writing to a stream.
        /// </summary>
        NceStreamWriteError,

        /// <summary>
        /// There was an error seeking to a position in a stream.
        /// </summary>
        NceStreamSeekError,

        /// <summary>
        /// A repository was not ready to be exported.
        /// </summary>
        NceRepositoryNotReady,

        /// <summary>
        /// A file or stream chosen for import is not valid or recognized.
        /// </summary>
        NceRepositoryInvalid,

        /// <summary>
        /// File or stream has a newer format that is not backwards-compatible.
        /// </summary>
        NceRepositoryIncompatible,

        /// <summary>
        /// There are files that could not be imported because we could not
        /// open the import storage for one more more reasons.
        /// </summary>
        NceNoImportStorage,

        /// <summary>
        /// There are files that could not be exported because we could not
        /// create the export storage for one or more reasons.
        /// </summary>
        NceNoExportStorage,

        /// <summary>
        /// The object copier could not be created.
        /// </summary>
        NceNoObjectCopier,

        /// <summary>
        /// A copy operation has already been initiated.
        /// </summary>
        CopyInProgress,

        /// <summary>
        /// The custom file is not used by any of the product experts.
        /// </summary>
        FileNotRecognized,

        /// <summary>
        /// The specified system is not supported by this product.
        /// </summary>
        SystemNotSupported,

        /// <summary>
        /// The specified system is supported, but network errors prevent connection.
        /// </summary>
        SystemNotReachable,

        /// <summary>
        /// Remote system was reached, but product is not installed there.
        /// </summary>
        ProductSoftwareNotInstalled,

        /// <summary>
        /// The product is installed on the remote system, but is too old.
        /// </summary>
        ProductSoftwareTooOld,

        /// <summary>
        /// The product is installed on the remote system, but is too new.
        /// </summary>
        ProductSoftwareTooNew,

        /// <summary>
        /// The import data is too old. The product is not backwards compatible.
        /// </summary>
        DataTooOld,

        /// <summary>
        /// The import data is too new. The product is not forwards compatible.
        /// </summary>
        DataTooNew,

        /// <summary>
        /// If destination flags specify FailIfNoItemsToCopy and there
        /// are no items to copy, we will fail with this error code.
        /// </summary>
        NoItemsToCopy,

        /// <summary>
        /// If destination flags specify FailIfOrphanItems and there
        /// are orphan items, we will fail with this error code.
        /// </summary>
        OrphanItems,

        /// <summary>
        /// Fails with this error if there is atleast one dirty item.
        /// </summary>
        DirtyItems,

        /// <summary>
        /// If destination is a file and FailIfOverwritingFile flag is set, we will
        /// fail with this error code.
        /// </summary>
        FileOverwrite,

        /// <summary>
        /// If the FailIfOverwritingData flag is set and it is determined that
        /// some items will be overwritten, we will fail with this error code.
        /// </summary>
        ItemOverwrite,

        /// <summary>
        /// We will fail with this error code if some items are missing dependencies.
        /// </summary>
        MissingDependency,

        /// <summary>
        /// If the operation times out we will fail with this error code.
        /// </summary>
        Timeout,

        /// <summary>
        /// The user has cancelled the operation.
        /// </summary>
        OperationCanceled,

        /// <summary>
        /// If the flags specify FailIfWarningConflicts and there are warning level
        /// conflicts, we will fail with this error code.
        /// </summary>
        WarningConflicts,

        /// <summary>
        /// This error code will be returned if the copy operation failed because
        /// of a conflict that does not fall into any of the warning level conflicts.
        /// For example, there was a name collision, but none of the names were rewritable.
        /// </summary>
        ErrorConflicts,

        /// <summary>
        /// Some items have errors associated with them that require user input
        /// to correct. Currently only used by the Network Settings product expert
        /// when there are conflicts.
        /// </summary>
        ItemsRequireUserInput,

        /// <summary>
        /// A product is not ready to accept the specified source or
        /// destination, but may become ready in the future.
        /// </summary>
        ProductExpertNotReady,

        /// <summary>
        /// If the FailIfOrphanFiles flag is set and there are orphan files, we will fail.
        /// </summary>
        OrphanFiles,

        /// <summary>
        /// Caller called a non-constant method on an object that is logically constant.
        /// </summary>
        IsConst,

        /// <summary>
        /// Last member of the implicit run, so its value is -2147220440. A new member placed after
        /// it without an initializer would take -2147220439. DirectoryError restarts numbering with
        /// its own initializer, so the report codes keep their values wherever they sit in the
        /// list. Each member here needs a matching case and message in
        /// ExceptionBuilder.MakeErrorCodeString. Without them, the code still throws a
        /// MaxException, but with the generic unknown-error text.
        /// </summary>
        UnsupportedProductMode,

        /// <summary>
        /// Could not generate report because the directory could not be created.
        /// </summary>
        DirectoryError = -2147220550,

        /// <summary>
        /// FailIfOverwritingFile was specified as an option to the report, but a file
        /// already existed at the name provided.
        /// </summary>
        ReportOverwrite = -2147220551,

        /// <summary>
        /// Could not generate report because the output file was marked read-only.
        /// </summary>
        FileReadOnly = -2147220552,

        /// <summary>
        /// report file was not generated because the extension was incorrectly entered.
        /// </summary>
        IncorrectExtension = -2147220553,

        /// <summary>
        /// Unable to find XSL transform required to generate the report.
        /// </summary>
        MissingTransform = -2147220554,

        /// <summary>
        /// Unexpected error occured trying to launch calratix.exe to generate a report.
        /// </summary>
        LaunchFailure = -2147220556,

        /// <summary>
        /// Unable to find NI MAX installed on the OS
        /// </summary>
        NotInstalled = -2147220557,

        /// <summary>
        /// Error running transform to generate report
        /// </summary>
        TransformFailed = -2147220558,

        /// <summary>
        /// NI MAX was unable to connect to the remote system specified.
        /// </summary>
        SystemNotFound = -2147220559,

        /// <summary>
        /// NI MAX was unable to write to the output file specified.
        /// </summary>
        PermissionDenied = -2147220560
    }
}
