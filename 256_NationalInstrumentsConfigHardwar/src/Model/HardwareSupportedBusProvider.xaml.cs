/*
 * Defines two plain enums, one for kinds of bus and one for kinds of service, with no logic of
 * their own.
 */
using System.Windows;
namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Values are implicit and count up from zero in declaration order, so inserting or reordering
    /// a member shifts every later value.
    /// </summary>
    public enum BusType
    {
        BuiltInSystem,
        PciPxi,
        Usb,
        Gpib,
        Vxi,
        Serial,
        TcpIp,
        cRio,
        Scxi,
        cDaq,
        SwitchBlock,
        Scc
    }
    /// <summary>
    /// The same implicit numbering from zero applies here.
    /// </summary>
    public enum ServiceType
    {
        mDnsNiTcp,
        mDnsNiRealtime,
        mDnsNorvoLin,
        mDnsNiHttp,
        LocalSystem,
        LocalNetInterface,
        LocalTimeKeeper,
        LocalTimeSource,
        mDnsLxi
    }
}
