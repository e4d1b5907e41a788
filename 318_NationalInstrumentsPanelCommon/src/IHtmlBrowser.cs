namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// Exposes the two browsers a panel uses, one for design, one for runtime.
    /// </summary>
    public interface IHtmlBrowser
    {
        /// <summary>
        /// Design browser.
        /// </summary>
        Controls.WellaVan DesignBrowser { get; }

        /// <summary>
        /// Runtime browser.
        /// </summary>
        Controls.WellaVan RuntimeBrowser { get; }
    }
}
