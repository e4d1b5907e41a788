/*
 * Serves network variable values to ASP.NET data-bound controls as a single row with one column
 * per binding, and writes updated fields back. Every read and write goes through GetConnection. It
 * finds or creates a connection in the application-wide HttpRuntime.Cache under a key built from
 * the binding's mode and location, so pages and requests share one connection per variable. An
 * entry left unused for ConnectionCacheExpiration is dropped by the cache, and its removal
 * callback disposes the connection. The single view builds the row in ExecuteSelect and writes the
 * bindings that are not read-only in ExecuteUpdate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.Caching;
using System.Web.UI;

using NationalInstruments.NetworkVariable.Internal;
using NationalInstruments.NetworkVariable.Internal.Design.WebForms;
using NationalInstruments.NetworkVariable.Internal.WebForms;

namespace NationalInstruments.NetworkVariable.WebForms
{
    /// <summary>
    /// A data source control whose one row holds the values of network variables, one field per binding. The
    /// connections are kept in the application cache across requests and closed when unused for
    /// ConnectionCacheExpiration.
    /// </summary>
    [LicenseProvider(typeof(NetworkVariableLicenseProvider))]
    [Designer(typeof(NetworkVariableDataSourceDesigner))]
    [ToolboxItem(typeof(NetworkVariableDataSourceToolboxItem))]
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class NetworkVariableDataSource : DataSourceControl, INetworkVariableBindingContext
    {
        private const string DefaultViewName = "DefaultView";
        private const string ConnectionTimeoutKey = "ConnectionTimeout";
        private const string ConnectionCacheExpirationKey = "ConnectionCacheExpiration";
        private const string DefaultConnectionTimeoutText = "00:00:10";
        private const string DefaultConnectionCacheExpirationText = "00:05:00";
        /// <summary>
        /// These are parsed from the same text that the DefaultValue attributes use, so the
        /// designer's default and the runtime default stay equal: 10 seconds here and 5 minutes
        /// below.
        /// </summary>
        private static readonly TimeSpan DefaultConnectionTimeout = TimeSpan.Parse(DefaultConnectionTimeoutText);
        private static readonly TimeSpan DefaultConnectionCacheExpiration = TimeSpan.Parse(DefaultConnectionCacheExpirationText);
        /// <summary>
        /// A key is this prefix followed by the mode, a bar and the location, for example
        /// Read|\\machine\process\variable. A binding that reads and one that writes the same
        /// variable therefore get separate connections.
        /// </summary>
        private const string CacheKeyPrefix = "NationalInstruments.NetworkVariable.WebForms.NetworkVariableDataSource|";
        /// <summary>
        /// This is static because the cache is shared by every instance and every request.
        /// </summary>
        private static readonly object cacheLock = new object();

        private readonly NetworkVariableBindingCollection bindings;
        private NetworkVariableDataSourceView view;

        /// <summary>
        /// Initializes a new instance of the NetworkVariableDataSource class.
        /// </summary>
        public NetworkVariableDataSource()
        {
            LicenseManager.Validate(typeof(NetworkVariableDataSource), this).Dispose();
            bindings = new NetworkVariableBindingCollection(this);
        }

        /// <summary>
        /// Gets the bindings of the data source.
        /// </summary>
        [Category("Data")]
        [Description("The network variables that the data source binds.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(NetworkVariableBindingCollectionEditor), typeof(UITypeEditor))]
        public NetworkVariableBindingCollection Bindings
        {
            get { return bindings; }
        }

        /// <summary>
        /// Gets or sets the time that a connection is allowed to be made.
        /// </summary>
        [Category("Behavior")]
        [Description("The time that a connection is allowed to be made.")]
        [DefaultValue(typeof(TimeSpan), DefaultConnectionTimeoutText)]
        public TimeSpan ConnectionTimeout
        {
            // The value is kept in ViewState, so a value set on the page survives postbacks.
            get { return ControlUtility.GetProperty(ViewState, ConnectionTimeoutKey, DefaultConnectionTimeout); }
            set { ControlUtility.SetProperty(ViewState, ConnectionTimeoutKey, value, DefaultConnectionTimeout); }
        }

        /// <summary>
        /// Gets or sets how long an unused connection is kept for later requests.
        /// </summary>
        [Category("Behavior")]
        [Description("How long an unused connection is kept for later requests.")]
        [DefaultValue(typeof(TimeSpan), DefaultConnectionCacheExpirationText)]
        public TimeSpan ConnectionCacheExpiration
        {
            get { return ControlUtility.GetProperty(ViewState, ConnectionCacheExpirationKey, DefaultConnectionCacheExpiration); }
            set { ControlUtility.SetProperty(ViewState, ConnectionCacheExpirationKey, value, DefaultConnectionCacheExpiration); }
        }

        TimeSpan INetworkVariableBindingBaseContext.AmbientConnectionTimeout
        {
            get { return ConnectionTimeout; }
        }

        TimeSpan INetworkVariableBindingBaseContext.AmbientWriteTimeout
        {
            // Writes use the writer's default timeout; this control has no setting for it.
            get { return NetworkVariableWriter<object>.DefaultWriteTimeout; }
        }

        protected override DataSourceView GetView(string viewName)
        {
            // viewName is not checked: every name gets the same view, created on first request.
            if (view == null)
            {
                view = new NetworkVariableDataSourceView(this, DefaultViewName);
            }
            return view;
        }

        protected override ICollection GetViewNames()
        {
            return new string[] { DefaultViewName };
        }

        ConnectionStatus INetworkVariableBindingContext.GetConnectionStatus(NetworkVariableBinding binding)
        {
            // Each context call goes through GetConnection, so the first call for a location may
            // block while it connects.
            return GetConnection(binding).ReaderWriter.ConnectionStatus;
        }

        NetworkVariableData<object> INetworkVariableBindingContext.GetData(NetworkVariableBinding binding)
        {
            return GetConnection(binding).ReadData();
        }

        object INetworkVariableBindingContext.GetValue(NetworkVariableBinding binding)
        {
            return binding.BindingType.Convert(GetConnection(binding).ReadData().GetValue());
        }

        void INetworkVariableBindingContext.SetValue(NetworkVariableBinding binding, object data)
        {
            GetConnection(binding).ReaderWriter.WriteValue(data, NetworkVariableWriter<object>.DefaultWriteTimeout);
        }

        /// <summary>
        /// Returns the cached connection of the binding's location and mode, connecting it on first use; the wait
        /// for the connection ends after ConnectionTimeout.
        /// </summary>
        private CachedConnection GetConnection(NetworkVariableBinding binding)
        {
            // This check runs before the cache is touched, so an empty location never creates an
            // entry.
            if (binding.Location.Length == 0)
            {
                throw ExceptionBuilder.MustSpecifyLocation();
            }
            string key = string.Format(CultureInfo.InvariantCulture, "{0}{1}|{2}", CacheKeyPrefix, binding.BindingMode, binding.Location);
            CachedConnection connection;
            // Lookup, insert and connect happen under one static lock, so two requests can't each
            // create a connection for the same key. The cost is that lookups for every key wait
            // behind a connect of up to ConnectionTimeout.
            lock (cacheLock)
            {
                connection = HttpRuntime.Cache[key] as CachedConnection;
                if (connection == null)
                {
                    connection = new CachedConnection(DataSourceReaderWriter.Create(binding.Location, binding.BindingMode));
                    // This is a sliding expiration: each cache read restarts the window. The
                    // window is the ConnectionCacheExpiration of whichever control created the
                    // entry. When the entry is removed for any reason, the callback disposes its
                    // reader/writer.
                    HttpRuntime.Cache.Insert(key, connection, null, Cache.NoAbsoluteExpiration, ConnectionCacheExpiration,
                        CacheItemPriority.Normal, delegate(string k, object value, CacheItemRemovedReason reason) { ((CachedConnection)value).Dispose(); });
                    // The connect runs after the insert, and its outcome is not checked. If the
                    // wait times out, the entry stays cached, and ReadData reports Unconnected
                    // whenever the status is not Connected.
                    connection.Connect(ConnectionTimeout);
                }
            }
            return connection;
        }

        /// <summary>
        /// A connection kept across requests, with the value it last read: the buffered subscriber hands each value out
        /// once, and later requests still show it.
        /// </summary>
        private sealed class CachedConnection : IDisposable
        {
            private readonly DataSourceReaderWriter readerWriter;
            private NetworkVariableData<object> lastData;

            public CachedConnection(DataSourceReaderWriter readerWriter)
            {
                this.readerWriter = readerWriter;
            }

            public DataSourceReaderWriter ReaderWriter
            {
                get { return readerWriter; }
            }

            public void Connect(TimeSpan timeout)
            {
                // The handler is attached before ConnectAsync, so a completion raised at once is
                // not missed. WaitOne's result is ignored, so a timeout returns without an error.
                using (ManualResetEvent completed = new ManualResetEvent(false))
                {
                    EventHandler<ConnectCompletedEventArgs> onCompleted = delegate { completed.Set(); };
                    readerWriter.ConnectCompleted += onCompleted;
                    readerWriter.ConnectAsync(timeout);
                    completed.WaitOne(timeout);
                    // The handler is detached before the using block disposes the event.
                    readerWriter.ConnectCompleted -= onCompleted;
                }
            }

            public NetworkVariableData<object> ReadData()
            {
                // Each connection has its own lock, since requests on different threads share the
                // connection and its lastData.
                lock (this)
                {
                    if (readerWriter.ConnectionStatus != ConnectionStatus.Connected)
                    {
                        // lastData is left untouched here, so after a reconnection an empty read
                        // shows the value seen before the disconnection.
                        return NetworkVariableData<object>.FromEmptyData(ServerDataInformation.Unconnected);
                    }
                    NetworkVariableData<object> data = readerWriter.ReadData();
                    // An empty read keeps the earlier value. For example, value 5 is read and then
                    // an empty read returns 5 again; only the very first read can store an empty
                    // result.
                    if (data.HasValue || lastData == null)
                    {
                        lastData = data;
                    }
                    return lastData;
                }
            }

            public void Dispose()
            {
                // This is called by the cache's removal callback.
                readerWriter.Dispose();
            }
        }

        /// <summary>
        /// The one view of the data source: selecting gives one row with a field per binding (null where no value has
        /// arrived), updating writes the fields of the bindings that write.
        /// </summary>
        private sealed class NetworkVariableDataSourceView : DataSourceView
        {
            private readonly NetworkVariableDataSource owner;

            public NetworkVariableDataSourceView(NetworkVariableDataSource owner, string viewName)
                : base(owner, viewName)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Only updating is supported; inserting and deleting keep the base class's false.
            /// </summary>
            public override bool CanUpdate
            {
                get { return true; }
            }

            protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
            {
                // The invariant locale keeps comparisons and conversions in the table independent
                // of the server's culture.
                DataTable table = new DataTable();
                table.Locale = CultureInfo.InvariantCulture;
                DataRow row = table.NewRow();
                // Every column is added before any field is set, since a field is assigned by the
                // name of an existing column.
                foreach (NetworkVariableBinding binding in owner.Bindings)
                {
                    table.Columns.Add(binding.Name, typeof(object));
                }
                foreach (NetworkVariableBinding binding in owner.Bindings)
                {
                    // Reading a binding may connect it on first use.
                    NetworkVariableData<object> data = ((INetworkVariableBindingContext)owner).GetData(binding);
                    // A binding with no value yet gives DBNull; otherwise the raw value is
                    // converted by the binding's type.
                    row[binding.Name] = data.HasValue ? binding.BindingType.Convert(data.GetValue()) : DBNull.Value;
                }
                table.Rows.Add(row);
                // The result is a DataView over the single row.
                return table.DefaultView;
            }

            protected override int ExecuteUpdate(IDictionary keys, IDictionary values, IDictionary oldValues)
            {
                int written = 0;
                // keys and oldValues are not used; each entry is matched to a binding by its name.
                foreach (DictionaryEntry entry in values)
                {
                    NetworkVariableBinding binding = owner.Bindings.Find(entry.Key as string);
                    // Non-string keys, unknown names and read-only bindings are skipped. For
                    // example, {A:1, B:2, X:3} with B read-only and X unknown writes only A and
                    // returns 1.
                    if (binding != null && binding.BindingMode != NetworkVariableBindingMode.Read)
                    {
                        binding.SetValue(entry.Value);
                        written++;
                    }
                }
                // This is raised even when nothing was written, so bound controls rebind and read
                // again.
                OnDataSourceViewChanged(EventArgs.Empty);
                return written;
            }
        }
    }
}
