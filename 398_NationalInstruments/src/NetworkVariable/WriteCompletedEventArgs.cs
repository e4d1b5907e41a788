using System;
using System.Security.Permissions;
using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Provides data for the WriteCompleted event.
    /// </summary>
    public class WriteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="error">
        /// Any error that occurred during WriteCompletedEventArgs data. 
        /// The value of the Error property is null if null or assigned to 
        /// this parameter and no error occurred during the write operation.
        /// </param>
        /// <param name="canceled">false in all cases, as asynchronous write operations cannot be cancelled.</param>
        /// <param name="userState">An object containing application-specific information.</param>
        public WriteCompletedEventArgs(Exception error, bool canceled, object userState)
            : base(error, canceled, userState)
        {
        }
    }
}
