namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The monitor data sections that the PXI items' status buttons ask for.
    /// </summary>
    public static class MonitorDataTypes
    {
        /// <summary>
        /// A chassis's sections: its voltages, temperatures, fans and the source of its 10 MHz clock (the status
        /// dialog's sections that the controllers' <see cref="NationalInstruments.SystemModel.MonitorDataTypes.ControllerMonitoringTypes"/>
        /// leave out, but power, which the dialog does not show).
        /// </summary>
        public const NationalInstruments.SystemModel.MonitorDataTypes Chassis =
            NationalInstruments.SystemModel.MonitorDataTypes.Voltage
            | NationalInstruments.SystemModel.MonitorDataTypes.Temperature
            | NationalInstruments.SystemModel.MonitorDataTypes.Fan
            | NationalInstruments.SystemModel.MonitorDataTypes.Clock10Source;
    }
}
