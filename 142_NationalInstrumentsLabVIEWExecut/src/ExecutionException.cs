/*
 * Exception for execution errors, such as the recursive call EnterCall rejects; the constructors
 * only forward the message and inner exception.
 */
using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class ExecutionException : Exception
    {
        public ExecutionException()
        {
        }

        public ExecutionException(string message)
            : base(message)
        {
        }

        public ExecutionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
