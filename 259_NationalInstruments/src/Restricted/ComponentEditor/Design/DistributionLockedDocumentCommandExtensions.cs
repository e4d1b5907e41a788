using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Extensions for use with the <see cref="IDistributionLockedDocumentCommandParameter"/> interface.
    /// </summary>
    internal static class DistributionLockedDocumentCommandExtensions
    {
        /// <summary>
        /// Returns <see langword="true"/> if any of the lock documents returns <see langword="true"/>
        /// for <see cref="ILockDocument.IsLocked"/>.
        /// </summary>
        /// <param name="commandParameter">The command parameter to use.</param>
        /// <returns>
        /// <see langword="true"/> if any of the lock documents returns <see langword="true"/>
        /// for <see cref="ILockDocument.IsLocked"/>, or <see langword="false"/> otherwise.
        /// </returns>
        public static bool IsLocked(this IDistributionLockedDocumentCommandParameter commandParameter)
        {
            var documentLocks = commandParameter.DocumentLocks;
            // A null lock collection counts as not locked.
            if (documentLocks == null)
            {
                return false;
            }

            // An empty collection gives false. Once one lock reports true, the || skips reading
            // IsLocked on the rest, but enumeration still runs to the end.
            return documentLocks.Aggregate(false, (b, document) => b || document.IsLocked);
        }

        /// <summary>
        /// Gets the document locks from the viewmodel.
        /// </summary>
        /// <typeparam name="T">Viewmodel type param.</typeparam>
        /// <param name="commandParameter">Command parameter for use with <see cref="IDistributionLockedDocumentCommandParameter"/>.</param>
        /// <returns>The document locks.</returns>
        public static IEnumerable<ILockDocument> GetDocumentLocks<T>(this T commandParameter) where T : ViewModelBase, IDistributionLockedDocumentCommandParameter
        {
            // A Model that is not an Element, or a null ServiceScope, gives an empty sequence
            // rather than null. ElementServices itself is not null-checked.
            return (commandParameter.Model as Element)
                ?.ElementServices
                .ServiceScope
                ?.QueryService<ILockDocument>() 
                ?? Enumerable.Empty<ILockDocument>();
        }

        /// <summary>
        /// Handle property changed when the IsLocked value is updated in IDistributionLockedDocumentCommandParameter.
        /// Triggers a command requery to ensure the enabled state of the command matches IsLocked.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="propertyChangedEventArgs">Event args containing the changed property name.</param>
        public static void HandleIsLockedChanged(this ICompositionHost host, object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // nameof(IsLocked) names the extension method above, giving "IsLocked", which matches
            // the property name raised by the view model.
            if (propertyChangedEventArgs.PropertyName == nameof(IsLocked))
            {
                // With no host, the requery happens only when already on the UI thread. On any
                // other thread the change is not acted on here.
                if (host is null)
                {
                    if(PlatformDispatcher.Current.CheckAccess())
                    {
                        CommandExtensions.InvalidateRequerySuggested();
                    }
                }
                else
                {
                    // With a host, the requery is scheduled onto the UI thread when needed and is
                    // not awaited.
                    _ = host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync(
                        nameof(HandleIsLockedChanged),
                        () => CommandExtensions.InvalidateRequerySuggested())
                        .IgnoreAwait2(nameof(HandleIsLockedChanged));
                }
            }
        }
    }
}
