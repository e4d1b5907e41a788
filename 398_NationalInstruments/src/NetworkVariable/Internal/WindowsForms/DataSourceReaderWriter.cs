using System;

using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable.Internal.WindowsForms
{
    /// <summary>
    /// Presents a wrapper for a NetworkVariableSubscriber/NetworkVariableWriter that
    /// is independent of the NetworkVariableBindingMode.
    /// </summary>
    internal abstract class DataSourceReaderWriter : DataSourceReaderWriterBase
    {
        /// <summary>
        /// Connects to the network variable and begins communication using
        /// the specified behavior.
        /// </summary>
        /// <param name="timeout">Time to wait for a connection attempt.</param>
        /// <param name="behavior">Connection behavior to use when attempting a connection.</param>
        public abstract void Connect(TimeSpan timeout, BindingConnectionBehavior behavior);

        /// <summary>
        /// Connects to the network variable and begins communication using
        /// the specified behavior and value.
        /// </summary>
        /// <param name="timeout">Time to wait for a connection attempt.</param>
        /// <param name="behavior">Connection behavior to use when attempting a connection.</param>
        /// <param name="value">Data value to use when attempting a connection.</param>
        public abstract void Connect(TimeSpan timeout, BindingConnectionBehavior behavior, object value);

        /// <summary>
        /// Occurs when the subscriber is getting a new value from the network
        /// variable, or when a subscriber or writer is writing a new value to the
        /// network variable.
        /// </summary>
        public event EventHandler<DataUpdatedEventArgs<object>> DataUpdated;

        /// <summary>
        /// Writes a data value to the network variable, used when the reader is
        /// DataSourceReaderWriter type.
        /// </summary>
        /// <param name="data">The data value to write to the network variable.</param>
        /// <param name="writeTimeout">The time allowed for writing.</param>
        public abstract void WriteValue(object data, TimeSpan writeTimeout);

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DataSourceReaderWriter class.
        /// </summary>
        /// <param name="location">Network location to connect to.</param>
        public DataSourceReaderWriter(string location)
            : base(location)
        {
            // The subscriber's updates are forwarded through this object's own DataUpdated event.
            // The handler is never removed in Dispose; the subscriber is disposed instead.
            this.Subscriber.DataUpdated += new EventHandler<DataUpdatedEventArgs<object>>(OnDataUpdated);
        }

        /// <summary>
        /// Creates instance of a DataSourceReaderWriter based on the NetworkVariableBindingMode.
        /// </summary>
        /// <param name="location">Network location to connect to.</param>
        /// <param name="bindingMode">Type of binding connection.</param>
        /// <returns>A reader or reader/writer for the binding mode.</returns>
        public static DataSourceReaderWriter Create(string location, NetworkVariableBindingMode bindingMode)
        {
            // Only Read mode gets a reader alone. Every other mode, including Write, gets a
            // subscriber plus a writer.
            if (bindingMode == NetworkVariableBindingMode.Read)
            {
                return new DataSourceReaderImpl(location);
            }
            else // It is either readWrite or write.
            {
                return new DataSourceReaderWriterImpl(location);
            }
        }
        #endregion

        #region Private and Protected Members

        /// <summary>
        /// Gets the reader as a subscriber.
        /// </summary>
        private NetworkVariableSubscriber<object> Subscriber
        {
            // This cast only succeeds because CreateReader always returns a subscriber. A subclass
            // returning another manager would make Subscriber null.
            get { return Reader as NetworkVariableSubscriber<object>; }
        }

        /// <summary>
        /// Creates a subscriber.
        /// </summary>
        /// <param name="location">Location to connect with.</param>
        /// <returns>A NetworkVariableSubscriber object.</returns>
        protected override NetworkVariableManager CreateReader(string location)
        {
            // CreateReader is called from the base constructor, before this class's constructor
            // body runs. It must therefore not depend on any field of this class.
            return new NetworkVariableSubscriber<object>(location, false);
        }

        /// <summary>
        /// Only the Read behaviour asks the subscriber for an immediate value on connect. Every
        /// other behaviour maps to DoNothing.
        /// </summary>
        private static SubscriberConnectionBehavior GetSubscriberBehavior(BindingConnectionBehavior BindingConnectionBehavior)
        {
            SubscriberConnectionBehavior subscriberBehavior = SubscriberConnectionBehavior.DoNothing;
            if (BindingConnectionBehavior == BindingConnectionBehavior.Read)
            {
                subscriberBehavior = SubscriberConnectionBehavior.UpdateOnConnect;
            }
            return subscriberBehavior;
        }

        private void OnDataUpdated(object sender, DataUpdatedEventArgs<object> e)
        {
            // Copy DataUpdated to a local before testing it if handlers can be removed on another
            // thread, since a handler removed between the check and the call would cause a null
            // invocation.
            if (DataUpdated != null)
            {
                DataUpdated(sender, e);
            }
        }

        #region DataSourceReaderImpl
        /// <summary>
        /// Presents a wrapper for a NetworkVariableSubscriber that knows how to 
        /// coordinate the ready states of the network variable.
        /// </summary>
        private class DataSourceReaderImpl : DataSourceReaderWriter
        {
            /// <summary>
            /// Initializes a new instance of the DataSourceReader class.
            /// </summary>
            /// <param name="location">Network location.</param>
            public DataSourceReaderImpl(string location)
                : base(location)
            {
            }

            /// <summary>
            /// Connects to a network variable.
            /// </summary>
            /// <param name="timeout">The connection timeout.</param>
            /// <param name="connectionBehavior">The binding connection behavior.</param>
            public override void Connect(TimeSpan timeout, BindingConnectionBehavior connectionBehavior)
            {
                Subscriber.ConnectionBehavior = GetSubscriberBehavior(connectionBehavior);
                Subscriber.Connect(timeout);
            }

            /// <summary>
            /// Connects to a network variable.
            /// </summary>
            /// <param name="timeout">The connection timeout.</param>
            /// <param name="connectionBehavior">The binding connection behavior.</param>
            /// <param name="value">The initial value to push on connect. (Not supported in Reader mode).</param>
            public override void Connect(TimeSpan timeout, BindingConnectionBehavior connectionBehavior, object value)
            {
                // The value is ignored here because a reader cannot write.
                Connect(timeout, connectionBehavior);
            }

            /// <summary>
            /// Not supported in Reader mode.
            /// </summary>
            /// <param name="data">The data to write.</param>
            /// <param name="writeTimeout">The write timeout.</param>
            public override void WriteValue(object data, TimeSpan writeTimeout)
            {
                throw ExceptionBuilderBase.NotSupported();
            }
        }
        #endregion

        #region DataSourceReaderWriterImpl
        /// <summary>
        /// Presents a wrapper for a NetworkVariableSubscriber and NetworkVariableWriter that knows how to 
        /// coordinate the ready state communication.
        /// </summary>
        private class DataSourceReaderWriterImpl : DataSourceReaderWriter
        {
            /// <summary>
            /// Initializes a new instance of the DataSourceReaderWriter class.
            /// </summary>
            /// <param name="location">Network location.</param>
            public DataSourceReaderWriterImpl(string location)
                : base(location)
            {
                // The writer is created after the base constructor, so it does not exist while
                // CreateReader runs.
                m_writer = new NetworkVariableWriter<object>(location, false);
            }

            /// <summary>
            /// Closes any resources being used by the object and removes event handlers.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && m_writer != null)
                {
                    m_writer.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Gets the current connection state of this network variable (read-only).
            /// </summary>
            public override ConnectionStatus ConnectionStatus
            {
                get
                {
                    // Connected is reported only when both the subscriber and the writer are
                    // connected. If either one is down, the status is Disconnected.
                    if (base.ConnectionStatus == ConnectionStatus.Connected && m_writer.ConnectionStatus == ConnectionStatus.Connected)
                        return ConnectionStatus.Connected;
                    else
                        return ConnectionStatus.Disconnected;
                }
            }

            /// <summary>
            /// Connects to a network variable.
            /// </summary>
            /// <param name="timeout">The connection timeout.</param>
            /// <param name="connectionBehavior">The binding connection behavior.</param>
            public override void Connect(TimeSpan timeout, BindingConnectionBehavior connectionBehavior)
            {
                Connect(timeout, connectionBehavior, null);
            }

            /// <summary>
            /// Connects to a network variable.
            /// </summary>
            /// <param name="timeout">The connection timeout.</param>
            /// <param name="connectionBehavior">The binding connection behavior.</param>
            /// <param name="value">The initial value to write for ReadWrite or Write.</param>
            public override void Connect(TimeSpan timeout, BindingConnectionBehavior connectionBehavior, object value)
            {
                // The subscriber connects before the writer. An exception from either Connect
                // stops the sequence, and no initial value is written.
                Subscriber.ConnectionBehavior = GetSubscriberBehavior(connectionBehavior);
                Subscriber.Connect(timeout);
                m_writer.Connect(timeout);
                
                // The initial value is written only for the Write behaviour. If value is null,
                // null is written.
                if(connectionBehavior == BindingConnectionBehavior.Write)
                {
                    WriteValue(value, timeout);
                }
            }

            /// <summary>
            /// Writes to the network variable.
            /// </summary>
            /// <param name="data">The data to write.</param>
            /// <param name="writeTimeout">The write timeout.</param>
            public override void WriteValue(object data, TimeSpan writeTimeout)
            {
                m_writer.WriteValue(data, writeTimeout);
            }

            private NetworkVariableWriter<object> m_writer;
        }
        #endregion

        #endregion
    }
}
