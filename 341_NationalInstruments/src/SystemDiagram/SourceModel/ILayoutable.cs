namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Enables layout of specific content
    /// </summary>
    internal interface ILayoutable
    {
        /// <summary>
        /// Lays all the content within this object given the specified boudn.
        /// </summary> 
        /// <returns>Heigh of the entire ILayoutable</returns>
        float Layout(LayoutableData layoutableData);
    }
}
