namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS
{
    /// <summary>
    /// The DDS core's noise shaping (written from its callers; the core's parameter takes the name).
    /// </summary>
    public enum NoiseShapingMode
    {
        None,
        Phase_Dithering,
        Taylor_Series_Corrected
    }
}
