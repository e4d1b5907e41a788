using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Callback to a delegate that's passed into a TokenizedProperty's Post-property-update handler.
    /// </summary>
    public delegate void PostTransactionExecutor();
}
