using NationalInstruments.Controls;
using NationalInstruments.PanelCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// browsers for each window mode.
    /// </summary>
    public class HtmlBrowser : IHtmlBrowser
    {
        /// <summary>
        /// Holds one browser for design mode and one for run mode; both come from the constructor
        /// and are never replaced.
        /// </summary>
        private WellaVan _designBrowser;
        private WellaVan _runtimeBrowser;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="designBrowser">Browser for design execution mode</param>
        /// <param name="runtimeBrowser">Browser for runtime execution mode</param>
        public HtmlBrowser(WellaVan designBrowser, WellaVan runtimeBrowser)
        {
            _designBrowser = designBrowser;
            _runtimeBrowser = runtimeBrowser;
        }

        /// <inheritdoc/>
        public WellaVan DesignBrowser
        {
            get { return _designBrowser; }
        }
        /// <inheritdoc/>
        public WellaVan RuntimeBrowser
        {
            get { return _runtimeBrowser; }
        }
    }
}
