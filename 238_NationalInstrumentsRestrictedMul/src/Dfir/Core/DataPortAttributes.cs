using System;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// Attributes that are attached to data ports.
	/// Custom attributes are valid if the stringized attributes (e.g. Datatype) are stringized consistently
	/// </summary>
	public class DataPortAttributes : IAttributeCopier<DataPortAttributes>
	{
		/// <summary>
		/// Gets or sets the name of the data port.
		/// </summary>
		public String Name { get; set; }

		#region Attributes

		/// <summary>
		/// Performance: Data Port Width.  Use to get value.
		/// </summary>
		public int Depth { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this is a parameter port.
		/// </summary>
		public bool IsParameterPort { get; set; }

		/// <summary>
		/// Gets or sets the identifier of the parameter the port represents. 
		/// This will be non-empty in case of ports on the dynamic interface diagram.
		/// </summary>
		public ContentId ParameterIdentifier { get; set; }

		#region Hardware

		#region Performance

        /// <summary>
		/// Gets or sets the throughput rate in samples per second.
		/// </summary>
		public int ThroughputInSamplesPerSecond { get; set; }

		#endregion

		#region Simulation

		/// <summary>
		/// Alternative number of tokens per firing (value optimized for the purpose of simulation) to be used.
		/// </summary>
		public ITokenCount SimulationOptimizedTokensPerFiring { get; set; }

		/// <summary>
		/// Gets or sets the simulation input tunnel.
		/// </summary>
		public Tunnel SimulationInputTunnel { get; set; }

		/// <summary>
		/// Gets or sets the simulation output tunnel.
		/// </summary>
		public Tunnel SimulationOutputTunnel { get; set; }

		/// <summary>
		/// Gets or sets the simulation validation source terminal.
		/// </summary>
		public Terminal SimulationValidationSourceTerminal { get; set; }

		#endregion Simulation

		#endregion HDL/Simulation

		#endregion

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <param name="destination">Destination.</param>
		/// <param name="copyInfo">NodeCopy info.</param>
		public void CopyAttributeFieldsTo(DataPortAttributes destination, NodeCopyInfo copyInfo)
		{
			destination.Name = Name;
			destination.Depth = Depth;
			destination.IsParameterPort = IsParameterPort;
			destination.ParameterIdentifier = ParameterIdentifier;
			destination.ThroughputInSamplesPerSecond = ThroughputInSamplesPerSecond;
			// Shared by reference, not cloned.
			destination.SimulationOptimizedTokensPerFiring = SimulationOptimizedTokensPerFiring;
			// Tunnels are remapped into the new graph. A mapping that is not a Tunnel becomes
			// null, and a null source stays null.
			destination.SimulationInputTunnel = SimulationInputTunnel != null ? copyInfo.GetMappingFor(SimulationInputTunnel) as Tunnel: null;
			destination.SimulationOutputTunnel = SimulationOutputTunnel != null ? copyInfo.GetMappingFor(SimulationOutputTunnel) as Tunnel: null;
			// The returned terminal belongs to the copied graph, not the original one.
			destination.SimulationValidationSourceTerminal = SimulationValidationSourceTerminal != null ? copyInfo.GetMappingFor(SimulationValidationSourceTerminal) : null;
		}
	}
}
