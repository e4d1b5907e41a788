/*
 * Extends the history buffer contract with a new-value count and an untyped start value.
 */
namespace NationalInstruments.DataValues
{
    internal interface ICommonHistoryBufferState : IHistoryBuffer
    {
        int NewValueCount { get; }

        object StartValue { get; }
    }
}
