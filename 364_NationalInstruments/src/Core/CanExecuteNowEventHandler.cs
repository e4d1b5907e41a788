/*
 * Delegate signature for handlers that receive a sender and CanExecuteNowEventArgs.
 */
namespace NationalInstruments.Core
{
    public delegate void CanExecuteNowEventHandler(object sender, CanExecuteNowEventArgs e);
}
