namespace  NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides the current visibility state of the System Designer.
    /// </summary>
    public interface ISystemDesignerVisibility
    {
        /// <summary>
        /// Gets a value indicating whether to show the System Designer.
        /// </summary>
        bool ShowSystemDesigner { get; }
    }
}
