/*
 * Numbers comparison operators 0 to 5 in an order unlike Vivm ConditionCode, where EqualTo is 0,
 * not 4.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Comparison Operator conditionCode
    /// </summary>
    public enum RxeConditionCode
    {
        LessThan = 0,
        GreaterThan = 1,
        LessThanOrEqualTo = 2,
        GreaterThanOrEqualTo = 3,
        EqualTo = 4,
        NotEqualTo = 5,
    }
}
