/*
 * Holds method names as string constants, each value spelled like its constant, in blocks split by
 * blank lines: task, read, write, plot and UI calls, then PlotY and PlotYMultiple, then GetLength,
 * then Add and Clear. Being const, every value is compiled into each place that uses it.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal static class CodeMethodName
    {
        public const string AbortTask               = "AbortTask";
        /// <summary>
        /// Invoke and BeginInvoke share the spelling of the Windows Forms Control methods of those
        /// names.
        /// </summary>
        public const string BeginInvoke             = "BeginInvoke";
        public const string CreateEngineeringMode   = "CreateEngineeringMode";
        public const string CreateHexadecimalMode   = "CreateHexadecimalMode";
        public const string GetData                 = "GetData";
        public const string Invoke                  = "Invoke";
        /// <summary>
        /// PlotWaveform and PlotWaveforms, like PlotY and PlotYMultiple below, are single and
        /// multiple forms kept as separate entries.
        /// </summary>
        public const string PlotWaveform            = "PlotWaveform";
        public const string PlotWaveforms           = "PlotWaveforms";

        public const string PlotY                   = "PlotY";
        public const string PlotYMultiple           = "PlotYMultiple";

        public const string Read                    = "Read";
        public const string ReadAsync               = "ReadAsync";
        public const string Refresh                 = "Refresh";
        public const string Run                     = "Run";
        public const string SetData                 = "SetData";
        public const string SetValues               = "SetValues";
        public const string StartRead               = "StartRead";
        public const string StartTask               = "StartTask";
        public const string StartWrite              = "StartWrite";
        public const string StopRead                = "StopRead";
        public const string StopTask                = "StopTask";
        public const string StopWrite               = "StopWrite";
        public const string UpdateUI                = "UpdateUI";
        public const string Write                   = "Write";
        public const string WriteAsync              = "WriteAsync";

        /// <summary>
        /// GetLength shares its spelling with the Array method that takes a dimension index.
        /// </summary>
        public const string GetLength               = "GetLength";

        /// <summary>
        /// Add and Clear share the spelling of the usual collection methods.
        /// </summary>
        public const string Add = "Add";
        public const string Clear = "Clear";

    }
}
