namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The view shown in the System Designer.
    /// </summary>
    public enum SystemDesignerViewSelection
    {
        /// <summary>The live view.</summary>
        Live,
        /// <summary>The design view.</summary>
        Design,
    }
}
