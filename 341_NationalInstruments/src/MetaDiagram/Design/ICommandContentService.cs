namespace NationalInstruments.MetaDiagram.Design
{
    // Written new (declared in no part): 368's RTSI command content service exports itself under it.

    /// <summary>
    /// The contract a command content service (<see cref="CommandContentService"/>) is exported under.
    /// </summary>
    public interface ICommandContentService
    {
    }
}
