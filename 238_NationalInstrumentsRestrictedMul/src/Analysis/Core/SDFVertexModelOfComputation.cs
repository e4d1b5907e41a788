using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// This class represents Multi Rate Analysis's Model Of Computation definition
    /// for SDF, with a single execution time and initiation interval.
    /// </summary>
    public class SDFVertexModelOfComputation : ISDFVertexModelOfComputation, IVertexModelOfComputation, ICSDFVertexModelOfComputation, IPCSDFVertexModelOfComputation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SDFVertexModelOfComputation(int executionTime, int initiationInterval)
        {
            ExecutionTime = executionTime;
            InitiationInterval = initiationInterval;
        }

        /// <summary>
        /// Zero execution time and zero initiation interval.
        /// </summary>
        public SDFVertexModelOfComputation() : this(0, 0) { }

        #region Implementation of IVertexModelOfComputation

        /// <summary>
        /// Always SDF: a single phase and a single configuration, whatever index is asked for.
        /// </summary>
        public ModelOfComputation Type { get { return ModelOfComputation.SDF; } }

        #endregion

        #region Implementation of ISDFVertexModelOfComputation

        public int ExecutionTime { get; set; }
        
        public int InitiationInterval { get; set; }

        #endregion

        #region Implementation of ICSDFVertexModelOfComputation

        /// <summary>
        /// SDF is just a special case where each of these model of computations execution times and initiation intervals
        /// have a single value
        /// </summary>
        public IList<int> ExecutionTimeForPhases
        {
            // A new array is built on each read, so changing it leaves the model unchanged.
            get { return new[] { ExecutionTime }; }
        }

        /// <summary>
        /// SDF is just a special case where each of these model of computations execution times and initiation intervals
        /// have a single value
        /// </summary>
        public IList<int> InitiationIntervalForPhases
        {
            get { return new[] {InitiationInterval}; }
        }

        /// <summary>
        /// SDF is just a special case where each of these model of computations execution times and initiation intervals
        /// have a single value
        /// </summary>
        public int NumberOfPhases
        {
            get { return 1; }
        }

        #endregion

        #region Implementation of IPCSDFVertexModelOfComputation

        public int ConfigurationCount
        {
            get { return 1; }
        }

        /// <summary>
        /// The configuration index is ignored because there is only one configuration.
        /// </summary>
        public IList<int> ExecutionTimeForConfiguration(int configurationIndex)
        {
            return ((ICSDFVertexModelOfComputation)this).ExecutionTimeForPhases;
        }

        public IList<int> InitiationIntervalForConfiguration(int configurationIndex)
        {
            return ((ICSDFVertexModelOfComputation)this).InitiationIntervalForPhases;
        }

        public int NumberOfPhasesForConfiguration(int configurationIndex)
        {
            return 1;
        }

        #endregion

        public override string ToString()
        {
            // Invariant culture keeps the numbers culture-independent. Example: execution time 3
            // and interval 1 give "sdf 3 1".
            return string.Format(CultureInfo.InvariantCulture, "sdf {0} {1}",
                                 ExecutionTime, InitiationInterval);
        }
    }
}
