namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>Types of Updates for deployment diagrams</summary>
    internal enum DiagramUpdateDeploymentType
    {
        /// <summary>Addition of Content</summary>
        Add,
        /// <summary>Removal of Content</summary>
        Remove,
        /// <summary>Move of Content, also covers port changes</summary>
        Move,
        /// <summary>Replacement of Custom Component</summary>
        Replace,
    }
}
