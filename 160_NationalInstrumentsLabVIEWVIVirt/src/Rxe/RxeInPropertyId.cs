/*
 * Numbers the input properties from 0 to 5 without gaps.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    public enum RxeInPropertyId
    {
        Type = 0,

        Mode = 1,

        RawValue = 2,

        NormalizedValue = 3,

        ScaledValue = 4,

        InvalidData = 5
    }
}
