using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// This class will read and write xml strings to an object.  This functionality is used when exchanging callback
    /// data with DAQmx.
    /// </summary>
    /// <typeparam name="T">The object that will be serialized/deserialized</typeparam>
    public class XmlStringReaderWriter<T>
    {
        /// <summary>
        /// Outputs the object as an xml string.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public string ToXml(T obj) 
        {
            // A new serializer is built per call. T must be serializable by
            // DataContractSerializer, or WriteObject throws.
            DataContractSerializer dcs = new DataContractSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream();
            dcs.WriteObject(memoryStream, obj);
            // The stream must be rewound before reading. Otherwise ReadToEnd returns an empty
            // string.
            memoryStream.Position = 0;
            // DataContractSerializer writes UTF-8 to a stream, so the bytes are read back as
            // UTF-8.
            TextReader reader = new StreamReader(memoryStream, Encoding.UTF8);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Creates the object from the specified xml string.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        /// <returns></returns>
        public T FromXml(string xmlString)
        {
            DataContractSerializer dcs = new DataContractSerializer(typeof(T));
            // The string is turned back into UTF-8 bytes to match what ToXml produces. Malformed
            // XML, or XML for another type, throws from ReadObject.
            byte[] data = Encoding.UTF8.GetBytes(xmlString);
            MemoryStream memoryStream = new MemoryStream(data);
            return (T)dcs.ReadObject(memoryStream);                        
        }
    }   // End of class
}   // End of namespace
