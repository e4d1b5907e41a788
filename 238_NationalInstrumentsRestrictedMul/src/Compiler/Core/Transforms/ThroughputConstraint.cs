using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Represents a <see cref="IThroughputConstraint{TChannel}"/> of port throughputs keyed by <see cref="Wire"/>s.
    /// </summary>
    internal class ThroughputConstraint : IThroughputConstraint<Wire>, IUnits<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThroughputConstraint"/> class.
        /// </summary>
        internal ThroughputConstraint()
        {
            // Constraints created through the constructor start empty and are measured in samples
            // per second.
            Units = "Samples / Second";
            Constraints = new Dictionary<Wire, int>();
        }

        /// <summary>
        /// Gets the <see cref="IThroughputConstraint{TChannel}.Constraints"/> that represent
        /// throughputs keyed by the <see cref="Wire"/>s that have these throughputs.
        /// </summary>
        public IDictionary<Wire, int> Constraints { get; private set; }

        /// <summary>
        /// Gets or sets the unit value being used to represent the constraints, such as
        /// Hertz.
        /// </summary>
        public string Units { get; set; }

        /// <summary>
        /// Creates a <see cref="ThroughputConstraint"/> from mappings of port names to throughputs.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> whose diagram's <see cref="DataAccessor"/> nodes
        /// are used to find the <see cref="Wire"/>s corresponding to the <see cref="DataItem.Name"/> of
        /// the <see cref="DataAccessor"/>.</param>
        /// <param name="portNamesAndThroughputs">The serialized string that represents a mapping from the
        /// names of ports to throughputs.</param>
        /// <returns>The created <see cref="ThroughputConstraint"/>.</returns>
        public static ThroughputConstraint Create(DfirRoot dfirRoot, string portNamesAndThroughputs)
        {
            // The string is parsed into port names and integer throughputs. A value that is not an
            // integer makes Convert.ToInt32 throw.
            return Create(dfirRoot, IDictionaryExtensions.ToDictionary1<string, int>(portNamesAndThroughputs, Convert.ToString, Convert.ToInt32));
        }

        /// <summary>
        /// Creates a <see cref="ThroughputConstraint"/> from mappings of port names to throughputs.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> whose diagram's <see cref="DataAccessor"/> nodes
        /// are used to find the <see cref="Wire"/>s corresponding to the <see cref="DataItem.Name"/> of
        /// the <see cref="DataAccessor"/>.</param>
        /// <param name="portNamesAndThroughputs">The mapping from the names of ports to throughputs.</param>
        /// <returns>The created <see cref="ThroughputConstraint"/>.</returns>
        public static ThroughputConstraint Create(DfirRoot dfirRoot, IDictionary<string, int> portNamesAndThroughputs)
        {
            // Despite its name, this maps each wire to the name of the data accessor on it. If two
            // accessors share a wire, the last one seen wins.
            var portNamesToWires = new Dictionary<Wire, string>();

            foreach (var dataAccessor in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>())
            {
                var name = dataAccessor.DataItem.Name;
                // Accessors whose connected terminal does not belong to a wire are left out, so
                // their ports cannot receive a constraint.
                if (dataAccessor.Terminal.ConnectedTerminal?.ParentNode is Wire wire)
                {
                    portNamesToWires[wire] = name;
                }
            }

            // Port names are matched to wires through the wire-to-name map built above.
            var throughputConstraint =
                new ThroughputConstraint()
                {
                    Constraints = portNamesAndThroughputs.ComposeWith(portNamesToWires),
                };

            return throughputConstraint;
        }

        /// <summary>
        /// Creates a <see cref="ThroughputConstraint"/> from the serialized <see cref="DataPortAttributes.ThroughputInSamplesPerSecond"/> on the
        /// data accessors belonging to the <see cref="DfirRoot.BlockDiagram"/> of the provided <paramref name="dfirRoot"/>.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> whose diagram will be searched for nodes that have these throughput constraints.</param>
        /// <returns>The created <see cref="ThroughputConstraint"/>.</returns>
        internal static ThroughputConstraint HarvestFrom(DfirRoot dfirRoot)
        {
            var theThroughputConstraint = new ThroughputConstraint();
            foreach (var dataAccessor in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>())
            {
                var attr = DspDiagramDfirUtilities.GetDataAccessorAttributes(dfirRoot, dataAccessor);
                // A throughput of zero means no constraint. Accessors without a terminal or
                // without a connection are also skipped.
                if (attr.ThroughputInSamplesPerSecond != 0 && dataAccessor.Terminal != null &&
                    dataAccessor.Terminal.ConnectedTerminal != null)
                {
                    // If several accessors feed the same wire, the last one seen sets its
                    // throughput.
                    theThroughputConstraint.Constraints[dataAccessor.Terminal.ConnectedTerminal.ParentNode as Wire] = attr.ThroughputInSamplesPerSecond;
                }
            }

            return theThroughputConstraint;
        }
    }
}
