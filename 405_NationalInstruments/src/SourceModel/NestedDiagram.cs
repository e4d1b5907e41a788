namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A diagram inside a structure.
    /// </summary>
    public abstract class NestedDiagram : Diagram
    {
    }
}
