/*
 * Numbers output properties 0 to 14 without gaps; Mode is 1 here as in RxeInPropertyId, so the two
 * enums' values overlap.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    public enum RxeOutPropertyId
    {
        Flags = 0,

        Mode = 1,

        Speed = 2,

        ActualSpeed = 3,

        TachCount = 4,

        TachLimit = 5,

        RunState = 6,

        TurnRatio = 7,

        RegMode = 8,

        OverLoad = 9,

        RegPValue = 10,

        RegIValue = 11,

        RegDValue = 12,

        BlockTachCount = 13,

        RotationCount = 14,
    }
}
