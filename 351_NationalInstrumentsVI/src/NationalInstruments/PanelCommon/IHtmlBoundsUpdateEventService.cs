using System.Linq;
using NationalInstruments.VI.Design;

namespace NationalInstruments.PanelCommon
{
	/// <summary>
	/// Event dispatcher
	/// </summary>
	public interface IHtmlBoundsUpdateEventService
	{
		/// <summary>
		/// Registers the view model for bounds updates from the HTML
		/// </summary>
		/// <param name="viewModel">View model</param>
		void RegisterForBoundsUpdates(IHtmlComponentViewModel viewModel);
	}
}
