using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Handles the gathering of diagnostic info and presenting it to the user via a toast.
    /// </summary>
    public interface IToastNotificationManager
    {
        /// <summary>
        /// All registered toasts.
        /// </summary>
        IEnumerable<ToastNotification> Toasts { get; }

        /// <summary>
        /// All active popups.
        /// </summary>
        IEnumerable<ToastNotificationPopup> Popups { get; }

        /// <summary>
        /// Adds the given collection of Toasts.
        /// </summary>
        public void AddToasts(IEnumerable<ToastNotification> toasts);

        /// <summary>
        /// Removes the specified toast from the collection of toasts.
        /// </summary>
        /// <param name="toasts">The set of toasts to remove.</param>
        public void RemoveToasts(IEnumerable<ToastNotification> toasts);
    }
}
