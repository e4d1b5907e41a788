using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// <summary>
    /// A pool of transmit buffers. Up to the configured count are held strongly, and any extra
    /// buffers are held weakly so the GC can reclaim them.
    /// </summary>
    internal sealed class XmitBufferFactory : IDisposable
    {
        CriticalSection _mutex = new CriticalSection();
        Stack<XmitBuffer> _cache = new Stack<XmitBuffer>(Options.XmitBufferFactoryBuffersToCache);
        Stack<WeakReference> _overflowCache = new Stack<WeakReference>(Options.XmitBufferFactoryInitialReserveCount);
        readonly int _defaultBufferSize = Options.XmitBufferFactoryBufferSize;
        readonly int _numBuffersToCache = Options.XmitBufferFactoryBuffersToCache;

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "XmitBuffer is owned by the cache")]
        internal XmitBufferFactory()
        {
            //Load up the cache
            for (int i = 0; i < _numBuffersToCache; i++)
            {
                _cache.Push(new XmitBuffer(_defaultBufferSize));
            }
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Order of preference: a strong cached buffer, then a surviving weak one, then a new
        /// allocation. It never returns null.
        /// </summary>
        internal XmitBuffer GetBuffer()
        {
            XmitBuffer returnBuff = null;
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (_cache.Count > 0)
                {
                    returnBuff = _cache.Pop();
                }
                else
                {
                    //There is nothing in the cache, but maybe their is something in the overflow list.
                    //If there is, check for NULL, it is a weak reference so could have been GCed.
                    while(returnBuff == null && _overflowCache.Count > 0)
                    {
                        WeakReference weakRef = _overflowCache.Pop();
                        returnBuff = weakRef.Target as XmitBuffer;
                    }
                    //Still nothing, just allocate the new buffer.
                    if (returnBuff == null)
                    {
                        returnBuff = new XmitBuffer(_defaultBufferSize);
                    }
                }
            }
            return returnBuff;
        }

        internal void ReturnBuffer(XmitBuffer buf)
        {
            if (buf != null)
            {
                // Waiters are signalled before the reset, so they see the buffer as returned. A
                // null buffer is ignored.
                buf.SignalObservers();
                buf.Reset();
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                {
                    // The strong cache never grows beyond its configured count.
                    if (_cache.Count < _numBuffersToCache)
                    {
                        _cache.Push(buf);
                    }
                    else
                    {
                        //We have handled all our expected requests from the cache, so now we put
                        //this buffer in the "overflow" list, which we have weak references only, so that
                        //if the GC collects these buffers they disappear, but if the system gets under
                        //heavy load we still have a chunk of pre-allocated buffers that are cheap to retrieve.
                        _overflowCache.Push(new WeakReference(buf));
                    }
                }
            }
        }
    }
}
