namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
    /// <summary>
    /// How the FFT inserts its cyclic prefix (written from its callers; saved by name).
    /// </summary>
    public enum CyclicPrefixMode
    {
        Constant
    }
}
