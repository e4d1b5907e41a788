using System;
using System.Threading.Tasks;

namespace NationalInstruments.Internal.MAX.Interop
{
    public static partial class AsyncHelpers
    {
        /// <summary>
        /// Always throws, so a caller's code after this call never runs. Only the innermost base
        /// exception is rethrown; any sibling exceptions in the aggregate are dropped.
        /// </summary>
        public static void UnwrapAndThrowException(AggregateException exceptionToUnwrap)
        {
            //  When ExceptionDispatchInfo.Throw is called, it rethrows the exception and adds the stack trace of the asynchronous operation.
            //  This is similar to the .NET 4.5 classes, like Task.GetAwaiter(), which also preserve the stack trace of asynchronous tasks.
            //  Throw the base exception from our aggregate exception, since that is what we expect in most situations.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exceptionToUnwrap.GetBaseException()).Throw();
        }
    }
}
