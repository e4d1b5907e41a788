namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT
{
    using System.Collections.Generic;
    using Compiler;
    using DataValues;
    using NationalInstruments.DataTypes;
    using Dfir;
    using DataTypes;
    using NationalInstruments.Fpga.Dfir;
    using Internal;

    /// <summary>
    /// The xilinx IP depends on the device being targeted.
    /// This class allows for the creation of the correct xilinx IP helper class.
    /// </summary>
    public abstract class DftNodeHelper
    {
        private readonly DftNode _node;
        private readonly DeviceCharacteristics _device;

        /// <summary>
        /// Gets the xilinx IP component.
        /// </summary>
        /// <param name="ipParameters">The XCO parameters.</param>
        /// <param name="componentPorts">The IPs data ports.</param>
        /// <returns>The IP component needed to create the node.</returns>
        public abstract Restricted.MultirateDiagram.Dfir.Core.XilinxIPComponent GetXilinxIpComponent(
            Dictionary<string, string> ipParameters, IEnumerable<Restricted.MultirateDiagram.Dfir.Core.XilinxIPComponentPort> componentPorts, int executionTime, int initiationInterval);

        /// <summary>
        /// Returns a Dft helper for the given device
        /// </summary>
        /// <param name="device">The target</param>
        /// <param name="node">The associated dft node</param>
        /// <returns>A Helper to create the correct IP component for the device.</returns>
        public static DftNodeHelper Create(DeviceCharacteristics device, DftNode node)
        {
            // The device argument does not pick the helper type here; every call returns a
            // Dft4NodeHelper, and the device is only stored on it.
            return new Dft4NodeHelper(node, device);
        }

        /// <summary>
        /// Constructor for DftNodeHelper
        /// </summary>
        protected DftNodeHelper(DftNode node, DeviceCharacteristics device)
        {
            // Both fields are set once here and never reassigned, so a helper stays tied to one
            // node and one device; a different device needs a new helper.
            _node = node;
            _device = device;
        }

        /// <summary>
        /// Gets the node that this helper helps build
        /// </summary>
        public DftNode DftNode
        {
            get { return _node; }
        }

        /// <summary>
        /// Gets the device characteristics
        /// </summary>
        public DeviceCharacteristics Device
        {
            get { return _device; }
        }
    }
}
