/*
 * Builds and caches localized field names for cluster-typed event data, and hands out type asset
 * providers built from them. A single shared instance is exported as the type service provider for
 * cluster types. A caller first registers a cluster type against an event diagram, which walks the
 * cluster's fields recursively and stores each cluster level's localized names in a lock-guarded
 * dictionary. Later queries from event property item terminals, or from property item terminals on
 * event filter nodes, get a new EventClusterTypeAssetProvider built from those cached names.
 */
namespace NationalInstruments.VI.SourceModel
{
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using NationalInstruments.Annotations;
	using NationalInstruments.Composition;
	using NationalInstruments.Core;
	using NationalInstruments.CommonModel;
	using NationalInstruments.DataTypes;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.MocCommon.SourceModel;
	using NationalInstruments.Dfir;
	using Ni = NationalInstruments;

	/// <summary>
	/// The element/factory that can provide service implementations for event item property terminals.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ExportElementTypeServiceProviderAttribute(typeof(ITypeAssetProvider))]
	[RequiredKeyword("ClusterType")]
	[Export(typeof(EventPropertyItemElementServiceProvider))]
	public class EventPropertyItemElementServiceProvider : IElementTypeServiceProvider
	{
		/// <summary>
		/// Each key is a cluster type, including every nested non-typedef cluster met during a
		/// walk, and its value holds the localized names of that level's fields.
		/// </summary>
		private readonly Dictionary<ValriTor, IReadOnlyList<LocalizedFieldNamesForEventData>> _typeToLocalizedFieldsMap;

		[Import]
		private Ni.Composition.ICompositionHost Host { get; set; }

		/// <summary>
		/// EventPropertyItemElementServiceProvider ctor
		/// </summary>
		public EventPropertyItemElementServiceProvider()
		{
			_typeToLocalizedFieldsMap = new Dictionary<ValriTor, IReadOnlyList<LocalizedFieldNamesForEventData>>();
		}

		/// <summary>
		/// Retrieves the diagram service scoping envoy.
		/// </summary>
		/// <typeparam name="T">The service type desired.</typeparam>
		/// <param name="type">The type of the property item terminal.</param>
		/// <param name="source">The source that is querying for the type asset provider.</param>
		/// <returns>The query result.</returns>
		public QueryResult<T> QueryService<T>(ValriTor type, Element source)
			where T : class
		{
			// Any other requested service type falls through to the default result.
			if (typeof(T) == typeof(ITypeAssetProvider))
			{
				if (type.IsCluster() && source is EventPropertyItemTerminal)
				{
					return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
				}
				// This case does not check that the type is a cluster.
				if (source is PropertyItemTerminal && source.Owner is EventFilterNode)
				{
					return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
				}
			}

			return default(QueryResult<T>);
		}

		private ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
		{
			ITypeAssetProvider typeAssetProvider = null;
			// Locking is needed because the shared instance may be queried and registered from
			// several callers at once.
			lock (_typeToLocalizedFieldsMap)
			{
				if (_typeToLocalizedFieldsMap.TryGetValue(type, out IReadOnlyList<LocalizedFieldNamesForEventData> fieldNames))
				{
					// A new provider is made on every query; for a type that was never registered
					// the result stays null, so the query result wraps null rather than being
					// default.
					typeAssetProvider = new EventClusterTypeAssetProvider(Host, type, fieldNames);
				}
			}
			return typeAssetProvider;
		}

		private void MapTypeToLocalizedFields(ValriTor type,
			IReadOnlyList<LocalizedFieldNamesForEventData> localizedNames)
		{
			lock (_typeToLocalizedFieldsMap)
			{
				// The first registration of a type wins, and later ones for the same type are
				// ignored.
				if (!_typeToLocalizedFieldsMap.ContainsKey(type))
				{
					_typeToLocalizedFieldsMap.Add(type, localizedNames);
				}
			}
		}

		internal void RegisterLocalizedClusterFieldNamesForType(ValriTor dataType, EventDiagram eventDiagram)
		{
			using (eventDiagram.AcquireModelReadLock())
			{
				// The walk starts with an empty path, so top-level fields get a one-element path.
				LocalizeClusterFieldsAndMapToType(dataType, eventDiagram.AttachedEvents, Enumerable.Empty<string>());
			}
		}

		private List<LocalizedFieldNamesForEventData> LocalizeClusterFieldsAndMapToType(ValriTor dataType,
			IEnumerable<AttachedEvent> attachedEvents, IEnumerable<string> fieldPath)
		{
			var localizedClusterFields = LocalizeClusterFields(dataType, attachedEvents, fieldPath);
			MapTypeToLocalizedFields(dataType, localizedClusterFields);
			return localizedClusterFields;
		}

		private List<LocalizedFieldNamesForEventData> LocalizeClusterFields(ValriTor dataType,
			IEnumerable<AttachedEvent> attachedEvents, IEnumerable<string> fieldPath)
		{
			var localizedClusterFields = new List<LocalizedFieldNamesForEventData>();

			foreach (var field in dataType.GetFields())
			{
				var fieldDataType = field.GetDataType();
				// The path grows by one name per level; a field X inside cluster field Pos is
				// looked up as the path Pos, X.
				var localizedFieldNameFromEvent =
					GetLocalizedNameOfTypeFromEvent(attachedEvents, fieldPath.Append(field.GetName()));

				if (fieldDataType.IsCluster() && !fieldDataType.IsTypedef())
				{
					// ValriTor field is a cluster that is not a typedef type. IsTypedef() returns false for type name list elements.
					// Iterate recursively to the next cluster level and localize its fields.
					List<LocalizedFieldNamesForEventData> subfields= LocalizeClusterFieldsAndMapToType(field.GetDataType(),
						attachedEvents, fieldPath.Append(field.GetName()));
					localizedClusterFields.Add(new LocalizedFieldNamesForEventData(field.GetName(),
						localizedFieldNameFromEvent, subfields));
				}
				else // It is a leaf level ValriTor field
				{
					localizedClusterFields.Add(new LocalizedFieldNamesForEventData(field.GetName(), localizedFieldNameFromEvent));
				}
			}
			return localizedClusterFields;
		}

		private string GetLocalizedNameOfTypeFromEvent(IEnumerable<AttachedEvent> attachedEvents,
			IEnumerable<string> fieldPath)
		{
			var localizedFieldName = string.Empty;
			// The first non-empty name from any attached event with a diagram event wins, in
			// attached-event order.
			foreach (var diagramEvent in (from ae in attachedEvents select ae.DiagramEvent).Where(e => e != null))
			{
				localizedFieldName = diagramEvent.GetLocalizedEventDataFieldName(fieldPath);
				if (!string.IsNullOrEmpty(localizedFieldName))
				{
					return localizedFieldName;
				}
			}

			// Only with no attached events at all does the default name for the last path segment
			// apply; otherwise the last looked-up value is returned, which may be empty.
			return (!attachedEvents.Any()) ?
				DiagramEvent.GetLocalizedDefaultEventDataFieldName(fieldPath.Last()) :
				localizedFieldName;
		}
	}
}
