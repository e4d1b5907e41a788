using System;
using System.Linq;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal
{
    /// <summary>
    /// Core implementation of the ITraceEngine object (a singleton) is a ref counted Singleton.
    /// It contains all logic for passing off log messages to the logger thread, and calling
    /// internal classes to manipulate log files.
    /// </summary>

    internal sealed class TraceEngine : ITraceEngine, IDisposable
    {
        /// <summary>
        /// Function that returns the static instance of the TraceEngine singleton.
        /// This function acts like a reference counter. That is, upon request it will
        /// bump the reference count of the singleton with calling AddRef, and instatntiate
        /// a new TraceEngine object if no object is referenced.
        /// </summary>
        internal static TraceEngine Instance
        {
            get
            {
                // Creation and AddRef share the lock with Dispose, so an engine whose count
                // reaches zero is never handed out again.
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_instanceMutex))
                {
                    if (_instance == null)
                    {
                        _instance = new TraceEngine();
                    }
                    _instance.AddRef();
                    return _instance;
                }
            }
        }

        // private constructor

        private TraceEngine()
        {
            _messageQueue = null;
            _loggingThread = null;
            _bufferFactory = null;
            _fileHandler = null;
            _refCount = 0;

            StatusChain status = new StatusChain(0);

            // These constructors read Options, so the ini file is parsed the first time an engine
            // is created.
            _fileHandler = new FileHandler();
            _bufferFactory = new TraceLogBufferFactory();
            _messageQueue = new TraceLoggingQueue();
            // status is not passed to anything above, so these early returns are never taken.
            if (status.IsError)
            {
                return;
            }

            // 500 ms is the longest the logging thread waits for a message before it checks the
            // shutdown flag again.
            _loggingThread = new LoggingThread(_fileHandler, 500, _messageQueue);
            if (status.IsError)
            {
                _loggingThread = null;
                return;
            }

            _loggingThread.StartHandlingEvents();
        }


        internal void AddRef()
        {
            // Called only under _instanceMutex from Instance; the count is unsigned, so an extra
            // Dispose wraps it to UInt32.MaxValue.
            _refCount++;
        }

        public void Dispose()
        {
            bool doCleanup = false;


            using (CriticalSection.Guard guard = new CriticalSection.Guard(_instanceMutex))
            {
                _refCount--;
                if (0 == _refCount)
                {
                    // _instance is cleared under the lock, but cleanup runs outside it, so a new
                    // engine may start while this one is still draining.
                    _instance = null;
                    doCleanup = true;
                }
            }

            if (doCleanup)
            {
                // Order matters: the thread is stopped first so it drains the queue into the open
                // file, then the queue and the file are closed.
                _loggingThread.StopHandlingEvents();
                _messageQueue.Dispose();
                _loggingThread = null;
                _bufferFactory = null;
                _fileHandler.Dispose();
                _fileHandler = null;
                _messageQueue = null;
            }
        }



        internal TraceLoggingQueue MessageQueue{ get { return _messageQueue; } }



        /// <summary>
        /// Logs a given trace block.  This function returns immediately after passing the block off
        /// to the logging thread.
        /// </summary>
        /// <param name="messageBlock">Fully formatted trace block as a string.</param>
        public void LogBuffer(LoggingBlock messageBlock)
        {
            if (messageBlock == null)
            {
                // This is an ArgumentException, not ArgumentNullException; callers catching the
                // latter will not see it.
                throw new ArgumentException("null messageBlock");
            }

            StatusChain status = new StatusChain(0);

            // Put fails only after the queue has been disposed; the block is then returned to the
            // pool instead of being logged.
            _messageQueue.Put(messageBlock, ref status);
            if (status.IsError)
            {
                // Return messageBlock to the factory because no one else will.

                messageBlock.ReturnToFactory();         
            }
        }


        /// <summary>
        /// Returns a buffer from the buffer factory for logging purposes.
        /// </summary>
        /// <returns>Fresh new buffer.</returns>
        public LoggingBlock GetBuffer()
        {
            return _bufferFactory.GetBuffer();
        }

        /// <summary>
        /// Tells the caller whether log tags should be output...
        /// </summary>
        /// <returns>True if log tag names should be output.</returns>
        public bool TraceLogLogTagNames()
        {
            return Options.TraceLogLogTagNames;
        }

        /// <summary>
        /// Public accessor that points to the default path for trace log files.
        /// </summary>
        public string LogFilePath { get { return StaticGetLogFilePath(); } }


        /// <summary>
        /// Posts a overflow marker to the logging queue. If the queue is empty the overflow marker will not
        /// be posted, as there is no "last message" to append the notification to.
        /// </summary>
        public void SetBufferOverflowMarker()
        {
            _messageQueue.SetBufferOverflowMarker();
        }
        
        /// <summary>
        /// Exports the path to logs files created by this class. Good for any internal classes.
        /// Will create the path if it is not already created.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", 
            "CA1031:DoNotCatchGeneralExceptionTypes", 
            Justification = "implement no-throw contract")]
        internal static string StaticGetLogFilePath()
        {
            string logFilePath;

            // Every call tries to create the folder, so this always returns the path even when the
            // folder could not be made.
            logFilePath = System.IO.Path.Combine(Functions.CommonAppDataDirectory, "Trace Logs");

            try
            {
                System.IO.Directory.CreateDirectory(logFilePath);
            }
            catch(Exception)
            {
                // Can't create folder. Where else can I trace log? Too bad, this class shouldn't throw...
            }
            return logFilePath;
        }

        // singleton implementation

        private static TraceEngine _instance;
        private static CriticalSection _instanceMutex = new CriticalSection();

        // class internals

        private TraceLoggingQueue _messageQueue;
        private LoggingThread _loggingThread;
        private TraceLogBufferFactory _bufferFactory;
        private FileHandler _fileHandler;
        private UInt32 _refCount;
    }
}
