/*
 * Defines three internal zoom states; None, being zero, is the enum's default value.
 */
namespace NationalInstruments.UI.Internal
{
	internal enum ZoomMode
	{
		None,
		ZoomIn,
		ZoomOut
	}
}
