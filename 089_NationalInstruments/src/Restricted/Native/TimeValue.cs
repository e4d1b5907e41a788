using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.Native
{
    /// <summary>
    /// Represents a time value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    unsafe public partial class TimeValue : IDisposable
    {
        /// <summary>
        /// Points to a 16-byte native block owned by this instance and freed through
        /// Module1.delete.
        /// </summary>
        private tSSTimeValue* _timeValue;

        /// <summary>
        /// Constructs a TimeValue object from a pointer to the AE TimeValue type.
        /// </summary>
        public TimeValue(tSSTimeValue* timeValue)
        {
            tSSTimeValue* newTimeValue;
            // The native value is 16 bytes, copied below as two 8-byte halves.
            newTimeValue = (tSSTimeValue*)global::Module1.@new(16u);
            bool success = false;
            try
            {
                if (newTimeValue != null)
                {
                    *(Int64 *)((Byte *)newTimeValue + 0) = *(Int64 *)((Byte *)timeValue + 0);
                    *(Int64 *)((Byte *)newTimeValue + 8) = *(Int64 *)((Byte *)timeValue + 8);
                    _timeValue = newTimeValue;
                    success = true;
                }
                else
                {
                    // A null allocation still counts as success here so the finally block skips
                    // delete; the check after it then throws OutOfMemoryException.
                    _timeValue = null;
                    success = true;
                }
            }
            finally
            {
                if (!success)
                {
                    global::Module1.@delete((void *)newTimeValue);
                }
            }
            // Allocation failure is reported only once the try/finally has finished.
            if (_timeValue == null)
            {
                throw new OutOfMemoryException();
            }
        }

        /// <summary>
        /// Constructs a TimeValue object with a default initialization.
        /// </summary>
        public TimeValue()
        {
            tSSTimeValue* newTimeValue;
            // Same 16-byte layout as the copying constructor, with both halves zeroed.
            newTimeValue = (tSSTimeValue*)global::Module1.@new(16u);
            bool success = false;
            try
            {
                if (newTimeValue != null)
                {
                    *(Int64 *)((Byte *)newTimeValue + 0) = 0;
                    *(Int64 *)((Byte *)newTimeValue + 8) = 0;
                    _timeValue = newTimeValue;
                    success = true;
                }
                else
                {
                    _timeValue = null;
                    success = true;
                }
            }
            finally
            {
                if (!success)
                {
                    global::Module1.@delete((void *)newTimeValue);
                }
            }
            if (_timeValue == null)
            {
                throw new OutOfMemoryException();
            }
        }

        ~TimeValue()
        {
            Dispose(false);
        }

        /// <summary>
        /// Clears the field after deleting, so a second Dispose call finds null and does nothing.
        /// </summary>
        private void ReleaseTimeValue()
        {
            tSSTimeValue* timeValue;
            timeValue = _timeValue;
            if (timeValue != null)
            {
                global::Module1.@delete((void *)timeValue);
                _timeValue = null;
            }
        }

        /// <summary>
        /// Runs from the finalizer; unlike ReleaseTimeValue it leaves the field unchanged.
        /// </summary>
        private void FinalizeTimeValue()
        {
            tSSTimeValue* timeValue;
            timeValue = _timeValue;
            if (timeValue != null)
            {
                global::Module1.@delete((void *)timeValue);
            }
        }

        private void Destruct()
        {
            tSSTimeValue* timeValue;
            timeValue = _timeValue;
            if (timeValue != null)
            {
                global::Module1.@delete((void *)timeValue);
            }
        }

        /// <summary>
        /// This function returns a time value as an integer represented in the specified ‘timeUnit’.
        /// </summary>
        public Int32 GetI32ByUnits(TimeUnit timeUnit)
        {
            return GetI32ByUnits(timeUnit, RoundMethod.Truncate);
        }

        /// <summary>
        /// This function returns a time value as an integer represented in the specified ‘timeUnit’.
        /// </summary>
        public Int64 GetI64ByUnits(TimeUnit timeUnit)
        {
            return GetI64ByUnits(timeUnit, RoundMethod.Truncate);
        }

        /// <summary>
        /// This function returns a time value as a floating point number represented in the specified ‘timeUnit’.
        /// </summary>
        public double GetDoubleByUnits(TimeUnit timeUnit)
        {
            // The native call gives seconds, and every unit below is derived from them; for 7200
            // seconds this gives 120 minutes, 2 hours, 7,200,000 milliseconds.
            double tempDouble = global::Module1.getTSSTimeValueAsDoubleSeconds(_timeValue);
            switch (timeUnit)
            {
                case TimeUnit.Seconds:
                    {
                        return tempDouble;
                    }
                case TimeUnit.Minutes:
                    {
                        return tempDouble / 60;
                    }
                case TimeUnit.Hours:
                    {
                        return tempDouble / 3600;
                    }
                case TimeUnit.Days:
                    {
                        // 86400 = 24 × 3600 seconds per day.
                        return tempDouble / 86400;
                    }
                case TimeUnit.Milliseconds:
                    {
                        return tempDouble * 1000;
                    }
                default:
                    {
                        // A TimeUnit outside these five cases throws rather than guessing a scale.
                        throw new InvalidOperationException();
                    }
            }
        }

        /// <summary>
        /// This function returns the whole seconds of the time value.
        /// </summary>
        public long GetWholeSeconds()
        {
            // The whole seconds are read straight from the second 8-byte half of the native value.
            return *(Int64 *)((Byte *)_timeValue + 8);
        }

        /// <summary>
        /// Standard dispose pattern.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Dispose(true) frees the memory and nulls the field; the finalizer path only frees
            // it.
            if (disposing)
            {
                ReleaseTimeValue();
            }
            else
            {
                FinalizeTimeValue();
            }
        }

        /// <summary>
        /// Standard dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once the memory is released, skipping the finalizer keeps it from freeing the same
            // block again.
            GC.SuppressFinalize(this);
        }
    }
}
