using System;
using System.Linq;
using System.Text;
using NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing
{
    /// <summary>
    /// Provides references to singleton objects that are part of the Logos logging subsystem.
    /// </summary>
    public static class Library
    {
        /// <summary>
        /// Returns the single instance of the ITraceEngine interface.
        /// </summary>
        public static ITraceEngine ITraceEngineInstance
        {
            get
            {
                // Each read bumps the engine's reference count, so every read needs a matching
                // Dispose on the returned engine or the engine never shuts down.
                return TraceEngine.Instance;
            }
        }
    }

    /// <summary>
    /// Represents a block of log data (potentially containing multiple log statements) that will
    /// be passed off to the logging subsystem.
    /// </summary>
    public class LoggingBlock
    {
        /// <summary>
        /// Rather arbitrary setting for the maximum width
        /// of th log data.
        /// </summary>
        public const int LoggingBlockSize = 512;

        private DateTime _timeStamp;
        private BlockType _blockType;
        private StringBuilder _buffer;
        private ILoggingBlockFactory _blockFactory;
        private bool _overflowDetected;

        /// <summary>
        /// Constructor for LoggingBlock.
        /// </summary>
        /// <param name="blockFactory">The BufferFactory that is managing all buffers.</param>
        public LoggingBlock(ILoggingBlockFactory blockFactory)
        {
            _blockFactory = blockFactory;
            Reset();
        }

        /// <summary>
        /// Clears the contents of the logging block, of the buffer is being reused.
        /// </summary>
        public void Reset()
        {
            // A fresh StringBuilder is made rather than cleared, so text handed out earlier
            // through ToString is not shared with the reused block.
            _buffer = new StringBuilder(LoggingBlockSize);
            _blockType = BlockType.String;
            _overflowDetected = false;
        }

        /// <summary>
        /// Tries to write data into the Block. If the write fails,
        /// no data is put into the block.
        /// </summary>
        /// <param name="data">Data to be written.</param>
        /// <returns>True if the entire contents of data fit into the block,
        /// otherwise false.
        /// </returns>
        public bool Write(string data)
        {
            
            // All or nothing: a string longer than the free space is dropped whole, never
            // truncated. An empty string always fits and returns true.
            if (data.Length <= FreeSpace)
            {
                _buffer.Append(data);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// BlockType.
        /// </summary>
        public BlockType BlockType{ get { return _blockType; } }

        /// <summary>
        /// Set the type of the block contents.
        /// </summary>
        /// <param name="newType">Type of the contents of the block to be set.</param>
        /// <returns>Returns the resulting block type.</returns>
        public BlockType SetBlockType(BlockType newType)
        {
            // Values outside String and Binary are ignored and the current type stays, so callers
            // should check the return value.
            if ((BlockType.String == newType) || (BlockType.Binary == newType))
            {
                _blockType = newType;
            }
            return _blockType;
        }

        /// <summary>
        /// The timestamp of when the buffer was flagged for sending
        /// to the logger.
        /// </summary>
        public DateTime Timestamp { get { return _timeStamp; } }

        /// <summary>
        /// Size of the data in the block.
        /// </summary>
        public int SizeOfDataInBlock
        {
            get { return _buffer.Length; }
        }

        /// <summary>
        /// Amount of free space in the block (not considering the header) in bytes
        /// </summary>
        public int FreeSpace
        {
            // The buffer only grows through Write, which keeps its length at or below
            // LoggingBlockSize, so this stays between 0 and 512.
            get { return Math.Min(LoggingBlockSize - _buffer.Length, LoggingBlockSize); }
        }


        /// <summary>
        /// Stamps the contained data with the current time.
        /// The timestamp is visible to the factory.
        /// </summary>
        public void StampCurrentTime()
        {
            // Local time, not UTC; this value becomes the leading timestamp of the log line.
            _timeStamp = DateTime.Now;
        }


        /// <summary>
        /// Returns the buffer to the factory for reuse.
        /// </summary>
        public void ReturnToFactory()
        {
            // After this call the block may be reset and handed to another caller, so the caller
            // must not touch it again.
            _blockFactory.ReturnBuffer(this);
        }


        /// <summary>
        /// Checks if overflow was detected.
        /// </summary>
        /// <returns>Flag indicating overflow detected.</returns>
        public bool OverflowDetected
        {
            get { return _overflowDetected; }
        }

        /// <summary>
        /// Sets the overflow flag to indicate overflow detection.
        /// </summary>
        public void SetOverflowDetected()
        {
            // There is no way to clear the flag except Reset, which the factory runs when the
            // block is returned.
            _overflowDetected = true;
        }

        /// <summary>
        /// Default to string method.
        /// </summary>
        /// <returns>Buffer as a string.</returns>
        public override string ToString()
        {
            return _buffer.ToString();
        }
    }
}
