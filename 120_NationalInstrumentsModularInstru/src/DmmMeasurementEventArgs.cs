using System;
using System.ComponentModel;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Carries the result of an asynchronous measurement together with the
    /// number of points that were actually acquired.
    /// </summary>
    public sealed class DmmMeasurementEventArgs<T> : AsyncCompletedEventArgs
    {
        T _reading;
        int _actualNumberOfPoints;

        public DmmMeasurementEventArgs(Exception error, bool canceled, object userState, T reading, int numberOfPoints)
            : base(error, canceled, userState)
        {
            _reading = reading;
            _actualNumberOfPoints = numberOfPoints;
        }

        /// <summary>
        /// Throws the stored error through RaiseExceptionIfNecessary when the operation failed,
        /// instead of returning a partial reading.
        /// </summary>
        public T Reading
        {
            get
            {
                RaiseExceptionIfNecessary();
                return _reading;
            }
        }

        /// <summary>
        /// Guarded like Reading, so a failed operation's count cannot be read either.
        /// </summary>
        public int ActualNumberOfPoints
        {
            get
            {
                RaiseExceptionIfNecessary();
                return _actualNumberOfPoints;
            }
        }
    }
}
