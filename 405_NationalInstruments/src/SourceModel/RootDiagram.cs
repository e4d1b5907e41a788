// Written new: the top diagram of a definition (the hierarchy viewer's diagram derives from it).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The top diagram of a definition.
    /// </summary>
    public abstract class RootDiagram : Diagram
    {
    }
}
