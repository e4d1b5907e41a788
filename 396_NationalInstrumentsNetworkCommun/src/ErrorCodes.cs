using System;
using System.Linq;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    /// <summary>
    /// <para>This class contains the error code constants used in </para>
    /// <para>NationalInstruments.LogosXT</para>
    /// <para>  libraries.    </para>
    /// </summary>   
    public static class ErrorCodes
    {
        /// <summary>
        /// One of the LogosXT libraries was canceled for some
        /// reason.. This can happen in when the LogosXT Asynchronous I/O library
        /// is running.
        /// </summary>        
        public const int	Canceled	=	-1967362026;

        /// <summary>
        /// LogosXT Initialization failure  - can be caused by 
        /// tons of random stuff.
        /// </summary>        
        public const int	InitializationFailure	=	-1967362032;

        /// <summary>
        /// Undocumented code with the same value as the E_NOTIMPL HRESULT (0x80004001), so it can
        /// pass to and from COM unchanged.
        /// </summary>
        public const int NotImplemented	=	-2147467263;

        /// <summary>
        /// A task ( like a user callback)
        /// was not able to execute akcnowledged
        /// in time for this program to proceed.
        /// </summary>        
        public const int Timeout	=	-1967362045;

        /// <summary>
        /// An error has occured in LogosXTPAL that is not easily correctable.
        /// </summary>        
        public const int UnexpectedError	=	-2147467259;

        #region LabVIEW  error codes
        /// <summary>
        /// LabVIEW Error code: Application does not have permission to perform the requested operation.
        /// </summary>        
        public const	int AccessDenied	=	-1967362023;

        /// <summary>
        /// LabVIEW Error code: A generic operating system error occurred.
        /// </summary>        
        public const 	int GenericOSException	=	-1967362016;

        /// <summary>
        /// LabVIEW Error code: A library could not be loaded.
        /// </summary>        
        public const	int LibraryNotLoaded	=	-1967362015;

        /// <summary>
        /// LabVIEW Error code: A LabVIEW module daemon did not start.
        /// </summary>        
        public const 	int ServiceFailure	=	-1967362042;

        /// <summary>
        /// LabVIEW Error code: System or application ran out of stack or heap memory.
        /// </summary>        
        public const	int StackOverflow	=	-1967362043;

        /// <summary>
        /// LabVIEW Error code: Code is trying to use a library or a library function without ever having set
        /// the library name, instanceID pair using RegisterLibrary
        /// </summary>        
        public const	int UnregisteredLibrary	=	-1967362046;

        /// <summary>
        /// LabVIEW Error code: Code is trying to use a library or a library function using the name, instanceID
        /// pair however the library the time was load was a different version.
        /// </summary>        
         public const 	int WrongLibraryVersion	=	-1967362047;

        /// <summary>
        /// LabVIEW Error code: Miscellaneous Generic Errors
        /// BadGuidString	Improper string form for a UUID.
        /// </summary>        
        public const 	int BadGuidString	=	-1967361998;

        /// <summary>
        /// LabVIEW Error code: flex or vardata type mismatch; expected something else.
        /// </summary>        
        public const 	int BadType	=	-1967361997;

        /// <summary>
        /// LabVIEW Error code: Could not find the class associated with the GUID.
        /// </summary>        
        public const	int ClassNotFound	=	-1967362014;

        /// <summary>
        /// LabVIEW Error code: Object with the same id already exists.
        /// </summary>        
        public const	int Duplicate	=	-1967362039;

         /// <summary>
         /// Undocumented code. It sits between InitializationFailure and InvalidOperation in the
         /// same block of values, and no other constant here shares its number.
         /// </summary>
         public const	int InvalidArgument	=	-1967362033;

        /// <summary>
        /// LabVIEW Error code: Contextual implication that the GUID was in the string format when the operation expected a more useful format.
        /// </summary>        
        public const 	int InvalidLocale	=	-1967362012;

        /// <summary>
        /// LabVIEW Error code: Contextual implication that the operation could not perform the requested operation on the data.
        /// For learning what could not be performed exactly, see the kError_InvalidOperationArgument extended error message.
        /// </summary>        
        public const 	int InvalidOperation	=	-1967362034;

        /// <summary>
        /// LabVIEW Error code:Class could not convert the data to a useful representation.
        /// </summary>        
        public const	int InvalidResultType	=	-1967362035;

        /// <summary>
        /// LabVIEW Error code: You have called an operation on a Logos object containing invalid utf16 string, but the operation requires valid utf16.
        /// </summary>        
         public const	int InvalidUtf8Sequence	=	-1967362000;

        /// <summary>
        /// LabVIEW Error code: RegisterLibrary or RegisterFunction has been called more than once without calling UnRegisterLibrary
        /// or UnRegisterFunction.
        /// </summary>        
         public const	int MultipleRegistration	=	-1967362036;

        /// <summary>
        /// LabVIEW Error code: Container could not operate on the specified index or name because it did not exist.
        /// </summary>        
        public const	int Nonexistent	=	-1967362038;

        /// <summary>
        /// LabVIEW Error code: Subclass should not need to re-initialize while there are still objects.
        /// </summary>        
        public const	int NotEmpty	=	-1967362037;

        /// <summary>
        /// LabVIEW Error code: A LogosXT library was unable to find a file.
        /// </summary>        
        public const 	int NotFound	=	-1967362038;

        /// <summary>
        /// LabVIEW Error code: Object with the same id already exists.
        /// </summary>        
        public const 	int ObjectAlreadyExists	=	-1967362039;

        /// <summary>
        /// LabVIEW Error code: Could not find the object specified by the given ID.
        /// </summary>        
        public const 	int ObjectNotFound	=	-1967362040;

         /// <summary>
         /// Same value as BoundExceeded, so a caller that switches on these codes cannot tell the
         /// two apart. A switch with both as case labels will not compile.
         /// </summary>
         public const	int OutOfRange	=	-1967362041;

        /// <summary>
        /// LabVIEW Error code: Syntax error; expected ":" or "::" or "::<integer>" or "::{<guid>}".
        /// </summary>        
         public const	int SyntaxError	=	-1967362044;

        /// <summary>
        /// LabVIEW Error code: Could not convert the method to the proscribed value.
        /// </summary>        
         public const 	int UnableToConvert	=	-1967361996;
        /// <summary>
        /// LabVIEW Error Code: You have successfully called DSGetRefnumInfo using a pointer to a refnum that 
        /// has not yet been initialized.
        /// </summary>        
         public const	int InvalidRefnum	=	-1967362020;
        /// <summary>
        /// LabVIEW Error Code: You have passed a Refnum to a function and the refnum is null.
        /// </summary>        
        public const	int NullRefnum	=	-1967362019;

        /// <summary>
        /// LabVIEW Error code: Internal operation failed because the LogosXT Service ran out of space for
        /// its buffers.
        ///</summary>        
         public const	int BoundExceeded	=	-1967362041;

        /// <summary>
        /// LabVIEW Error code: Internal operation failed because the LogosXT Service might run out of space for
        ///  its outgoing buffer.
        ///</summary>        
         public const	int BufferOverflow	=	-1967362025;

        /// <summary>
        /// LabVIEW Error code: The LogosXT Service ran out of data while attempting to read data from a flex stream.
        ///This error indicates that the LogosXT Service needs to read more data during deserialization
        ///than the flex data contained.
        ///</summary>        
         public const	int BufferUnderflow	=	-1967362022;

        /// <summary>
        /// LabVIEW Error code: The plugin File I/O library encountered a deserialization issue.
        ///</summary>        
         public const	int DeserializationError	=	-1967362028;

        /// <summary>
        /// LabVIEW Error code: End of file reached.
        ///</summary>        
         public const	int EndOfFile	=	-1967362029;

        /// <summary>
        /// LabVIEW Error code: The plugin File I/O library cannot create a new file at a given file path because
        ///something already exists at that file path.
        ///</summary>        
         public const	int FileAlreadyExists	=	-1967362021;

        /// <summary>
        /// LabVIEW Error code: The plugin File I/O library cannot read the file.
        ///</summary>        
         public const	int FileReadFailed	=	-1967362030;

        /// <summary>
        /// LabVIEW Error code: The plugin File I/O library cannot write to the file.
        ///</summary>        
         public const	int FileWriteFailed	=	-1967362031;

        /// <summary>
        /// LabVIEW Error code: An error occurred while advertising a service - such as an asynchronous I/O connection.
        ///</summary>        
         public const	int AdvertiseServiceFailure	=	-1967362024;

        /// <summary>
        /// LabVIEW Error code: A connection opened for communcation has been closed, or closed with an error
        ///</summary>        
         public const	int ConnectionFailure	=	-1967362027;

        /// <summary>
        /// LabVIEW Error code: An operation produced no known value - such as a reference query or get. 
        ///</summary>        
         public const	int NoKnownValue	=	-1967362013;
        #endregion
    }
}
