/*
 * Declares an internal handler signature taking a sender and LastStatusNeedsUpdateEventArgs.
 */
using NationalInstruments;

namespace NationalInstruments.VisaNS.Internal
{
	internal delegate void LastStatusNeedsUpdateEventHandler(
		object sender, 
		LastStatusNeedsUpdateEventArgs e);
}
