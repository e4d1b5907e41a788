/*
 * Describes a log message by its key, its key UID and two coarse labels: how often the message is
 * sent and how large it is.
 */
namespace NationalInstruments.RemoteConfiguration.Wpf.Ceip
{
    internal interface ICeipMessage
    {
        string Key { get; }
        string KeyUid { get; }
        LogMessageFrequency MessageFrequency { get; }
        LogMessageSize MessageSize { get; }
    }

    public enum LogMessageFrequency
    {
        OncePerSession,
        LowFrequency,
        MediumFrequency,
        HighFrequency,
        KeyboardMouseEvents
    }
    public enum LogMessageSize
    {
        Small,
        Medium,
        Large
    }
}
