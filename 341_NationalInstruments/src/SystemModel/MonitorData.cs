namespace NationalInstruments.SystemModel
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents the class for holding data when hardware monitoring is turned on.
    /// </summary>
    public sealed class MonitorData
    {
        /// <summary>
        /// Gets or sets the CPU data.
        /// </summary>
        public IEnumerable<CpuMonitorData> CpuData { get; set; }

        /// <summary>
        /// Gets or sets the fan data.
        /// </summary>
        public IEnumerable<FanMonitorData> FanData { get; set; }

        /// <summary>
        /// Gets or sets the temperature sensor data.
        /// </summary>
        public IEnumerable<TemperatureSensorMonitorData> TemperatureSensorData { get; set; }

        /// <summary>
        /// Gets or sets the voltage sensor data.
        /// </summary>
        public IEnumerable<VoltageSensorMonitorData> VoltageSensorData { get; set; }

        /// <summary>
        /// Gets or sets the hard drive monitor data.
        /// </summary>
        public IEnumerable<HardDriveMonitorData> HardDriveMonitorData { get; set; }

        /// <summary>
        /// Gets or sets the memory monitor data.
        /// </summary>
        public MemoryMonitorData MemoryMonitorData { get; set; }

        /// <summary>
        /// Gets or sets the power sensor data.
        /// </summary>
        public IEnumerable<PowerSensorMonitorData> PowerSensorData { get; set; }

        /// <summary>
        /// Gets or sets the source of the 10 MHz clock (of a PXI chassis); <see cref="ClockSource.Unknown"/> when not read.
        /// </summary>
        public ClockSource Clock10SourceData { get; set; } = ClockSource.Unknown;
    }
}
