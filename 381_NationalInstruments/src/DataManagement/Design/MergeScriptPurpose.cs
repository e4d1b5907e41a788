/*
 * Declares an internal two-value enumeration whose values are Constant and Control.
 */
namespace NationalInstruments.DataManagement.Design
{
    internal enum MergeScriptPurpose
    {
        Constant,
        Control
    }
}
