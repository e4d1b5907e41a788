using System;
using System.ComponentModel;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Contains the Event args for the fetch and measure completed events.
    /// </summary>
    /// <typeparam name="T">The type argument corresponding to the data type of the measurement.</typeparam>
    public sealed class DCPowerMeasurementEventArgs<T> : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Set only in the constructor; holds whatever result came back, even when the operation
        /// failed.
        /// </summary>
        private T _result;

        /// <summary>
        ///  Initializes a new instance of the DCPowerMeasurementEventArgs class.
        /// </summary>
        /// <param name="error">An Exception instance containing error information.</param>
        /// <param name="canceled">A Boolean value indicating whether an operation has been canceled.</param>
        /// <param name="userState">asyncState</param>
        /// <param name="result">The result that is returned.</param>
        /// <exclude />
        public DCPowerMeasurementEventArgs(Exception error, bool canceled, object userState, T result)
            : base(error, canceled, userState)
        {
            _result = result;
        }

        /// <summary>
        /// Gets the "result" of the asynchronous operation, which depends on the actual operation.
        /// </summary>
        public T Result
        {
            get 
            {
                // Throws the stored error, or an exception if the operation was canceled, before
                // the result can be read, so a failed or canceled operation never gives out a
                // default result.
                RaiseExceptionIfNecessary();
                return _result;
            }
        }
    }
}
