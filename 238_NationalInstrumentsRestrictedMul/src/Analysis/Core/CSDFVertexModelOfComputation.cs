/*
 * Holds per-phase execution times and initiation intervals for a CSDF vertex and presents them as
 * a single configuration, so every per-configuration query returns the same lists whatever index
 * is passed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public class CSDFVertexModelOfComputation : ICSDFVertexModelOfComputation
    {
        public CSDFVertexModelOfComputation(int[] executionTime, int[] initiationInterval)
        {
            ExecutionTimeForPhases = executionTime;
            InitiationIntervalForPhases = initiationInterval;
        }

        /// <summary>
        /// Both arrays start zero-filled with one slot per phase, so the phase count comes from the
        /// array length.
        /// </summary>
        public CSDFVertexModelOfComputation(int numberOfPhases) : this(new int[numberOfPhases], new int[numberOfPhases])
        {
        }

        public ModelOfComputation Type
        {
            get { return ModelOfComputation.CSDF; }
        }

        public IList<int> ExecutionTimeForPhases { get; set; }

        public IList<int> InitiationIntervalForPhases { get; set; }

        /// <summary>
        /// Counts only the execution-time list, so the two lists are expected to be equally long.
        /// </summary>
        public int NumberOfPhases
        {
            get { return ExecutionTimeForPhases.Count; }
        }

        public int ConfigurationCount
        {
            get { return 1; }
        }

        /// <summary>
        /// configurationIndex is ignored because ConfigurationCount is fixed at one.
        /// </summary>
        public IList<int> ExecutionTimeForConfiguration(int configurationIndex)
        {
            return ExecutionTimeForPhases;
        }

        public IList<int> InitiationIntervalForConfiguration(int configurationIndex)
        {
            return InitiationIntervalForPhases;
        }

        public int NumberOfPhasesForConfiguration(int configurationIndex)
        {
            return NumberOfPhases;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "csdf {0} {1} {2}", NumberOfPhases,
                ExecutionTimeForPhases.ToString1(), InitiationIntervalForPhases.ToString1());
        }
    }
}
