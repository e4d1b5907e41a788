/*
 * Keeps a queue of reusable LogBuffer objects, preloaded with ten, which callers borrow with
 * GetBuffer and hand back with ReturnBuffer. Both methods lock on the pool instance, so borrowing
 * and returning from several threads cannot corrupt the queue.
 */
using NationalInstruments.Skyline.SkylineMessageLibrary.TraceLoggerMessages;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities.TraceLogging
{
    public class BufferPool
    {
        public BufferPool()
        {
            _pool = new Queue<LogBuffer>(StartingBufferPoolSize);
            for (int i = 0; i < StartingBufferPoolSize; i++)
            {
                _pool.Enqueue(new LogBuffer());
            }
        }

        internal const int StartingBufferPoolSize = 10;
        const int MaxBuffersInPool = 50;

        readonly Queue<LogBuffer> _pool;

        public void ReturnBuffer(LogBuffer buffer)
        {
            lock (this)
            {
                // Returned buffers are cleared before reuse; once fifty are already queued the
                // buffer is not kept, so the pool never holds more than fifty.
                if (_pool.Count < MaxBuffersInPool)
                {
                    buffer.Reset();
                    _pool.Enqueue(buffer);
                }
            }
        }

        public int Count => _pool.Count;

        public LogBuffer GetBuffer()
        {
            LogBuffer result;
            lock (this)
            {
                // An empty pool hands out a fresh buffer instead of waiting, so GetBuffer never
                // blocks on a return.
                result = _pool.Count > 0 ? _pool.Dequeue() : new LogBuffer();
            }
            return result;
        }

    }
}
