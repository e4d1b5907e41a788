/*
 * Single-method contract for an object that logs its CEIP data.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.Ceip
{
    internal interface IDAQmxCeipDataLogger
    {
        void LogCeipData();
    }
}
