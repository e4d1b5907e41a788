/*
 * Holds execution times and initiation intervals as jagged arrays indexed first by configuration,
 * then by phase. The configuration count and each configuration's phase count are read from the
 * execution-time matrix only, and the initiation-interval matrix is accessed with the same
 * indices.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Represents the association of a PCSDF vertex with an ExecutionTime attribute.
    /// </summary>
    public class PCSDFVertexModelOfComputation : IPCSDFVertexModelOfComputation
    {
        public PCSDFVertexModelOfComputation(int[][] executionTime, int[][] initiationInterval)
        {
            ExecutionTimeMatrix = executionTime;
            InitiationIntervalMatrix = initiationInterval;
        }

        int[][] ExecutionTimeMatrix { get; set; }

        int[][] InitiationIntervalMatrix { get; set; }

        public ModelOfComputation Type => ModelOfComputation.PCSDF;

        public int ConfigurationCount => ExecutionTimeMatrix.Length;

        public IList<int> ExecutionTimeForConfiguration(int configurationIndex)
        {
            // Returns the stored array row itself, so changes made through the returned list
            // change this model.
            return ExecutionTimeMatrix[configurationIndex];
        }

        public IList<int> InitiationIntervalForConfiguration(int configurationIndex)
        {
            return InitiationIntervalMatrix[configurationIndex];
        }

        public int NumberOfPhasesForConfiguration(int configurationIndex)
        {
            // The phase count is the length of the execution-time row, not of the
            // initiation-interval row.
            return ExecutionTimeForConfiguration(configurationIndex).Count;
        }

        public override string ToString()
        {
            var numberOfPhases = ExecutionTimeMatrix.Select(et => et.Length).ToArray();

            // The text lists the per-configuration phase counts, then the execution-time matrix,
            // then the initiation-interval matrix, in that order.
            return string.Format(CultureInfo.InvariantCulture, "pcsdf {0} {1} {2}", numberOfPhases.ToString1(), ExecutionTimeMatrix.ToString2(), InitiationIntervalMatrix.ToString2());
        }
    }
}
