using System;
using System.ComponentModel;

using NationalInstruments.Internal;

namespace NationalInstruments.NetworkVariable.Internal
{
    /// <summary>
    /// Presents a wrapper for a NVManager that implements
    /// ConnectionStatusChanged in a thread-safe manner.
    /// </summary>
    internal abstract class DataSourceReaderWriterBase : IDisposable
    {
        #region Abstract Methods
        
        /// <summary>
        /// Creates a network variable manager for reading or writing.
        /// </summary>
        /// <param name="location">The network path to the network variable.</param>
        /// <returns>A reader or writer object to obtain the data value.</returns>
        protected abstract NetworkVariableManager CreateReader(string location);
        
        #endregion

        /// <summary>
        /// Occurs when the ConnectionStatus property has changed.
        /// </summary>
        public event EventHandler ConnectionStatusChanged;

        /// <summary>
        /// Initializes a new instance of the DataSourceReaderWriterBase class.
        /// </summary>
        /// <param name="location">
        /// The network path to the network variable.
        /// </param>
        public DataSourceReaderWriterBase(string location)
        {
            // This calls a virtual method from the constructor, so an override runs before the
            // derived constructor's field initialisation and constructor body.
            m_reader = CreateReader(location);
            m_disposed = false;
            m_reader.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
        }

        #region Protected Members

        /// <summary>
        /// Gets the reader controller which is either a subscriber or a pusher.
        /// </summary>
        protected NetworkVariableManager Reader
        {
            get { return m_reader; }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to ConnectionStatus are forwarded. The sender passed on is this
            // wrapper, not the underlying manager.
            if (e.PropertyName == "ConnectionStatus")
            {
                EventHandler handler = ConnectionStatusChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The ConnectionStatus as determined by both the reader and writer.
        /// </summary>
        public virtual ConnectionStatus ConnectionStatus
        {
            get
            {
                // Every status other than Connected is reported as Disconnected.
                if (m_reader.ConnectionStatus == ConnectionStatus.Connected)
                    return ConnectionStatus.Connected;
                else
                    return ConnectionStatus.Disconnected;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Indicates whether this instance has been disposed.
        /// </summary>
        public bool IsDisposed
        {
            get { return m_disposed; }
        }

        /// <summary>
        /// Closes any resources being used by the subscribers or writers and removes event
        /// handlers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes any resources being used by the object and removes event handlers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Disposing twice calls m_reader.Dispose twice, because m_reader is never set to null.
            if (disposing)
            {
                if (m_reader != null)
                {
                    m_reader.PropertyChanged -= new PropertyChangedEventHandler(OnPropertyChanged);
                    m_reader.Dispose();
                }
                m_disposed = true;
            }
        }

        #endregion

        private NetworkVariableManager m_reader;
        private bool m_disposed;
    }
}
