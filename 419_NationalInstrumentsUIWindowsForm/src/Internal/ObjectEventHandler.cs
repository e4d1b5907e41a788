/*
 * Declares a delegate for handlers taking a sender and ToolTipRequestEventArgs arguments.
 */
namespace NationalInstruments.UI.WindowsForms.Internal
{
    internal delegate void ObjectEventHandler(object sender, ToolTipRequestEventArgs e);
}
