/*
 * Selects read, write or both when opening a UDP multicast connection.
 */
namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal enum UdpMulticastOpenMode
    {
        ReadWrite,
        ReadOnly,
        WriteOnly
    }
}
