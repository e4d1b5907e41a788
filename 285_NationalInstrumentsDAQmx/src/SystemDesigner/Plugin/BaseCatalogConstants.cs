namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Constants the plug-in's catalog display infos build their pack URIs from (written new: the display infos name it
    /// and no part holds it).
    /// </summary>
    public static class BaseCatalogConstants
    {
        /// <summary>
        /// The plug-in's assembly name, the component part of its pack URIs.
        /// </summary>
        public const string PluginName = "NationalInstruments.DAQmx.SystemDesigner.Plugin";
    }
}
