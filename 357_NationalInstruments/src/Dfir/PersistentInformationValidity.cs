/*
 * Validity of persisted information; the third case is valid, but its dependencies still need
 * checking.
 */
namespace NationalInstruments.Dfir
{
    public enum PersistentInformationValidity
    {
        Valid = 0,
        Invalid = 1,
        ValidButDependenciesNeedToBeChecked = 2,
    }
}
