/*
 * Has no explicit values, so the members are 0, 1 and 2, and a default-initialized value is
 * WhiteRearConn.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CarrierType
    {
        WhiteRearConn,
        BlackSideConn,
        BlackRearConn
    }
}
