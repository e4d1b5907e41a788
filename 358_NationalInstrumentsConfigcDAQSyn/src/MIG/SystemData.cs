using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Config.cDAQSync.MIG
{
    /// <summary>
    /// Sequential, Unicode layout so the struct can be marshalled; strings are passed as BSTRs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct AsyncJobData
    {
        /// <summary>
        /// Declared as int but marshalled as an unsigned 32-bit value.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public int StructSize;

        /// <summary>
        /// The unique key of the async job on the remote host.
        /// </summary>
        public Guid JobKey;

        /// <summary>
        /// The connection string for the task
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string Connections;

        /// <summary>
        /// The return error code of the async job.  The error code reflects the severity of
        /// <see cref="ErrorDescription"/> and <see cref="ErrorCode"/>.
        /// </summary>
        /// <remarks>
        /// A value of 0 means that there were no warnings and no errors after the task was
        /// started. A positive value indicates that there was a warnings.  A negative value
        /// indicates that there was an error.
        /// </remarks>
        [MarshalAs(UnmanagedType.I4)]
        public int ErrorCode;

        /// <summary>
        /// The warning or error message resulting from the task execution.  This field is empty
        /// if the error code is 0.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string ErrorDescription;

        /// <summary>
        /// Specifies additional information that comes along with the error code/description
        /// that allows for the error to be reported.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string ErrorReportItem;

        /// <summary>
        /// An instance of <see cref="AsyncJobData"/> with default values assigned to all fields.
        /// </summary>
        public static readonly AsyncJobData Empty = new AsyncJobData();

        /// <summary>
        /// Returns true if the AsyncJobData instance has all default fields. Otherwise false.
        /// </summary>
        public bool IsEmpty()
        {
            // Only Connections is checked, so a record with an error code but no connections still
            // counts as empty.
            return string.IsNullOrEmpty(Connections);
        }

        /// <summary>
        /// Returns the string representation of the class.
        /// </summary>
        public override string ToString()
        {
            return string.Format("jobKey: {0}\nconnections: {1}\nErrorCode: {2}\n" +
                                "ErrorDescription: {3}\nErrorReportItem: {4}",
                                JobKey.ToString(), Connections, ErrorCode,
                                ErrorDescription, ErrorReportItem);
        }

        /// <summary>
        /// A helper method for converting a subset of the fields in this class to a DAQmxStatus
        /// instance.
        /// </summary>
        /// <returns>A DAQmxStatus containing the data copied from the AsyncJobData key.</returns>
        public DAQmxStatus ToDAQmxStatus()
        {
            // StructSize is not copied and stays 0.
            return new DAQmxStatus()
            {
                ErrorCode = this.ErrorCode,
                ErrorDescription = this.ErrorDescription,
                ErrorReportItem = this.ErrorReportItem
            };
        }
    }

    /// <summary>
    /// Specifies an error code, description, and other information about current state of the system as
    /// of the point in time that this struct was returned.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DAQmxStatus
    {
        [MarshalAs(UnmanagedType.U4)]
        public int StructSize;

        /// <summary>
        /// The error code of this status structure.  Zero means no error.  Positive
        /// value means a warning.  Negative value means an error occurred.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int ErrorCode;

        /// <summary>
        /// A string property of the class that will hold a description of any errors or warnings that have
        /// occurred.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string ErrorDescription;

        /// <summary>
        /// Specifies information that comes along with the error code/description
        /// that allows for the error to be reported.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string ErrorReportItem;

        /// <summary>
        /// Returns true if the DAQmxStatus instance has all default fields. Otherwise false.
        /// </summary>
        public bool IsEmpty()
        {
            // StructSize is ignored, so this is true even when StructSize is nonzero.
            return this.ErrorCode == 0 && string.IsNullOrEmpty(this.ErrorDescription) && string.IsNullOrEmpty(this.ErrorReportItem);
        }

        /// <summary>
        /// Returns the string representation of the class.
        /// </summary>
        public override string ToString()
        {
            return this.IsEmpty() ?
                    "(empty)" :
                    string.Format("ErrorCode: {0}\nErrorDescription: {1}\nErrorReportItem: {2}",
                                    this.ErrorCode, this.ErrorDescription, this.ErrorReportItem);
        }

        /// <summary>
        /// An instance of <see cref="DAQmxStatus"/> with default values assigned to all fields.
        /// </summary>
        public static readonly DAQmxStatus Empty = default(DAQmxStatus);
    }
}
