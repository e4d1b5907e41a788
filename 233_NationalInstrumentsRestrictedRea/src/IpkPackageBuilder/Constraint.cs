/*
 * Ordering relations, numbered from None at 0 to Later at 5.
 */
namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    public enum Constraint
    {
        None = 0,
        Earlier = 1,
        EarlierEqual = 2,
        Equal = 3,
        LaterEqual = 4,
        Later = 5,
    }
}
