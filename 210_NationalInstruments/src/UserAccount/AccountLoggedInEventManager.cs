/*
 * Subscribes DeliverEvent to an AccountManager's UserAccountLoggedIn event when listening starts
 * and removes it when listening stops, so login notifications are handed to DeliverEvent.
 */
namespace NationalInstruments.UserAccount
{
    internal class AccountLoggedInEventManager : WeakEventManagerBase<AccountManager, AccountLoggedInEventManager>
    {
        protected override void StartListening(object source)
        {
            // A source of any other type is ignored.
            if (source is AccountManager am)
            {
                am.UserAccountLoggedIn += DeliverEvent;
            }
        }

        protected override void StopListening(object source)
        {
            if (source is AccountManager am)
            {
                am.UserAccountLoggedIn -= DeliverEvent;
            }
        }
    }
}
