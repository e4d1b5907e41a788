/*
 * Completion data for a service call: the result plus the error, cancelled flag and user state of
 * AsyncCompletedEventArgs. Result can be set only from within this assembly.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.Web.RalmeMex.Base
{
    public class ServiceCompletedArgs<T> : AsyncCompletedEventArgs
    {
        public T Result
        {
            get;
            internal set;
        }

        public ServiceCompletedArgs(T result, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            Result = result;
        }
    }
}
