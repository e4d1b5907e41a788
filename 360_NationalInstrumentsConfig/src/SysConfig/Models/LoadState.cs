namespace NationalInstruments.Config.SysConfig.Models
{
    /// <summary>
    /// Indicates if the given model is being loaded, unavailable, simulated or normal
    /// </summary>
    public enum LoadState
    {
        /// <summary>
        /// We are loading the models
        /// </summary>
        Loading,
        /// <summary>
        /// We do not have model values, nor are we in the process of loading / waiting on a response.
        /// For example, accessing wifi props when there is no Wi-Fi device result in Unavailable.
        /// </summary>
        Unavailable,
        /// <summary>
        /// This model was given a simulated value (typically because the model data is still loading,
        /// but we want to show some values...)
        /// </summary>
        Simulated,
        /// <summary>
        /// The normal state of a model after loading has been performed
        /// </summary>
        Normal
    }
}
//end Models
