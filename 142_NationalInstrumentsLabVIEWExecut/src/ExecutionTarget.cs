/*
 * Base class for the standard dispose pattern: Dispose calls the virtual Dispose(true) and
 * suppresses finalization, so subclasses release resources by overriding Dispose(bool).
 */
using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class ExecutionTarget : IDisposable
    {
        #region IDisposable Members

        /// <summary>
        /// IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {

        }

        #endregion
    }
}
