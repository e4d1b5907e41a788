namespace NationalInstruments.HtmlVI.Server
{
    /// <summary>
    /// Written new (no part declares it): the route of the HTML VI's static resources, which the VI's page
    /// (<see cref="NationalInstruments.HtmlVI.SourceModel.HtmlVIDomModel"/>) links under. Its name is the
    /// controller's class name without "Controller"; only the member the page names.
    /// </summary>
    public static class StaticResourceController
    {
        /// <summary>The route segment the static resources are served under.</summary>
        public const string ControllerName = "StaticResource";
    }
}
