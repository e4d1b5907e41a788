/*
 * Holds a computed buffer depth for each channel, together with the throughput result it goes
 * with. The dictionary and throughput result passed to the constructor are kept as given, while
 * the copy constructor builds a new dictionary and a new ThroughputResult from another result. All
 * IStatus members throw NotSupportedException, so callers cannot query status on this type.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Common;
using IStatus = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis.IStatus;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal class BufferDepthResult<TChannel> : IBufferDepthResult<TChannel>
    {
        /// <summary>
        /// The default constructor gives an empty depth map and a newly constructed
        /// ThroughputResult.
        /// </summary>
        public BufferDepthResult()
            : this(new Dictionary<TChannel, int>(), new ThroughputResult<TChannel>())
        {
        }

        public BufferDepthResult(IDictionary<TChannel, int> depths)
            : this(depths, new ThroughputResult<TChannel>())
        {
        }

        public BufferDepthResult(IDictionary<TChannel, int> depths, IThroughputResult<TChannel> throughputResult)
        {
            Result = depths;
            ThroughputResult = throughputResult;
        }

        public BufferDepthResult(IBufferDepthResult<TChannel> bufferDepthResult)
        {
            // Because the entries are copied into a new dictionary, adding or removing channels
            // here leaves the source map untouched. The int depths are value types, so they are
            // copied as well.
            Result = new Dictionary<TChannel, int>(bufferDepthResult.Result);
            ThroughputResult = new ThroughputResult<TChannel>(bufferDepthResult.ThroughputResult);
        }

        #region IBufferDepthResult<TChannel> Members

        public IDictionary<TChannel, int> Result { get; private set; }

        public IThroughputResult<TChannel> ThroughputResult { get; private set; }

        #endregion

        #region IStatus Members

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
