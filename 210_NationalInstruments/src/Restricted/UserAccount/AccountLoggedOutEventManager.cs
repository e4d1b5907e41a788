using System.Windows;

namespace NationalInstruments.Restricted.UserAccount
{
    /// <summary>
    /// A class that implements the WPF weak event callback macro for the NationalInstruments.Restricted.UserAccount.AccountLoggedOut event.
    /// </summary>
    public class AccountLoggedOutEventManager : WeakEventManagerBase<AccountManager, AccountLoggedOutEventManager>
    {
        /// <summary>
        /// When overridden in a derived class, allows the deriving class to do work
        /// needed to begin listening for the event.
        /// </summary>
        ///
        /// <param name="source">The <see cref="T:NationalInstruments.Restricted.UserAccount.AccountManager"></see> object on which the event will be listened for.</param>
        protected override void StartListening(object source)
        {
            // Any source that is not an AccountManager is ignored, so registering a listener on
            // another object type never subscribes to anything.
            AccountManager typedSource = source as AccountManager;
            if (typedSource != null)
            {
                // DeliverEvent forwards to listeners held weakly, so a screen that follows logout
                // is not kept alive by this subscription.
                typedSource.UserAccountLoggedOut += DeliverEvent;
            }
        }

        /// <summary>
        /// When overridden in a derived class, allows the deriving class to do work
        /// needed to stop listening for the event.
        /// </summary>
        ///
        /// <param name="source">The <see cref="T:NationalInstruments.Restricted.UserAccount.AccountManager"></see> object on which the event was being listened for.</param>
        protected override void StopListening(object source)
        {
            // Detaching must mirror StartListening exactly; a source of another type was never
            // subscribed, so there is nothing to remove.
            AccountManager typedSource = source as AccountManager;
            if (typedSource != null)
            {
                // Removing the same DeliverEvent delegate that was added is what lets the manager
                // drop its hold on the source.
                typedSource.UserAccountLoggedOut -= DeliverEvent;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Restricted.UserAccount.AccountLoggedOutEventManager"/> class.
        /// </summary>
        public AccountLoggedOutEventManager()
            : base()
        {
        }
    }
}
