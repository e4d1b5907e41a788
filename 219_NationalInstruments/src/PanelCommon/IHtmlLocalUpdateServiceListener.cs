using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// Listens to events from the ILocalUpdateService.
    /// </summary>
    public interface IHtmlLocalUpdateServiceListener
    {
        /// <summary>
        /// This is called to initialize the listener with the update service.
        /// </summary>
        /// <param name="updateService">The update service.</param>
        void InitializeForLocalUpdateService(IHtmlLocalUpdateService updateService);

        /// <summary>
        /// This is called to clean up the listener from any attachment to the update service.
        /// </summary>
        void CleanupLocalUpdateService();
    }
}
