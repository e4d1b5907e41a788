namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies the shape of the meter.
    /// </summary>
    /// <remarks>
    /// Use a MeterArc object to define the dimensions and orientation of read meter or an LCD.
    /// </remarks>
    [System.Serializable]
    public sealed class MeterArc : System.IDisposable
    {
        /// <summary>
        /// Holds a native handle, where IntPtr.Zero means none or already released. The
        /// parameterless constructor leaves it at Zero until MeterArcPtr is set.
        /// </summary>
        private System.IntPtr _meterArc;
        private System.Object _disposeLock = new System.Object();

        internal System.IntPtr MeterArcPtr
        {
            get
            {
                return _meterArc;
            }

            set
            {
                _meterArc = value;
            }
        }

        /// <summary>
        /// Initializes a new <see cref="MeterArc"/> object.
        /// </summary>
        public MeterArc()
        {
        }

        internal void ThrowIfDisposed()
        {
            // Zero counts as disposed, so an arc whose handle was never set also throws
            // ObjectDisposedException.
            if (_meterArc == System.IntPtr.Zero)
            {
                throw new System.ObjectDisposedException("NationalInstruments.Vision.Analysis.MeterArc");
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(MeterArc other)
        {
            // Equality follows the handle, so two wrappers are equal only when they share one.
            // Once released, both hold Zero.
            return other != null && _meterArc == other._meterArc;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((MeterArc)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            return _meterArc.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            return "MeterArc";
        }

        /// <summary>
        /// Frees resources associated with the meter as well as the object itself.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressed after the release, so the finalizer does not run for an arc that was
            // already disposed.
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Releasing and clearing the handle happen under one lock, so concurrent Dispose calls
            // run one after another.
            lock (_disposeLock)
            {
                Internal.VisionDll.imaqDispose(_meterArc);
                _meterArc = System.IntPtr.Zero;
            }
        }

        ~MeterArc()
        {
            // Reached only when Dispose was never called, because Dispose suppresses finalization.
            Dispose(false);
        }
    } // End class - MeterArc
} // End namespace - NationalInstruments.Vision.Analysis
