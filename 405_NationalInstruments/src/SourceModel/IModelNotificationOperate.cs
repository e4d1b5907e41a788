using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Internal operating side of the notification manager: fires events captured by transactions
    /// and purges dead elements so stale registrations don't leak memory.
    /// </summary>
    internal interface IModelNotificationOperate : IModelNotificationManager
    {
        /// <summary>
        /// Fire captured events.
        /// </summary>
        /// <param name="items">Transaction to attempt to operate on.</param>
        void FireEvents(IEnumerable<TransactionItem> items);

        /// <summary>
        /// Purge dead elements so they don't cause memory leaks.
        /// </summary>
        void PurgeDeadElements();
    }
}
