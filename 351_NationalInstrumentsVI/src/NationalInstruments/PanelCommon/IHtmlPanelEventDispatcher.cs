using NationalInstruments.Core;
using NationalInstruments.VI.Design;

namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// Event dispatcher
    /// </summary>
    public interface IHtmlPanelEventDispatcher
    {
        /// <summary>
        /// Registers the view model for a specific event using an event identifier.
        /// </summary>
        /// <param name="eventName">event identifier</param>
        /// <param name="viewModel">View model</param>
        void RegisterEventListener(string eventName, IHtmlComponentViewModel viewModel);
    }
}
