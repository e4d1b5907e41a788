namespace NationalInstruments.Core
{
    /// <summary>
    /// A message shown by the debug host.
    /// </summary>
    public interface IDebugMessage
    {
    }
}
