using System.Collections.Generic;

using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// <para>Represents a top level hardware element and how it can connect to a target (if relevant).</para>
    /// <para>Children are also exposed that may be deeper within the diagram hierarchy.</para>
    /// </summary>
    public class HardwareToTargetMapping
    {
        /// <summary>
        /// Creates a new instance of the <see cref="HardwareToTargetMapping"/> class.
        /// </summary>
        /// <param name="process">Highest level hardware process related to a target.</param>
        /// <param name="connectionType">Describes the connection to the target.</param>
        /// <param name="children"> Describes target connection info for children.</param>
        public HardwareToTargetMapping(IProcess process, HardwareToTargetConnectionType connectionType, IReadOnlyList<HardwareToTargetMapping> children)
            : this(process, connectionType, null, children, string.Empty)
        {
        }

        /// <summary>
        /// Children is the same list that the map fills after construction, so it grows while
        /// mapping continues. The path is empty for every mapping except top-level ones.
        /// </summary>
        internal HardwareToTargetMapping(
            IProcess process,
            HardwareToTargetConnectionType connectionType,
            HardwareToTargetMapping parent,
            IReadOnlyList<HardwareToTargetMapping> children,
            string pathToTarget)
        {
            Process = process;
            ConnectionType = connectionType;
            Parent = parent;
            Children = children;
            PathToTarget = pathToTarget;
        }

        /// <summary>
        /// Gets the hardware process that was mapped.
        /// </summary>
        public IProcess Process { get; }

        /// <summary>
        /// Gets the method that the process can connect to a target.
        /// </summary>
        public HardwareToTargetConnectionType ConnectionType { get; }

        /// <summary>
        /// Gets child mappings.
        /// </summary>
        public IEnumerable<HardwareToTargetMapping> Children { get; }

        /// <summary>
        /// Gets parent mapping.
        /// </summary>
        /// <remarks>Null if this is a top level mapping.</remarks>
        public HardwareToTargetMapping Parent { get; }

        /// <summary>
        /// Slash-joined segments from this top-level hardware up toward the target. Empty when
        /// there is no upstream edge or for nested mappings.
        /// </summary>
        internal string PathToTarget { get; }
    }
}
