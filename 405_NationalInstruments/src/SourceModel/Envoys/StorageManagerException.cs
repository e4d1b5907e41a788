using System;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A failure of the storage a project's files are kept in (a file or folder that can't be read, written, created or
    /// deleted), wrapping the exception the file system threw, with the message the user is shown. Written new (declared in
    /// no part of this generation) from its callers in 259/390, 325 and 341, which wrap the file system's exceptions in it
    /// and show its message.
    /// </summary>
    [Serializable]
    public class StorageManagerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StorageManagerException"/> class from the exception the file
        /// system threw.
        /// </summary>
        /// <param name="innerException">The file system's exception.</param>
        public StorageManagerException(Exception innerException)
            : base(innerException?.Message, innerException)
        {
        }

        /// <summary>
        /// Gets the message the user is shown for this failure.
        /// </summary>
        /// <returns>The message.</returns>
        public string GetUserVisibleMessage()
        {
            return GetUserVisibleMessage(InnerException ?? this);
        }

        /// <summary>
        /// Gets the message the user is shown for an exception of the storage: the message of the file system's exception
        /// it wraps (the innermost one a storage exception wraps), else the exception's own.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <returns>The message.</returns>
        public static string GetUserVisibleMessage(Exception exception)
        {
            while (exception is StorageManagerException storageException && storageException.InnerException != null)
            {
                exception = storageException.InnerException;
            }
            return exception?.Message ?? string.Empty;
        }
    }
}
