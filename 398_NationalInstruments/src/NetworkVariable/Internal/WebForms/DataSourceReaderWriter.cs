/*
 * Wraps a network variable location as a buffered subscriber for reading, adding a separate writer
 * in read-write mode. Create chooses the implementation from the binding mode. Each ConnectAsync
 * starts every underlying connection and routes their completions through a fresh ConnectManager,
 * which raises ConnectCompleted once: on the first error, or when all connections have finished.
 */
using System;
using NationalInstruments.NetworkVariable.Internal;

namespace NationalInstruments.NetworkVariable.Internal.WebForms
{
	internal abstract class DataSourceReaderWriter : DataSourceReaderWriterBase
	{
		class DataSourceReaderImpl : DataSourceReaderWriter
		{
			const int NumberConnections = 1;

			ConnectManager m_connectManager;

			public DataSourceReaderImpl(string location)
				: base(location)
			{
			}

			public override void ConnectAsync(TimeSpan timeout)
			{
				// Detaching the previous manager means completions from an earlier attempt are no
				// longer counted or reported.
				if (m_connectManager != null)
					BufferedSubscriber.ConnectCompleted -= m_connectManager.OnConnectCompleted;
				// Subscribing before ConnectAsync keeps a completion raised during the call from
				// being missed.
				var connectManager = new ConnectManager(this, NumberConnections);
				m_connectManager = connectManager;
				BufferedSubscriber.ConnectCompleted += connectManager.OnConnectCompleted;
				BufferedSubscriber.ConnectAsync(timeout);
			}

			public override void WriteValue(object data, TimeSpan writeTimeout)
			{
				// Read-only mode has no writer, so every write is rejected as not supported.
				throw Restricted.ExceptionBuilderBase.NotSupported();
			}

			public override NetworkVariableBindingMode BindingMode
			{
				get { return NetworkVariableBindingMode.Read; }
			}
		}

		class DataSourceReaderWriterImpl : DataSourceReaderWriter
		{
			/// <summary>
			/// Subscriber and writer must both complete before a successful ConnectCompleted is
			/// raised.
			/// </summary>
			const int NumberConnections = 2;

			NetworkVariableWriter<object> m_writer;
			ConnectManager m_connectManager;

			public DataSourceReaderWriterImpl(string location)
				: base(location)
			{
				m_writer = new NetworkVariableWriter<object>(location, false);
				m_writer.SynchronizeCallbacks = false;
			}



			/// <summary>
			/// Disposes the writer only on explicit disposal, then defers to the base.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing && m_writer != null)
					m_writer.Dispose();
				base.Dispose(disposing);
			}

			public override ConnectionStatus ConnectionStatus
			{
				get
				{
					// Connected only when both subscriber and writer are connected; any other
					// combination, including Connecting, maps to Disconnected.
					return ((base.ConnectionStatus == ConnectionStatus.Connected)
							&& (m_writer.ConnectionStatus == ConnectionStatus.Connected))
							? ConnectionStatus.Connected
							: ConnectionStatus.Disconnected;
				}
			}

			public override void ConnectAsync(TimeSpan timeout)
			{
				// Both sources must be detached from the old manager, or a stale completion could
				// still be counted.
				if (m_connectManager != null)
				{
					BufferedSubscriber.ConnectCompleted -= m_connectManager.OnConnectCompleted;
					m_writer.ConnectCompleted -= m_connectManager.OnConnectCompleted;
				}
				var connectManager = new ConnectManager(this, NumberConnections);
				m_connectManager = connectManager;
				BufferedSubscriber.ConnectCompleted += connectManager.OnConnectCompleted;
				m_writer.ConnectCompleted += connectManager.OnConnectCompleted;
				BufferedSubscriber.ConnectAsync(timeout);
				m_writer.ConnectAsync(timeout);
			}

			public override void WriteValue(object data, TimeSpan writeTimeout)
			{
				m_writer.WriteValue(data, writeTimeout);
			}

			public override NetworkVariableBindingMode BindingMode
			{
				get { return NetworkVariableBindingMode.ReadWrite; }
			}
		}

		/// <summary>
		/// Counts completions for one connect attempt and forwards at most one of them to the
		/// owning reader-writer.
		/// </summary>
		class ConnectManager
		{
			object m_syncObject = new object();
			int m_connectsComplete;
			DataSourceReaderWriter m_readerWriter;
			bool m_completeHandled;
			int m_numberConnections;

			public ConnectManager(DataSourceReaderWriter readerWriter, int numberConnections)
			{
				m_readerWriter = readerWriter;
				m_connectsComplete = 0;
				m_completeHandled = false;
				m_numberConnections = numberConnections;
			}

			/// <summary>
			/// Example with two connections: if the writer fails first, the count is 1 and the
			/// error is reported, and the later subscriber success is ignored; if both succeed, the
			/// second call reaches 2 and reports its own arguments.
			/// </summary>
			public void OnConnectCompleted(object sender, ConnectCompletedEventArgs e)
			{
				lock (m_syncObject)
				{
					m_connectsComplete++;
					if (!m_completeHandled && (e.Error != null))
					{
						m_completeHandled = true;
						m_readerWriter.OnConnectCompleted(e);
					}

					// The handled flag stops this count check from firing again after an error was
					// already reported.
					if (!m_completeHandled && m_connectsComplete >= m_numberConnections)
					{
						m_completeHandled = true;
						m_readerWriter.OnConnectCompleted(e);
					}
				}
			}
		}

		public abstract NetworkVariableBindingMode BindingMode { get; }

		public event EventHandler<ConnectCompletedEventArgs> ConnectCompleted;

		public DataSourceReaderWriter(string location)
			: base(location)
		{
			// The buffer holds two items; callbacks are not synchronized, and ConnectManager's
			// lock guards its counters against concurrent completions.
			BufferedSubscriber.ItemCapacity = 2;
			BufferedSubscriber.SynchronizeCallbacks = false;
		}

		public abstract void ConnectAsync(TimeSpan timeout);

		public abstract void WriteValue(object data, TimeSpan writeTimeout);

		/// <summary>
		/// Any mode other than Read, including undefined enum values, yields the read-write
		/// implementation.
		/// </summary>
		public static DataSourceReaderWriter Create(string location, NetworkVariableBindingMode bindingMode)
		{
			if (bindingMode == NetworkVariableBindingMode.Read)
			{
				return new DataSourceReaderImpl(location);
			}
			else
			{
				return new DataSourceReaderWriterImpl(location);
			}
		}

		/// <summary>
		/// Yields null if Reader is not a buffered subscriber of object.
		/// </summary>
		NetworkVariableBufferedSubscriber<object> BufferedSubscriber
		{
			get { return Reader as NetworkVariableBufferedSubscriber<object>; }
		}

		/// <summary>
		/// Returns a buffered subscriber of object, the type that BufferedSubscriber casts to.
		/// </summary>
		protected override NetworkVariableManager CreateReader(string location)
		{
			return new NetworkVariableBufferedSubscriber<object>(location, false);
		}

		public NetworkVariableData<object> ReadData()
		{
			return BufferedSubscriber.ReadData();
		}

		void OnConnectCompleted(ConnectCompletedEventArgs e)
		{
			// Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
			// between the check and the call.
			EventHandler<ConnectCompletedEventArgs> handler = ConnectCompleted;
			if (handler != null)
				handler(this, e);
		}
	}
}
