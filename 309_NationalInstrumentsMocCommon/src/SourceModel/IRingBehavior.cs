namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (no part declares it): marks the literal behavior of a ring constant (RingBehavior), which the literal
    // view models tell apart from the other behaviors.

    /// <summary>
    /// The behavior of a ring literal.
    /// </summary>
    public interface IRingBehavior
    {
    }
}
