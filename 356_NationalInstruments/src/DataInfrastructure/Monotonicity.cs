namespace NationalInstruments.DataInfrastructure
{
    /// <summary>The direction in which the samples of a buffer change.</summary>
    public enum Monotonicity
    {
        NonMonotonic = 0,
        Increasing = 1,
        Decreasing = 2,
    }
}
