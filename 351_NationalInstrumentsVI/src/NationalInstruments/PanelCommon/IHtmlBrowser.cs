using NationalInstruments.Controls;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// HTML browser interface
    /// </summary>
    public interface IHtmlBrowser
    {
        /// <summary>
        /// Design-time browser
        /// </summary>
        WellaVan DesignBrowser { get; }

        /// <summary>
        /// Run-time browser
        /// </summary>
        WellaVan RuntimeBrowser { get; }
    }
}
