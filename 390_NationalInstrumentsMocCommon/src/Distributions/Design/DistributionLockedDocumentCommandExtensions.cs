using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Contains extension methods for <see cref="IDistributionLockedDocumentCommandParameter.DocumentLocks"/>
    /// </summary>
    internal static class DistributionLockedDocumentCommandExtensions
    {
        /// <summary>
        /// Returns true if any documents are locked in the command's document lock list.
        /// </summary>
        public static bool IsLocked(this IDistributionLockedDocumentCommandParameter commandParameter)
        {
            var documentLocks = commandParameter.DocumentLocks;
            if (documentLocks == null)
            {
                return false;
            }
            // Aggregate visits every lock even after one is locked; an empty list gives false.
            return documentLocks.Aggregate(false, (b, document) => b || document.IsLocked);
        }

        /// <summary>
        /// Gets the <see cref="IEnumerable{DocumentLock}"/> returned by the <see cref="ILockDocument.QueryService"/> for the <see cref="IDistributionLockedDocumentCommandParameter"/>
        /// </summary>
        public static IEnumerable<ILockDocument> GetDocumentLocks<T>(this T commandParameter)
            where T : ViewModelBase, IDistributionLockedDocumentCommandParameter
        {
            var elementModel = commandParameter.Model as Element;
            // Any missing link (a model that is not an Element, or no service scope) yields an
            // empty sequence instead of null.
            var documentLockService = elementModel?.ElementServices.ServiceScope?.QueryService<ILockDocument>();
            return documentLockService ?? Enumerable.Empty<ILockDocument>();
        }

        /// <summary>
        /// Handles the <see cref="ILockDocument.PropertyChanged"/> and <see cref="ILockDocument.PropertyChanged"/> event and invalidates commands on the locked document's view model
        /// </summary>
        /// <remarks>
        /// Commands are invalidated from the scheduled execution manager to prevent concurrency exceptions when enforcing <see cref="VersionControlCommandExecutionConstraints"/>.
        /// </remarks>
        public static void HandleIsLockedChanged(this ICompositionHost host, object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only IsLocked changes affect command availability; other property changes are
            // ignored.
            if (propertyChangedEventArgs.PropertyName == nameof(ILockDocument.IsLocked))
            {
                if (host != null)
                {
                    var scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
                    // Availability is refreshed on the UI thread through the scheduled activity
                    // manager rather than directly, so the refresh does not run concurrently with
                    // command constraint checks.
                    var activity = scheduledActivityManager.RunUIActivityIfNecessaryAsync(nameof(HandleIsLockedChanged), CommandExtensions.InvalidateRequerySuggested);
                    // The activity is not awaited, so the event handler returns at once and a
                    // failed refresh does not reach the sender.
                    activity.IgnoreAwait(nameof(HandleIsLockedChanged));
                }
                else
                {
                    // With no host to schedule through, commands are refreshed only when already
                    // on the UI thread; a change raised on another thread is not passed on.
                    if (PlatformDispatcher.Current.CheckAccess())
                    {
                        CommandExtensions.InvalidateRequerySuggested();
                    }
                }
            }
        }
    }
}
