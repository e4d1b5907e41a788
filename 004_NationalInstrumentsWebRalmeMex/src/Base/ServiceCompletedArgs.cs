using System;
using System.IO;
using System.ComponentModel;

namespace NationalInstruments.Web.RalmeMex.Base
{

    /// <summary>
    /// Common read-only arguments used by all native service methods.
    /// </summary>
    /// <typeparam name="T">
    /// The type of result returned by an asynchronous service method.
    /// Typically <see cref="Stream"/>.
    /// </typeparam>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class ServiceCompletedArgs<T> : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Gets backing field for <see cref="Result"/>.
        /// </summary>
        public T Result
        {
            get;
            // Internal setter keeps callers outside the library from replacing the result after
            // completion.
            internal set;
        }

        /// <summary>
        /// Constructs an instance of <see cref="ServiceCompletedArgs{T}"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "cancelled", Justification = "TODO")]
        public ServiceCompletedArgs(T result, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            this.Result = result;
        }

        /// <summary>
        /// Constructs an instance of <see cref="ServiceCompletedArgs{T}"/> that is not cancelled and has no user state.
        /// </summary>
        public ServiceCompletedArgs(T result, Exception error)
            : this(result, error, false, null)
        {
        }
    }
}
