namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (no part declares it): marks the literal behavior of a digital table literal (DigitalTableBehavior), which the literal view models
    // find among a literal's services and tell apart from the other behaviors.

    /// <summary>
    /// The behavior of a digital table literal.
    /// </summary>
    public interface IDigitalTableBehavior
    {
    }
}
