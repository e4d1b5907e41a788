using System.Linq;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Defines an interface to parse Json string using standard syntax. 
    /// Each parser instance constructor expects a Json string to parse. The derived classes implemen the respective methods to parse the given data.
    /// </summary>
    internal interface IJsonParser
    {

        /// <summary>
        /// Checks and verifies if the given path is a valid key or an array or not.
        /// </summary>
        /// <param name="keyPath">specifies the key path to validate in the Json data</param>
        /// <returns>true if the valid, false if not</returns>
        bool IsKeyPathValid(string keyPath);

        /// <summary>
        /// Gets the value of the specified key from the Json data. The class needs to implement nested objects or array depending on 
        /// the structure of the Json string.
        /// </summary>
        /// <typeparam name="T">type of the data to parse</typeparam>
        /// <param name="keyPath">specifies the key path to parse in the Json data</param>
        /// <returns>value of the key</returns>
        T GetValueForKey<T>(string keyPath);

        /// <summary>
        /// Tries to get the Value for the given key. If this fails to get the required value (including the key missing), then returns the default value passed.
        /// </summary>
        /// <typeparam name="T">type of the data to parse</typeparam>
        /// <param name="keyPath">key path to parse in the Json data</param>
        /// <param name="defaultValue">value to return if the given key is not present</param>
        /// <returns>value of the key</returns>
        T TryGetValueForKeyOrDefault<T>(string keyPath, T defaultValue);

        /// <summary>
        /// Returns the length of the array contained in the Json data
        /// </summary>
        /// <param name="arrayPath">path within the Json data which has an array element structure</param>
        /// <returns>length of the array</returns>
        int GetArrayLength(string arrayPath);

        /// <summary>
        /// Returns whether the object contained within the Json data is empty or not.
        /// </summary>
        /// <param name="keyPath">specifies the object element to parse in the Json data</param>
        /// <returns>true is the object is empty, else false</returns>
        bool IsObjectEmpty(string keyPath);
    }
}
