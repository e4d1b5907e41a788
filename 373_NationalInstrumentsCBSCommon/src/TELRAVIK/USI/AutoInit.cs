/*
 * Pairs Api.usiInit at construction with Api.usiCleanup in Dispose, so a using block scopes the
 * library.
 */
using System;

namespace TELRAVIK.USI
{
    class AutoInit : IDisposable
    {
        public AutoInit()
        {
            Api.usiInit();
        }

        /// <summary>
        /// The finalizer does nothing, so cleanup happens only when Dispose is called.
        /// </summary>
        ~AutoInit()
        {
        }

        #region IDisposable Members

        public virtual void Dispose()
        {
            Api.usiCleanup();
        }

        #endregion
    }
}
