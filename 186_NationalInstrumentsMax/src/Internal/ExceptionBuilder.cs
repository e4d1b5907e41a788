/*
 * Turns the int statuses returned by the native MAX calls into .NET exceptions, and builds the
 * argument exceptions that Configuration throws when it checks its inputs. Configuration passes
 * each native result to CheckErrorAndThrow. Zero and positive values pass through. The
 * invalid-argument status becomes an ArgumentException. Any other negative value becomes a
 * MaxException whose message comes from MakeErrorCodeString and whose ErrorCode keeps the raw
 * status. MakeErrorCodeString casts the status to MaxErrorCode and picks one of the static message
 * strings, or a generic unknown-error text. Every factory returns its exception through the
 * inherited Trace instead of throwing it, so call sites write throw in front of the call.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.Max.Internal
{
    /// <summary>
    /// Every member shown is static, and the factories return exceptions rather than throw them, so
    /// each call site decides where the throw happens.
    /// </summary>
    internal sealed class ExceptionBuilder : ExceptionBuilderBase
    {
        /// <summary>
        /// This value is checked ahead of the MaxErrorCode mapping, so it reaches callers as an
        /// ArgumentException with a fixed message and no numeric code, unlike other failures that
        /// keep their code in MaxException.ErrorCode. It lies above the highest MaxErrorCode value
        /// (-2147220440), so MakeErrorCodeString would otherwise give it the unknown-error text.
        /// </summary>
        public const int MaxErrorInvalidArgument = -2147024809;

        /// <summary>
        /// This function determines if a particular error was considered a failure,
        /// and if so, builds and throws the proper exception.  If the error was
        /// only a warning, nothing is thrown, allowing us to proceed.
        /// </summary>
        /// <param name="status">
        /// Status returned by a PCUser operation
        /// </param>
        public static void CheckErrorAndThrow(int status)
        {
            // Zero and positive statuses skip both branches and the method returns normally, so
            // Copy and GenerateReport finish without an exception for them.
            if (status < 0)
            {
                //if the status matches the value for an invalid argument
                //throw an invalid argument exception instead of a MAX Exception
                if (status == MaxErrorInvalidArgument)
                {
                    // This branch takes priority over the general one, so status -2147024809
                    // yields an ArgumentException even though it is negative.
                    throw InvalidArgument();
                }
                else if (status < 0)
                {
                    // Example: status -2147220480 casts to MaxErrorCode.CannotOpenFile, so the
                    // thrown MaxException has the message "Error opening a file." and ErrorCode
                    // -2147220480.
                    throw MaxError(status);
                }
            }
        }

        #region MAX factory methods

        /// <summary>
        /// Retrieves an exception for a given MAX error code.
        /// </summary>
        /// <param name="error">
        /// The error code to retrieve the exception for.
        /// </param>
        /// <returns></returns>
        public static Exception MaxError(int error)
        {
            // The message depends only on the code, and unnamed codes get the unknown-error text,
            // but the exact status is still kept on the exception built below.
            string message = MakeErrorCodeString(error);
            // The raw status is stored as MaxException.ErrorCode, which GetObjectData also writes
            // during serialization, so callers can branch on the number rather than on the message
            // text.
            return Trace(new MaxException(message, error));
        }

        /// <summary>
        /// Retrieves invalid argument in a natural message format.
        /// </summary>
        public static Exception InvalidArgument()
        {
            // string.Format with no format arguments returns the literal unchanged, and the text
            // is fixed, so every invalid-argument status gives the same message.
            return Trace(new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "One or more of the input arguments is invalid")));
        }

        /// <summary>
        /// Retrieves the argument is empty or null message.
        /// </summary>
        /// <param name="argumentName">
        /// The argument name that is checked for empty or null strings.
        /// </param>
        public static Exception ArgumentEmptyOrNullException(string argumentName)
        {
            // Example: "source" gives "The source argument is empty or null."
            string message = "The " + argumentName + " argument is empty or null.";
            // Configuration throws this before it makes any native call, so no MAX operation
            // starts when a required string is null or empty.
            return Trace(new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, message)));
        }
        #endregion
        #region Error messages

        /// <summary>
        /// Maps a MAX error code to its message.
        /// </summary>
        /// <param name="errorCode">
        /// The error code to describe.
        /// </param>
        private static string MakeErrorCodeString(int errorCode)
        {
            // Casting an int to an enum never fails in C#, so every status reaches either a named
            // case or default. The first block of MaxErrorCode counts up by one from
            // CannotOpenFile = -2147220480, which gives Timeout -2147220448 and
            // UnsupportedProductMode -2147220440. The report codes run from -2147220550 down to
            // -2147220560.
            switch ((MaxErrorCode)errorCode)
            {
                // Case order has no effect because every MaxErrorCode value is distinct. Timeout
                // is simply listed first.
                case MaxErrorCode.Timeout:
                    return TimeoutMessage;
                case MaxErrorCode.CannotOpenFile:
                    return CannotOpenFileMessage;
                case MaxErrorCode.InsufficientPermissions:
                    return InsufficientPermissionsMessage;
                case MaxErrorCode.NceCopierFailed:
                    return NceCopierFailedMessage;
                case MaxErrorCode.FileOperationFailed:
                    return FileOperationFailedMessage;
                case MaxErrorCode.NameCollisionError:
                    return NameCollisionErrorMessage;
                case MaxErrorCode.UnexpectedError:
                    return UnexpectedErrorMessage;
                case MaxErrorCode.NceNoStreamError:
                    return NceNoStreamErrorMessage;
                case MaxErrorCode.NceCompressionError:
                    return NceCompressionErrorMessage;
                case MaxErrorCode.NceStreamReadError:
                    return NceStreamReadErrorMessage;
                case MaxErrorCode.NceStreamWriteError:
                    return NceStreamWriteErrorMessage;
                case MaxErrorCode.NceStreamSeekError:
                    return NceStreamSeekErrorMessage;
                case MaxErrorCode.NceRepositoryNotReady:
                    return NceRepositoryNotReadyMessage;
                case MaxErrorCode.NceRepositoryInvalid:
                    return NceRepositoryInvalidMessage;
                case MaxErrorCode.NceRepositoryIncompatible:
                    return NceRepositoryIncompatibleMessage;
                case MaxErrorCode.NceNoImportStorage:
                    return NceNoImportStorageMessage;
                case MaxErrorCode.NceNoExportStorage:
                    return NceNoExportStorageMessage;
                case MaxErrorCode.NceNoObjectCopier:
                    return NceNoObjectCopierMessage;
                case MaxErrorCode.CopyInProgress:
                    return CopyInProgressMessage;
                case MaxErrorCode.FileNotRecognized:
                    return FileNotRecognizedMessage;
                case MaxErrorCode.SystemNotSupported:
                    return SystemNotSupportedMessage;
                case MaxErrorCode.SystemNotReachable:
                    return SystemNotReachableMessage;
                case MaxErrorCode.ProductSoftwareNotInstalled:
                    return ProductSoftwareNotInstalledMessage;
                case MaxErrorCode.ProductSoftwareTooOld:
                    return ProductSoftwareTooOldMessage;
                case MaxErrorCode.ProductSoftwareTooNew:
                    return ProductSoftwareTooNewMessage;
                case MaxErrorCode.DataTooOld:
                    return DataTooOldMessage;
                case MaxErrorCode.DataTooNew:
                    return DataTooNewMessage;
                case MaxErrorCode.NoItemsToCopy:
                    return NoItemsToCopyMessage;
                case MaxErrorCode.OrphanItems:
                    return OrphanItemsMessage;
                case MaxErrorCode.DirtyItems:
                    return DirtyItemsMessage;
                case MaxErrorCode.FileOverwrite:
                    return FileOverwriteMessage;
                case MaxErrorCode.ItemOverwrite:
                    return ItemOverwriteMessage;
                case MaxErrorCode.MissingDependency:
                    return MissingDependencyMessage;
                case MaxErrorCode.OperationCanceled:
                    return OperationCanceledMessage;
                case MaxErrorCode.WarningConflicts:
                    return WarningConflictsMessage;
                case MaxErrorCode.ErrorConflicts:
                    return ErrorConflictsMessage;
                case MaxErrorCode.ItemsRequireUserInput:
                    return ItemsRequireUserInputMessage;
                case MaxErrorCode.ProductExpertNotReady:
                    return ProductExpertNotReadyMessage;
                case MaxErrorCode.OrphanFiles:
                    return OrphanFilesMessage;
                case MaxErrorCode.IsConst:
                    return IsConstMessage;
                case MaxErrorCode.UnsupportedProductMode:
                    return UnsupportedProductModeMessage;
                case MaxErrorCode.DirectoryError:
                    return DirectoryErrorMessage;
                // The report-generation members have explicit values, so these cases match only
                // those exact numbers, whatever their position in the enum.
                case MaxErrorCode.ReportOverwrite:
                    return ReportOverwriteMessage;
                case MaxErrorCode.FileReadOnly:
                    return FileReadOnlyMessage;
                case MaxErrorCode.IncorrectExtension:
                    return IncorrectExtensionMessage;
                case MaxErrorCode.MissingTransform:
                    return MissingTransformMessage;
                // No member is defined for -2147220555, which lies between MissingTransform and
                // LaunchFailure, so that status reaches the default branch.
                case MaxErrorCode.LaunchFailure:
                    return LaunchFailureMessage;
                case MaxErrorCode.NotInstalled:
                    return NotInstalledMessage;
                case MaxErrorCode.TransformFailed:
                    return TransformFailedMessage;
                case MaxErrorCode.SystemNotFound:
                    return SystemNotFoundMessage;
                case MaxErrorCode.PermissionDenied:
                    return PermissionDeniedMessage;
                // This branch is reached for any status not named in MaxErrorCode, including a
                // member added to the enum without a matching case here.
                default:
                    return UnknownErrorMessage;
            }
        }

        #endregion
        #region Internal constants
        /// <summary>
        /// These messages are selected by MakeErrorCodeString, and each becomes the
        /// Exception.Message of the MaxException built for its code. Editing a string here changes
        /// what every caller sees, without changing any code value.
        /// </summary>
        private static readonly string TimeoutMessage = "The operation timed out.";
        private static readonly string CannotOpenFileMessage = "Error opening a file.";
        private static readonly string InsufficientPermissionsMessage = "The object cannot be accessed because of insufficient permissions.";
        private static readonly string NceCopierFailedMessage = "Error with the object copier.";
        private static readonly string FileOperationFailedMessage = "Error performing a file operation.";
        private static readonly string NameCollisionErrorMessage = "Names from one product expert have collided with another product expert.";
        private static readonly string UnexpectedErrorMessage = "Unexpected error has occurred.";
        private static readonly string NceNoStreamErrorMessage = "The product expert requested its stream for import but we could not give it one because it did not export a stream.";
        private static readonly string NceCompressionErrorMessage = "Error compressing or decompressing file.";
        private static readonly string NceStreamReadErrorMessage = "Error reading from a stream.";
        private static readonly string NceStreamWriteErrorMessage = "Error writing to a stream.";
        private static readonly string NceStreamSeekErrorMessage = "Error seeking to a position in a stream.";
        private static readonly string NceRepositoryNotReadyMessage = "Repository not ready to be exported.";
        private static readonly string NceRepositoryInvalidMessage = "The file or stream chosen to import the repository from is not a valid repository.";
        private static readonly string NceRepositoryIncompatibleMessage = "The repository was exported with a newer version of MAX than what is on the importing machine.";
        private static readonly string NceNoImportStorageMessage = "The import storage could not be opened.";
        private static readonly string NceNoExportStorageMessage = "The export storage could not be created.";
        private static readonly string NceNoObjectCopierMessage = "The object copier could not be created.";
        private static readonly string CopyInProgressMessage = "A copy operation is already in progress.";
        private static readonly string FileNotRecognizedMessage = "The custom file does not belong to a given product expert.";
        private static readonly string SystemNotSupportedMessage = "A specified system is not supported by this product.";
        private static readonly string SystemNotReachableMessage = "A specified system is presumably supported, but network errors prevent connection.";
        private static readonly string ProductSoftwareNotInstalledMessage = "The remote system was reached, but the product is not installed there.";
        private static readonly string ProductSoftwareTooOldMessage = "The product is installed on the remote system, but is too old.";
        private static readonly string ProductSoftwareTooNewMessage = "The product is installed on the remote system, but is too new.";
        private static readonly string DataTooOldMessage = "The import data is too old (product is not backwards compatible with this data).";
        private static readonly string DataTooNewMessage = "The import data is too new (product is not forwards compatible with this data).";
        private static readonly string NoItemsToCopyMessage = "The operation failed because no source items were specified.";
        private static readonly string OrphanItemsMessage = "The operation failed because some items were orphans.";
        private static readonly string DirtyItemsMessage = "The operation failed because some items were in-edit and not saved.";
        private static readonly string FileOverwriteMessage = "The operation failed because it would overwrite a file.";
        private static readonly string ItemOverwriteMessage = "The operation failed because it would overwrite items.";
        private static readonly string MissingDependencyMessage = "The operation failed because of missing dependency items.";
        private static readonly string OperationCanceledMessage = "The operation was canceled by the client.";
        private static readonly string WarningConflictsMessage = "The operation failed because of warning conflicts.";
        private static readonly string ErrorConflictsMessage = "The operation failed because of conflicts, in general.";
        private static readonly string ItemsRequireUserInputMessage = "The operation failed because of unresolved conflicts requiring user input.";
        private static readonly string ProductExpertNotReadyMessage = "A product is not ready to accept the specified source or destination, but may become ready in the future.";
        private static readonly string OrphanFilesMessage = "The operation failed because some files were orphans.";
        private static readonly string IsConstMessage = "Caller called a non-constant method on an object that is logically constant.";

        /// <summary>
        /// This is the fallback text for the default branch. Because the exception still carries
        /// the raw code, ErrorCode is the only way to tell two unknown statuses apart.
        /// </summary>
        private static readonly string UnknownErrorMessage = "Unknown error. Contact National Instruments to report this error.";
        /// <summary>
        /// This message pairs with UnsupportedProductMode, the last implicitly numbered member
        /// (-2147220440). Inserting a member before it in MaxErrorCode would shift its value, and
        /// the native status would no longer match it.
        /// </summary>
        private static readonly string UnsupportedProductModeMessage = "A product does not support the attempted copy mode, such as merge to file.";
        
        /// <summary>
        /// The messages from here down belong to the report codes with explicit values, so
        /// reordering those enum members does not change which number selects which text.
        /// </summary>
        private static readonly string DirectoryErrorMessage = "Error creating directory for report files.";
        /// <summary>
        /// The text names ReportOptions.FailIfOverwritingReport, the only non-default ReportOptions
        /// flag, so renaming that flag leaves this message out of step.
        /// </summary>
        private static readonly string ReportOverwriteMessage = "Report file exists and the ReportOptions.FailIfOverwritingReport flag was set.";
        private static readonly string FileReadOnlyMessage = "Report file is read-only. Unable to generate report.";
        private static readonly string IncorrectExtensionMessage = "Incorrect report file extension provided.";
        private static readonly string MissingTransformMessage = "Unable to find XSL transform to generate report.";
        private static readonly string LaunchFailureMessage = "Unexpected error launching calratix.exe.";
        private static readonly string NotInstalledMessage = "Unable to find NI MAX on the system. Please re-install.";
        private static readonly string TransformFailedMessage = "Error running transform to generate report.";
        private static readonly string SystemNotFoundMessage = "Unable to connect to the specified system. Ensure that the system is online.";
        private static readonly string PermissionDeniedMessage = "Unable to write to file. Permission denied.";

        #endregion
    }
}
