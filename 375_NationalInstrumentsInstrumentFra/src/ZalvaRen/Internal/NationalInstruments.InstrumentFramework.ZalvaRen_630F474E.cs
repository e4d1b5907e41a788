using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
	/// <summary>Defines strategy used for handing modular instrument driver operations.</summary>
	internal interface IDriverOperationsStrategy
	{
		/// <summary>Uses the specified DriverOperations instance to create a session for the given channel.</summary>
		/// <param name="driverOperations">The DriverOperations instance.</param>
		/// <param name="sourceIdInfo">The source identification information.</param>
		/// <param name="sessionType">The session type specifying whether the session is for measure or source.</param>
		void CreateSessionForChannel (DriverOperations driverOperations, SourceIdentificationInformation sourceIdInfo, SessionType sessionType);

		/// <summary>Passes through to either queries IsOutputEnabled or IsMeasurementEnabled depending on whether the channel is a source or a measurement, respectively.</summary>
		/// <param name="driverOperations">The DriverOperations instance.</param>
		/// <param name="sourceName">The source name.</param>
		/// <returns>A Boolean value indicating whether the channel is enabled.</returns>
		bool QueryChannelEnabled(DriverOperations driverOperations, string sourceName);

		/// <summary>Closes the DriverOperations instance.</summary>
		/// <param name="driverOperations">The DriverOperations management instance being used as context for this operation.</param>
		void Close (DriverOperations driverOperations);

		/// <summary>Clears the configuration of the DriverOperations instance.</summary>
		/// <param name="driverOperations">The DriverOperations instance.</param>
		void ClearConfiguration (DriverOperations driverOperations);

		/// <summary>Starts the DriverOperations instance controlled instrument.</summary>
		/// <param name="driverOperations">The DriverOperations management instance being used as context for this operation.</param>
		void Start(DriverOperations driverOperations);
		
		/// <summary>Stops the DriverOperations instance controlled instrument.</summary>
		/// <param name="driverOperations">The DriverOperations management instance being used as context for this operation.</param>
		void Stop (DriverOperations driverOperations);

		/// <summary>Configures monitor mode with the specified active source.</summary>
		/// <param name="driverOperations">The DriverOperations instance.</param>
		/// <param name="activeSources">A sequence of source names that are active.</param>
		void ConfigureMonitorMode(DriverOperations driverOperations, IEnumerable<string> activeSources);

		/// <summary>Validates existing sessions and opens new ones if they don't exist.</summary>
		/// <param name="driverOperations">The DriverOperations instance.</param>
		void ValidateExistingSessions (DriverOperations driverOperations);
	}
}
