/*
 * Thrown by ExecutionContextManager when the current run context is aborting; the constructors
 * only forward the message and inner exception to Exception.
 */
using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class AbortVIException : Exception
    {
        public AbortVIException()
        {
        }

        public AbortVIException(string message)
            : base(message)
        {
        }

        public AbortVIException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
