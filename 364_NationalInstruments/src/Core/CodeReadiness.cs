namespace NationalInstruments.Core
{
    /// <summary>
    /// How far along a feature is; a feature is shown to users whose readiness level admits it.
    /// </summary>
    public enum CodeReadiness
    {
        Incomplete = 0,
        Release,
    }
}
