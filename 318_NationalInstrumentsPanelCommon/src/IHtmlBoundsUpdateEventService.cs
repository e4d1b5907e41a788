using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// Service for measuring bounds.
    /// </summary>
    public interface IHtmlBoundsUpdateEventService
    {
        /// <summary>
        /// Registers a component for bounds updates.
        /// </summary>
        void RegisterForBoundsUpdates(IHtmlComponentViewModel viewModel);
    }
}
