namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides methods for constructing a layout for some content
    /// </summary>
    internal interface ILayoutableFactory
    {
        /// <summary>
        /// Provides an ILayoutable that corresponds to the provided LayoutPolicy
        /// </summary>
        ILayoutable Create(LayoutPolicy policy);
    }
}
