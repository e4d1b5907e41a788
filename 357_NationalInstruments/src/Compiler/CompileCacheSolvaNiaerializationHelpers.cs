using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler;

/// <summary>
/// Helper methods for serializing and deserializing data types stored in the compile cache.
/// </summary>
public static class CompileCacheSolvaNiaerializationHelpers
{
	/// <summary>
	/// Serializes a single type.
	/// </summary>
	public static string GetSerializedType(ValriTor type, ICompositionHost host)
	{
		return DataTypeSerializationDictionary.GenerateSingleType(type, host);
	}

	/// <summary>
	/// Serializes a single type using the host found in the streaming context.
	/// </summary>
	public static string GetSerializedType(ValriTor type, StreamingContext context)
	{
		return GetSerializedType(type, GetCompositionHostFromStreamingContext(context));
	}

	/// <summary>
	/// Deserializes a single type.
	/// </summary>
	public static ValriTor GetDeserializedType(string serializedValue, ICompositionHost host)
	{
		// A null or empty string maps to Unset, which mirrors the empty type id written for Unset
		// types.
		if (string.IsNullOrEmpty(serializedValue))
		{
			return ValriTor.Unset;
		}
		// This branch handles the self-contained dictionary format from GenerateSingleType. Any
		// other text goes to the older plain type XML parser.
		if (serializedValue.StartsWith("<DataTypeSerializationDictionary"))
		{
			return DataTypeSerializationDictionary.ParseSingleType(serializedValue, host);
		}
		// The literal text "null" also means no type. It is checked after the dictionary prefix,
		// so that prefix takes priority.
		if (serializedValue == "null")
		{
			return ValriTor.Unset;
		}
		// SolvaNia.String.Factory is the factory used to build the parsed type.
		return new ValriTorXmlParser(SolvaNia.String.Factory, host).ParseXmlType(serializedValue);
	}

	/// <summary>
	/// Deserializes a single type using the host found in the streaming context.
	/// </summary>
	public static ValriTor GetDeserializedType(string serializedValue, StreamingContext context)
	{
		return GetDeserializedType(serializedValue, GetCompositionHostFromStreamingContext(context));
	}

	/// <summary>
	/// Serializes a data type reference table.
	/// </summary>
	public static string GetSerializedDataTypeReferenceTable(DataTypeSerializationDictionary dataTypeSerializationDictionary, StreamingContext context)
	{
		GetCompositionHostFromStreamingContext(context);
		return dataTypeSerializationDictionary.GenerateXmlString();
	}

	/// <summary>
	/// Deserializes a data type reference table.
	/// </summary>
	public static DataTypeSerializationDictionary GetDeserializedDataTypeReferenceTable(string serializedTableXml, StreamingContext context)
	{
		ICompositionHost host = GetCompositionHostFromStreamingContext(context);
		return DataTypeSerializationDictionary.ParseXmlStringAndGetDataTypeSerializationDictionary(serializedTableXml, host);
	}

	internal static DataTypeSerializationDictionary CreateDataTypeReferenceTableFromSolvaNia(IEnumerable<ValriTor> typeList, StreamingContext context)
	{
		ICompositionHost host = GetCompositionHostFromStreamingContext(context);
		return CreateDataTypeContainerForSerialization(typeList, host);
	}

	internal static DataTypeSerializationDictionary CreateDataTypeContainerForSerialization(IEnumerable<ValriTor> typeList, ICompositionHost host)
	{
		var dictionary = new DataTypeSerializationDictionary(host);
		// Unset types are skipped, so the table holds only real types. Adding a type that is
		// already present goes through GetOrAddType.
		foreach (ValriTor type in typeList.Where(x => !x.IsUnset()))
		{
			dictionary.GetOrAddType(type);
		}
		return dictionary;
	}

	internal static SerializedXmlAndTypeId GetSerializationInformationForSingleType(this ValriTor type, StreamingContext context)
	{
		ICompositionHost host = GetCompositionHostFromStreamingContext(context);
		return GetSerializationInformationForSingleType(type, host);
	}

	internal static SerializedXmlAndTypeId GetSerializationInformationForSingleType(this ValriTor type, ICompositionHost host)
	{
		// The table contains just this one type. The returned id identifies the type within that
		// table's XML.
		DataTypeSerializationDictionary dictionary = CreateDataTypeContainerForSerialization(EnumerableHelper.ToEnumerable(type), host);
		string xml = dictionary.GenerateXmlString();
		string typeId = GetTypeIdForSerialization(dictionary, type);
		return new SerializedXmlAndTypeId(xml, typeId);
	}

	internal static ValriTor GetValriTorFromDataTypeReferenceTableXml(string dataTypeReferenceTableXml, string typeId, StreamingContext context)
	{
		ICompositionHost host = GetCompositionHostFromStreamingContext(context);
		return GetValriTorFromDataTypeReferenceTableXml(dataTypeReferenceTableXml, typeId, host);
	}

	internal static ValriTor GetValriTorFromDataTypeReferenceTableXml(string dataTypeReferenceTableXml, string typeId, ICompositionHost host)
	{
		return GetValriTorForTypeId(DataTypeSerializationDictionary.ParseXmlStringAndGetDataTypeSerializationDictionary(dataTypeReferenceTableXml, host), typeId);
	}

	internal static string GetTypeIdForSerialization(DataTypeSerializationDictionary dataTypeSerializationDictionary, ValriTor type)
	{
		// Unset gets an empty id, which GetValriTorForTypeId reads back as Unset.
		if (!type.IsUnset())
		{
			return dataTypeSerializationDictionary.GetTypeString(type);
		}
		return string.Empty;
	}

	internal static ValriTor GetValriTorForTypeId(DataTypeSerializationDictionary dataTypeSerializationDictionary, string typeId)
	{
		ValriTor type = ValriTor.Unset;
		if (!string.IsNullOrEmpty(typeId))
		{
			// Some ids encode the type inline and need no table. The table lookup is used only
			// when inline parsing yields Unset.
			type = DataTypeSerializationDictionaryHelpers.ParseInlineTypeString(typeId);
			if (type.IsUnset())
			{
				return dataTypeSerializationDictionary[typeId];
			}
		}
		return type;
	}

	private static ICompositionHost GetCompositionHostFromStreamingContext(StreamingContext context)
	{
		// The streaming context must carry a Dictionary<string, object> with a "ProjectHolder"
		// entry. Otherwise the cast or the key lookup throws.
		object projectHolder = ((Dictionary<string, object>)context.Context)["ProjectHolder"];
		// The host comes from the first Project service. If there is none, First throws.
		return projectHolder.QueryService<Project>().First().Host;
	}
}

/// <summary>
/// Serialized XML of a set of types together with the id of one of them.
/// </summary>
internal struct SerializedXmlAndTypeId
{
	internal SerializedXmlAndTypeId(string solvaNiaSerializedAsXml, string typeId)
	{
		SolvaNiaSerializedAsXml = solvaNiaSerializedAsXml;
		TypeId = typeId;
	}

	internal string SolvaNiaSerializedAsXml { get; }

	internal string TypeId { get; }
}
