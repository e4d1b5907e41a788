using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal
{
    /// <summary>
    /// Class to buffer logging blocks, and avoid the lions share of memory allocations.
    /// </summary>
    internal class TraceLogBufferFactory : ILoggingBlockFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal TraceLogBufferFactory()
        {
            // _cache and _numBuffersToCache are set by field initializers, which run before this
            // body.
            for(int i = 0; i < _numBuffersToCache; i++)
            {
                _cache.Push(new LoggingBlock(this));
            }
        }

        /// <summary>
        /// Returns a free LoggingBlock from the factory.
        /// </summary>
        /// <returns>New LoggingBlock</returns>    
        public LoggingBlock GetBuffer()
        {
            LoggingBlock lb = null;
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                // LIFO reuse: the most recently returned block comes back first.
                if (_cache.Count > 0)
                {
                    lb = _cache.Pop();
                }
                else
                {
                    // Blocks above the cache limit are held only weakly; entries whose blocks were
                    // collected are popped and discarded.
                    while((lb == null) && (_overflowCache.Count > 0))
                    {
                        WeakReference weakRef = _overflowCache.Pop();
                        lb = weakRef.Target as LoggingBlock;    // Will return NULL if target has be GC'd
                    }
                    // Ok. Either we've exhausted the _overflowCache. OR weakRef contains a LoggingBlock
                    if(lb == null)
                    {
                        lb = new LoggingBlock(this);
                    }
                }
            }
            return lb;
        }

        /// <summary>
        /// Returns a LoggingBlock to the factory for reuse. Buffer will be cleared and readied for recycle.
        /// </summary>
        /// <param name="buffer">Buffer being returned to the factory.</param>
        public void ReturnBuffer(LoggingBlock buffer)
        {
            if (buffer != null)
            {
                // The block is reset before it is pooled, so GetBuffer always hands out an empty
                // String block with no overflow flag.
                buffer.Reset();
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                {
                    if (_cache.Count < _numBuffersToCache)
                    {
                        _cache.Push(buffer);
                    }
                    else
                    {
                        // A block over the cache limit can be garbage collected; the overflow
                        // stack only helps to reuse it before that happens.
                        _overflowCache.Push(new WeakReference(buffer));
                    }
                }
            }
        }

        // private- members
        private CriticalSection _mutex = new CriticalSection();
        private Stack<LoggingBlock> _cache = new Stack<LoggingBlock>(Options.TraceLogBufferFactoryBuffersToCache);
        private Stack<WeakReference> _overflowCache = new Stack<WeakReference>(Options.TraceLogBufferFactoryInitialReserveCount);
        private readonly int _numBuffersToCache = Options.TraceLogBufferFactoryBuffersToCache;
    }
}
