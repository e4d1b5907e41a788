/*
 * Holds the result of a throughput analysis: an iteration period, a throughput per channel, and a
 * flag for whether the figures are conservative. These values are set only through the
 * constructors. All the status members from the interface throw NotSupportedException, so callers
 * may read the results but must not query status.
 */
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using System;
using System.Collections.Generic;



namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A data structure that specifies the iteration period and as well as the maximum throughput for each channel of the dataflow model
    /// </summary>
    internal class ThroughputResult<TChannel> : IThroughputResult<TChannel>
    {
        /// <summary>
        /// The default result has period zero, an empty channel map, and is marked conservative.
        /// </summary>
        public ThroughputResult() 
            : this(0, new Dictionary<TChannel, int>(), true) 
        { 

        }
        public ThroughputResult(int iterationPeriod, IDictionary<TChannel, int> throughputs, bool isConservative)
        {
            this.IterationPeriod = iterationPeriod;
            // The passed dictionary is kept as is, so later changes made by the caller show in
            // Result.
            this.Result = throughputs;
            this.IsConservative = isConservative;
        }

        public ThroughputResult(IThroughputResult<TChannel> throughputResult)
        {
            this.IterationPeriod = throughputResult.IterationPeriod;
            // Copies the map into a new dictionary, so changes to the source's map do not reach
            // this result.
            this.Result = new Dictionary<TChannel, int>(throughputResult.Result);
            this.IsConservative = throughputResult.IsConservative;
        }

        #region IThroughputResult<TChannel> Members

        public int IterationPeriod { get; private set; }

        public IDictionary<TChannel, int> Result { get; private set; }

        public bool IsConservative { get; private set; }

        #endregion

        public string Units { get; set; }

        #region IStatus Members

        /// <summary>
        /// As in BufferDepthResult and ScheduleResult, the status members are not supported.
        /// </summary>
        public int ErrorCode
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public bool HasError()
        {
            throw new NotSupportedException();
        }

        public Exception InternalException()
        {
            throw new NotSupportedException();
        }

        public string Message()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
