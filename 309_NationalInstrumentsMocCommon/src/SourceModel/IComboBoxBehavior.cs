namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (no part declares it): marks the literal behavior of a combo box constant (ComboBoxBehavior), which the
    // literal view models tell apart from the other behaviors.

    /// <summary>
    /// The behavior of a combo box literal.
    /// </summary>
    public interface IComboBoxBehavior
    {
    }
}
