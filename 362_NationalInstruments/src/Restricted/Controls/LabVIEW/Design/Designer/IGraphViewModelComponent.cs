namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Public interface for accessing the facade for all runtime interactions with a graph.
    /// </summary>
    internal interface IGraphViewModelComponent
    {
        /// <summary>
        /// Gets the owner of this instance.
        /// </summary>
        GraphBaseViewModel GraphOwner { get; set; }

        /// <summary>
        /// Gets the view monitor.
        /// </summary>
        IViewMonitor ViewMonitor { get; }
    }
}
