/*
 * Provides three shared strategies for keeping a complex plot's ComplexDouble[] data between page
 * requests. None stores and restores nothing; the two broker instances differ only in whether
 * StateManagementBroker.ServerCache or SessionState supplies the per-context Hashtable. Save
 * stores args.GetData() under the property name or, for collection properties, in a nested
 * Hashtable keyed by collection index. Load walks the same path and hands args an empty array
 * whenever nothing usable is found, so it only recovers data saved with the same PropertyName,
 * IsCollectionProperty and CollectionIndex.
 */
using System;
using System.Collections;
using System.ComponentModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Where a complex plot of a web page keeps its data between requests (written new: declared nowhere in the
	/// tree; the complex counterpart of <see cref="XYDataStateManagement"/>, over the same state brokers): nowhere,
	/// in the server cache or in the session state.
	/// </summary>
	[TypeConverter(typeof(NationalInstruments.UI.Converters.ComplexDoubleDataStateManagementConverter))]
	[Serializable]
	public abstract class ComplexDoubleDataStateManagement : EnumObject
	{
		private static readonly ComplexDoubleDataStateManagement none = new NoneImpl();
		/// <summary>
		/// The boolean picks the broker: true reads from the server cache, false from the session
		/// state.
		/// </summary>
		private static readonly ComplexDoubleDataStateManagement serverCache = new BrokerImpl("ServerCache", true);
		private static readonly ComplexDoubleDataStateManagement sessionState = new BrokerImpl("SessionState", false);

		protected ComplexDoubleDataStateManagement()
		{
		}

		public abstract void Save(object context, ComplexDoubleDataStateManagementArgs args);

		public abstract void Load(object context, ComplexDoubleDataStateManagementArgs args);

		public sealed override Type UnderlyingType
		{
			get { return typeof(ComplexDoubleDataStateManagement); }
		}

		public static ComplexDoubleDataStateManagement None
		{
			get { return none; }
		}

		public static ComplexDoubleDataStateManagement ServerCache
		{
			get { return serverCache; }
		}

		public static ComplexDoubleDataStateManagement SessionState
		{
			get { return sessionState; }
		}

		private class NoneImpl : ComplexDoubleDataStateManagement
		{
			public override string Name
			{
				get { return "None"; }
			}

			public override void Save(object context, ComplexDoubleDataStateManagementArgs args)
			{
			}

			public override void Load(object context, ComplexDoubleDataStateManagementArgs args)
			{
			}
		}

		/// <summary>Keeps the data in the broker's state object of the context, under the property name (and index).</summary>
		private class BrokerImpl : ComplexDoubleDataStateManagement
		{
			/// <summary>
			/// One zero-length array shared by every Load that finds nothing.
			/// </summary>
			private static readonly ComplexDouble[] emptyData = new ComplexDouble[0];
			private readonly string name;
			private readonly bool serverCacheBroker;

			public BrokerImpl(string name, bool serverCacheBroker)
			{
				this.name = name;
				this.serverCacheBroker = serverCacheBroker;
			}

			public override string Name
			{
				get { return name; }
			}

			private StateManagementBroker Broker
			{
				get { return serverCacheBroker ? StateManagementBroker.ServerCache : StateManagementBroker.SessionState; }
			}

			public override void Save(object context, ComplexDoubleDataStateManagementArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				Hashtable stateObject = Broker.GetStateObjectForContext(context);
				if (stateObject == null)
				{
					// Without a state object for the context, the data is dropped silently.
					return;
				}
				if (args.IsCollectionProperty)
				{
					// The nested map is created the first time a collection property is saved,
					// e.g. index 2 of "Plots" ends up at stateObject["Plots"][2].
					Hashtable collectionMap = stateObject[args.PropertyName] as Hashtable;
					if (collectionMap == null)
					{
						collectionMap = new Hashtable();
						stateObject[args.PropertyName] = collectionMap;
					}
					collectionMap[args.CollectionIndex] = args.GetData();
				}
				else
				{
					stateObject[args.PropertyName] = args.GetData();
				}
			}

			public override void Load(object context, ComplexDoubleDataStateManagementArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				ComplexDouble[] data = null;
				Hashtable stateObject = Broker.GetStateObjectForContext(context);
				if (stateObject != null)
				{
					object found = stateObject[args.PropertyName];
					if (args.IsCollectionProperty)
					{
						Hashtable collectionMap = found as Hashtable;
						// If the value stored under the name is not a Hashtable, the lookup gives
						// null rather than throwing.
						found = collectionMap == null ? null : collectionMap[args.CollectionIndex];
					}
					// Any stored value of another type becomes null here and falls back to the
					// empty array.
					data = found as ComplexDouble[];
				}
				// SetData is never given null: with nothing stored it receives a zero-length
				// array.
				args.SetData(data ?? emptyData);
			}
		}
	}
}
