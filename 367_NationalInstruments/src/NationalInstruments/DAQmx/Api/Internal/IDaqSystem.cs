namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// The driver's system-level calls (DaqSystem implements it; each copy of this layer names it,
    /// none declares members for it).
    /// </summary>
    internal interface IDaqSystem
    {
    }
}
