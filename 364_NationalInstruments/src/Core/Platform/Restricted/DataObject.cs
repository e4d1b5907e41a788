using System;
using System.IO.IsolatedStorage;
using System.Linq;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.Core.Platform.Restricted
{
	/// <summary>
	/// Provides basic formatting identifiers
	/// </summary>
	public sealed class DataFormats
	{
		/// <summary>
		/// Standard format for unformatted string data
		/// </summary>
		public const string StringFormat = "System.String";

		/// <summary>
		/// Standard format for core serialized data
		/// </summary>
		public const string Serializable = "PersistentObject";

		/// <summary>
		/// Standard format for text data
		/// </summary>
		public const string Text = "Text";

		private DataFormats()
		{}
	}

	/// <summary>
	/// Basic IDataObject implementation
	/// </summary>
	public sealed class DataObject : IDataObject
	{
		/// <summary>
		/// One entry per format; setting an existing format replaces its data.
		/// </summary>
		private SerializableDictionary<string, object> _dictionary;

		/// <summary>Constructor</summary>
		/// <param name="format">Implied format of PersistentObject</param>
		/// <param name="data"></param>
		public DataObject(Type format, object data)
			: this(DataFormats.Serializable, data)
		{}

		/// <summary>Constructor</summary>
		/// <param name="format"></param>
		/// <param name="data"></param>
		public DataObject(string format, object data)
			: this(format, data, true)
		{}

		/// <summary>Constructor</summary>
		/// <param name="format"></param>
		/// <param name="data"></param>
		/// <param name="autoConvert">Ignored</param>
		public DataObject(string format, object data, bool autoConvert)
		{
			_dictionary = new SerializableDictionary<string, object>();
			_dictionary.Add(format, data);
		}

		object IDataObject.GetData(string dataType)
		{
			object data = null;
			if (_dictionary.TryGetValue(dataType, out data))
                return data;
			return null;
		}

		/// <summary>
		/// Type queries look only at the serializable entry, and match when the requested
		/// type is assignable from the stored object's type.
		/// </summary>
		object IDataObject.GetData(Type dataType)
		{
			object data;
			if (_dictionary.TryGetValue(DataFormats.Serializable, out data))
			{
                if (dataType.IsAssignableFrom(data.GetType()))
				{
					return data;
				}
			}
			return null;
		}

		object IDataObject.GetData(string dataType, bool convert)
		{
			object data;
			if (_dictionary.TryGetValue(dataType, out data))
				return data;
			return null;
		}

		bool IDataObject.GetDataPresent(string dataType)
		{
			return _dictionary.ContainsKey(dataType);
		}

		bool IDataObject.GetDataPresent(Type dataType)
		{
			object data;
			if (_dictionary.TryGetValue(DataFormats.Serializable, out data))
			{
                return dataType.IsAssignableFrom(data.GetType());
			}
			return false;
		}

		bool IDataObject.GetDataPresent(string dataType, bool convert)
		{
			return _dictionary.ContainsKey(dataType);
		}

		string[] IDataObject.GetFormats()
		{
			return _dictionary.Keys.ToArray();
		}

		string[] IDataObject.GetFormats(bool autoConvert)
		{
			return _dictionary.Keys.ToArray();
		}

		void IDataObject.SetData(object data)
		{
			((IDataObject) this).SetData(data.GetType(), data);
		}

		void IDataObject.SetData(string dataType, object data)
		{
			((IDataObject) this).SetData(dataType, data, true);
		}

		/// <summary>
		/// Stored under the short type name, which the Type-based getters do not consult.
		/// </summary>
		void IDataObject.SetData(Type dataType, object data)
		{
			((IDataObject) this).SetData(dataType.Name, data);
		}

		void IDataObject.SetData(string dataType, object data, bool convert)
		{
			if (string.IsNullOrEmpty(dataType))
			{
				// Empty formats are rejected as well as null, both with ArgumentNullException.
				throw new ArgumentNullException("dataType");
			}
			_dictionary[dataType] = data;
		}
	}
}
