/*
 * Subscribes DeliverEvent to an AccountManager's UserAccountLoggedOut event when listening starts
 * and removes it when listening stops, so logout notifications are handed to DeliverEvent.
 */
namespace NationalInstruments.UserAccount
{
    internal class AccountLoggedOutEventManager : WeakEventManagerBase<AccountManager, AccountLoggedOutEventManager>
    {
        protected override void StartListening(object source)
        {
            // A source of any other type is ignored.
            if (source is AccountManager am)
            {
                am.UserAccountLoggedOut += DeliverEvent;
            }
        }

        protected override void StopListening(object source)
        {
            if (source is AccountManager am)
            {
                am.UserAccountLoggedOut -= DeliverEvent;
            }
        }
    }
}
