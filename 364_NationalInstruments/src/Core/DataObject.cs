using System.Linq;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides a container for data that is being transferred in Drag and Drop.
    /// This transfer of data between and within processes can be done by the clipboard or drag-drop operations.
    /// </summary>
    public sealed class DataObject : IDataObject
    {
        private SerializableDictionary<string, object> _dictionary;

        /// <summary>
        /// Specifies the method that will handle the Delayed Rendering event of a <see cref="DataObject"/> object.
        /// </summary>
        public delegate object DelayedRenderingFunction(string format);

        /// <summary>
        /// Specifies handler of Delayed Rendering.
        /// </summary>
        public DelayedRenderingFunction DelayedRenderingHandler { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataObject"/> class.
        /// The instance is empty, and you must explicitly add data to it.
        /// </summary>
        public DataObject()
        {
            // The default constructor starts with no formats; data is added later through SetData.
            _dictionary = new SerializableDictionary<string, object>();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DataObject"/> class,
        /// containing the specified data and its associated type and format.
        /// </summary>
        /// <param name="format">The type format of data.</param>
        /// <param name="data">The data to be stored.</param>
        public DataObject(System.Type format, object data)
            : this(format.FullName, data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataObject"/> class,
        /// containing the specified data and its associated type and format.
        /// </summary>
        /// <param name="format">A string that specifies the type format of data.</param>
        /// <param name="data">The data to be stored.</param>
        public DataObject(string format, object data)
            : this(format, data, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataObject"/> class,
        /// containing the specified data and its associated type and format, copies the data to a managed or unmanaged format with a format that is compatible
        /// with the value of the <paramref name="autoConvert"/> parameter, and converted from one form to another.
        /// </summary>
        /// <param name="format">A string that specifies the type format of data.</param>
        /// <param name="data">The data to be stored.</param>
        /// <param name="autoConvert">true to automatically determine whether the format of the data should be converted to a different format before or after being retrieved; otherwise, false.</param>
        public DataObject(string format, object data, bool autoConvert)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(format, "format");
            // A null payload is rejected only here; SetData accepts null.
            Verifier.VerifyArgumentIsNotNull(data, "data");

            _dictionary = new SerializableDictionary<string, object>();
            _dictionary.Add(format, data);
        }

        /// <summary>
        /// Retrieves the data associated with the specified class type format.
        /// </summary>
        /// <param name="format">A string that specifies the format of the value to be retrieved.</param>
        /// <returns>Data in the specified format, or null.</returns>
        public object GetData(string format)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(format, "format");

            object data = null;
            // A stored null is treated as missing, so the delayed handler is asked for it.
            if (_dictionary.TryGetValue(format, out data) && data != null)
            {
                return data;
            }
            else if (DelayedRenderingHandler != null)
            {
                object value = DelayedRenderingHandler(format);
                if (value != null)
                {
                    // A value from the handler is cached, so the handler runs at most once per
                    // format as long as it returns a value.
                    _dictionary[format] = value;
                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves the data associated with the specified data format.
        /// </summary>
        /// <param name="format">The format of the data to retrieve.</param>
        /// <returns>Data in the specified format, or null.</returns>
        public object GetData(System.Type format)
        {
            Verifier.VerifyArgumentIsNotNull(format, "format");

            object data = null;
            // A format key stored with null data yields null here. The match succeeds only when
            // the stored data is an instance of the requested type.
            if (_dictionary.TryGetValue(format.FullName, out data) && format.IsInstanceOfType(data))
            {
                return data;
            }

            return null;
        }
        /// <summary>
        /// Retrieves the data associated with the specified data format, using an automatic conversion parameter to determine whether to convert the data to the format.
        /// </summary>
        /// <param name="format">A string that specifies the format of the value to be retrieved.</param>
        /// <param name="autoConvert">true to automatically convert the data to the specified format; otherwise, false.</param>
        /// <returns>Data in the specified format, or null.</returns>
        public object GetData(string format, bool autoConvert)
        {
            // This overload skips the format check of GetData(string); autoConvert is not used.
            object data = null;
            if (_dictionary.TryGetValue(format, out data) && data != null)
            {
                return data;
            }
            else if (DelayedRenderingHandler != null)
            {
                object value = DelayedRenderingHandler(format);
                if (value != null)
                {
                    _dictionary[format] = value;
                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// Determines whether data stored in this instance is associated with, or can be converted to, the specified format.
        /// </summary>
        /// <param name="format">The format for which to check.</param>
        /// <returns>true if data stored in this instance is associated with, or can be converted to, the specified format; otherwise, false.</returns>
        public bool GetDataPresent(string format)
        {
            // Formats the delayed handler could supply are not reported until they have been
            // fetched.
            return _dictionary.ContainsKey(format);
        }

        /// <summary>
        /// Determines whether data stored in this instance is associated with, or can be converted to, the specified format.
        /// </summary>
        /// <param name="format">The type of format to check for.</param>
        /// <returns>true if data stored in this instance is associated with, or can be converted to, the specified format; otherwise, false.</returns>
        public bool GetDataPresent(System.Type format)
        {
            object data = null;
            if (_dictionary.TryGetValue(format.FullName, out data) && format.IsInstanceOfType(data))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether data stored in this instance is associated with, or can be converted to, the specified format.
        /// </summary>
        /// <param name="format">The format for which to check.</param>
        /// <param name="autoConvert">true to determine whether the data can be converted to the specified format; false to check only whether the data is in the specified format.</param>
        /// <returns>true if data stored in this instance is associated with, or can be converted to, the specified format; otherwise, false.</returns>
        public bool GetDataPresent(string format, bool autoConvert)
        {
            return _dictionary.ContainsKey(format);
        }

        /// <summary>
        /// Gets a list of all formats that data stored in this instance is associated with or can be converted to.
        /// </summary>
        public string[] GetFormats()
        {
            return _dictionary.Keys.ToArray();
        }

        /// <summary>
        /// Gets a list of all formats that data stored in this instance is associated with or can be converted to, using an automatic conversion parameter to determine whether to retrieve all formats that the data can be converted to or only native data formats.
        /// </summary>
        /// <param name="autoConvert">true to retrieve all formats that data stored in this instance is associated with or can be converted to, false to retrieve only native data formats.</param>
        public string[] GetFormats(bool autoConvert)
        {
            return _dictionary.Keys.ToArray();
        }

        /// <summary>
        /// Stores the specified data in this instance, using the class of the data for the format..
        /// </summary>
        /// <param name="data">The data to be stored.</param>
        public void SetData(object data)
        {
            // A null data throws NullReferenceException from GetType.
            SetData(data.GetType(), data);
        }

        /// <summary>
        /// Stores the specified data and its associated format in this instance.
        /// </summary>
        /// <param name="format">The format associated with the data.</param>
        /// <param name="data">The data to be stored.</param>
        public void SetData(string format, object data)
        {
            SetData(format, data, true);
        }

        /// <summary>
        /// Stores the specified data and its associated class type in this instance.
        /// </summary>
        /// <param name="format">The class type associated with the data.</param>
        /// <param name="data">The data to be stored.</param>
        public void SetData(System.Type format, object data)
        {
            SetData(format.FullName, data);
        }

        /// <summary>
        /// Stores the specified data and its associated format in this instance, using the automatic conversion parameter to specify whether to convert the data to another format when the data is retrieved.
        /// </summary>
        /// <param name="format">The format associated with the data.</param>
        /// <param name="data">The data to be stored.</param>
        /// <param name="autoConvert">true to permit the data to be converted to another format; otherwise, false.</param>
        public void SetData(string format, object data, bool autoConvert)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(format, "format");
            // An existing entry for the format is replaced; autoConvert is not used.
            _dictionary[format] = data;
        }
    }
}
