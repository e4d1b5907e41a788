using System;
using System.ComponentModel;

using NationalInstruments.NetworkVariable.Internal;
using NationalInstruments.NetworkVariable.Internal.Design.WindowsForms;
using NationalInstruments.NetworkVariable.Internal.WindowsForms;

namespace NationalInstruments.NetworkVariable.WindowsForms
{
    /// <summary>
    /// Binds a network variable to a NetworkVariableDataSource, which exposes its value under the binding's name.
    /// </summary>
    [TypeConverter(typeof(NetworkVariableBindingConverter))]
    public sealed class NetworkVariableBinding : NetworkVariableBindingBase
    {
        private const BindingConnectionBehavior DefaultConnectionBehavior = BindingConnectionBehavior.Read;

        private BindingConnectionBehavior connectionBehavior = DefaultConnectionBehavior;
        private DataSourceReaderWriter readerWriter;
        private NetworkVariableData<object> data = NetworkVariableData<object>.FromEmptyData(ServerDataInformation.Unconnected);

        /// <summary>
        /// Initializes a new instance of the NetworkVariableBinding class.
        /// </summary>
        public NetworkVariableBinding()
        {
        }

        /// <summary>
        /// Gets or sets what the binding does when it connects: nothing, read the current value, or write its value.
        /// </summary>
        [Category("Behavior")]
        [Description("What the binding does when it connects.")]
        [DefaultValue(DefaultConnectionBehavior)]
        public BindingConnectionBehavior ConnectionBehavior
        {
            get { return connectionBehavior; }
            set { connectionBehavior = value; }
        }

        /// <summary>
        /// Occurs when the binding receives a value.
        /// </summary>
        public event EventHandler<DataUpdatedEventArgs<object>> DataUpdated;

        /// <summary>
        /// Returns the data last received; it holds no value before the first one arrives.
        /// </summary>
        public NetworkVariableData<object> GetData()
        {
            return data;
        }

        /// <summary>
        /// Returns the value last received.
        /// </summary>
        /// <exception cref="InvalidOperationException">No value has been received.</exception>
        public object GetValue()
        {
            return data.GetValue();
        }

        /// <summary>
        /// Writes a value to the network variable.
        /// </summary>
        /// <param name="value">The value to write.</param>
        public void SetValue(object value)
        {
            if (Context == null)
            {
                throw ExceptionBuilder.MustBeInBindingCollection();
            }
            if (BindingMode == NetworkVariableBindingMode.Read)
            {
                throw ExceptionBuilder.BindingReadWrite();
            }
            if (readerWriter == null)
            {
                throw ExceptionBuilder.MustCallConnect();
            }
            readerWriter.WriteValue(value, Context.AmbientWriteTimeout);
        }

        /// <summary>
        /// Connects to the network variable; on Write, the value last received or set is written.
        /// </summary>
        internal void Connect(TimeSpan timeout)
        {
            if (Location.Length == 0)
            {
                throw ExceptionBuilder.MustSpecifyLocation();
            }
            Disconnect();
            DataSourceReaderWriter newReaderWriter = DataSourceReaderWriter.Create(Location, BindingMode);
            newReaderWriter.DataUpdated += OnDataUpdated;
            readerWriter = newReaderWriter;
            readerWriter.Connect(timeout, connectionBehavior, data.HasValue ? data.GetValue() : null);
        }

        internal void Disconnect()
        {
            if (readerWriter != null)
            {
                readerWriter.DataUpdated -= OnDataUpdated;
                readerWriter.Dispose();
                readerWriter = null;
            }
        }

        internal override ConnectionStatus GetConnectionStatus(INetworkVariableBindingBaseContext context)
        {
            return readerWriter == null ? ConnectionStatus.Disconnected : readerWriter.ConnectionStatus;
        }

        private void OnDataUpdated(object sender, DataUpdatedEventArgs<object> e)
        {
            data = e.Data;
            EventHandler<DataUpdatedEventArgs<object>> handler = DataUpdated;
            if (handler != null)
            {
                handler(this, new BindingDataUpdatedEventArgs<object>(this, e.Data));
            }
        }
    }
}
