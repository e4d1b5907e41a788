using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

using System.Collections.Generic;
using NationalInstruments.Fpga.IP;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT
{
	/// <summary>
	/// Helper class which sets the details of version 4 of the DFT.
	/// </summary>
	public class Dft4NodeHelper : DftNodeHelper
	{
		/// <summary>
		/// Inits a new instance of the <see cref="Dft4NodeHelper"/> class.
		/// </summary>
		/// <param name="node"> The node to operate on.</param>
		/// <param name="device"> The target's device specification.</param>
		public Dft4NodeHelper(DftNode node, NationalInstruments.Fpga.Dfir.DeviceCharacteristics device)
			: base(node, device)
		{
		}

		/// <summary>
		/// Get the XilinxIpComponent for DFT-4.
		/// This deliberately contains all coregens parameters and ports, even if currently hardcoded, because
		/// someday we want to be able to instantiate a CMox and generate these lists ourselves.
		/// </summary>
		/// <param name="ipParameters"> The list of parameters to be passed into this resource.</param>
		/// <param name="componentPorts"> The list of connector ports this resource requires.</param>
		/// <param name="executionTime"> The duration of one execution of this resource in ticks.</param>
		/// <param name="initiationInterval"> The minimum spacing between  subsequent executions of this resource.</param>
		/// <returns> An XilinxIpComponent.</returns>
		public override XilinxIPComponent GetXilinxIpComponent(
			Dictionary<string, string> ipParameters,
			IEnumerable<XilinxIPComponentPort> componentPorts,
			int executionTime,
			int initiationInterval)
		{
			// Only the parameter names (the dictionary keys) are passed, not their values. The
			// execution time and initiation interval go through unchanged beside the fixed VLNV of
			// the version 4.0 dft core.
			return new XilinxIPComponent(
				new VLNV("xilinx.com", "ip", "dft", "4.0"),
				"Discrete_Fourier_Transform",
				ipParameters.Keys,
				componentPorts,
				executionTime,
				initiationInterval);
		}
	}
}
