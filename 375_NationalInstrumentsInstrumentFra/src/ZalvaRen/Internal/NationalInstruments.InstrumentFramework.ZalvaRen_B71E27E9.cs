using System;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using Ivi.Driver;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    /// <summary>Defines strategy used for handling iterative fetch data acquisition.</summary>
    internal interface IFetchStrategy
    {
        /// <summary>Configures the fetch strategy.</summary>
        /// <param name="driverOperations">The DriverOperations instance being used.</param>
        void Configure(DriverOperations driverOperations);

        /// <summary>Starts acquisition.</summary>
        /// <param name="driverOperations">The DriverOperations instance being used.</param>
        void Start(DriverOperations driverOperations);

        /// <summary>Reads a measurement (voltage and amperage).</summary>
        /// <param name="driverOperations">The DriverOperations instance being used.</param>
        /// <param name="sessionName">The session name.</param>
        /// <param name="voltageReadback">An output contains the voltage reading from the channel.</param>
        /// <param name="amperageReadback">An output contains the amperage reading from the channel.</param>	    
        /// <param name="inCompliance">An output contains the value showing if the channel is in compliance at the time of measurement.</param>
        /// <param name="timeStamp">An output contains the timestamp value of the measurement.</param>   
        /// <param name="isReadbackValueObsolete">An output argument indicating whether the voltage and current parameters are old or new; true if they are old; false if they are new.</param>
        /// <returns>A Boolean indicating the value of isReadbackValueObsolete presented as an output parameter.</returns>
        bool Read(DriverOperations driverOperations, string sessionName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp, out bool isReadbackValueObsolete);
    }
}
