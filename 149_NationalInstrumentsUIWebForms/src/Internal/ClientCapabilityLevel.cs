// The scripting level of the requesting browser that BrowserHelper detects (written new: declared nowhere in the
// tree; the members are those the controls and scripts compare with). The levels stand in ascending order, as the
// script choices rely on: any browser other than Internet Explorer is Unknown.
namespace NationalInstruments.UI.WebForms.Internal
{
	internal enum ClientCapabilityLevel
	{
		Unknown,
		IExplore4,
		IExplore5,
		IExplore55,
		IExplore6,
		IExplore7,
		IExplore8,
		IExplore9
	}
}
