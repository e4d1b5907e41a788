using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// For implementing an IProvideCompilerErrorText, this class is meant to 
    /// reduce the amount of boilerplate required to get an object of the right
    /// type to return as the Descriptions property.
    /// </summary>
    public static class ResourceManagerHelper
    {
        /// <summary>
        /// Creates a dictionary that has key/value pairs of (family name) and a list of strings which is the
        /// resource manager for all the function errors, this can be used for IProvideCompilerErrorText.FunctionNames.
        /// </summary>
        public static IDictionary<string, IList<string>> ToIndexDictionary(this IEnumerable<System.Tuple<string, ResourceManager>> nameManagerPairs)
        {
            var retDictionary = new Dictionary<string, IList<string>>();
            foreach (var pair in nameManagerPairs)
            {
                // Each manager becomes a list of its values sorted by resource key;
                // TranslateError's numeric keys index the same ordering.
                var list = pair.Item2.ToIndex();
                // Add throws on a duplicate family name.
                retDictionary.Add(pair.Item1, list);
            }
            return retDictionary;
        }

        /// <summary>
        /// Creates a list of strings which is the text of the first argument of a resource manager,
        /// this can be used for IProvideCompilerErrorText.FunctionNames
        /// </summary>
        public static IList<string> ToIndex(this ResourceManager manager)
        {
            var tempDictionary = new Dictionary<string, string>();

            // Uses the current UI culture with fallback to parent cultures. The casts assume every
            // resource is a string, and Add throws on a duplicate key.
            var resourceEnumerator = manager.GetResourceSet(CultureInfo.CurrentUICulture, true, true).GetEnumerator();
            while (resourceEnumerator.MoveNext())
            {
                string key = (string)resourceEnumerator.Key;
                string value = (string)resourceEnumerator.Value;
                tempDictionary.Add(key, value);
            }

            // Keys use the default string ordering, so "10" sorts before "2".
            var retList = (from key in tempDictionary.OrderBy(k => k.Key) select key.Value);

            return retList.ToList();
        }

        /// <summary>
        /// Creates a dictionary that has key/value pair of (family name), and a dictionary returned from
        /// ToDictionary of each individual resource manager for the index of the key. This can be used
        /// for IProvideCompilerErrorText.FunctionNames.
        /// </summary>
        public static IDictionary<string, IDictionary<string,string>> ToDictionaryDictionary(this IEnumerable<System.Tuple<string, ResourceManager>> nameManagerPairs)
        {
            var tempDictionaryDictionary = new Dictionary<string, IDictionary<string, string>>();

            foreach (var pair in nameManagerPairs)
            {
                var newDictionary = pair.Item2.ToDictionary();
                tempDictionaryDictionary.Add(pair.Item1, newDictionary);
            }

            return tempDictionaryDictionary;
        }

        /// <summary>
        /// Creates a dictionary that has key/value pairs from the resource manager. This can be used for
        /// IProvideCompilerErrorText.Descriptions.
        /// </summary>
        public static Dictionary<string, string> ToDictionary(this ResourceManager manager)
        {
            var retDictionary = new Dictionary<string, string>();

            // Reads the current UI culture set with fallback. The casts throw if a resource is not
            // a string.
            var resourceEnumerator = manager.GetResourceSet(CultureInfo.CurrentUICulture, true, true).GetEnumerator();
            while (resourceEnumerator.MoveNext())
            {
                string key = (string)resourceEnumerator.Key;
                string value = (string)resourceEnumerator.Value;
                retDictionary.Add(key, value);
            }
            return retDictionary;
        }
    }
}
