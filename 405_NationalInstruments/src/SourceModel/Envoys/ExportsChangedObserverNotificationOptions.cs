using System;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Flags controlling the behavior of an <see cref="IExportsChangedObserver"/>.
    /// </summary>
    [Flags]
    public enum ExportsChangedObserverNotificationOptions
    {
        /// <summary>
        /// There are no flags set for exports changed observer notifications.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Enable "notification batching" for an <see cref="IExportsChangedObserver"/>.
        /// </summary>
        EnableNotificationBatching = 0x1,
    }
}
