/*
 * Turns a flat list of alternating keys and values into a typed dictionary.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

partial class StandardDictionaryGeneratorStub
{
	public static IDictionary<K, V> Dictionary<K, V>(params object[] values)
	{
		var dictionary = new Dictionary<K, V>();
		// Odd-length input throws; a repeated key keeps its last value.
		for (int i = 0; i < values.Length; i += 2)
		    dictionary[(K)values[i]] = (V) values[i + 1];
		return dictionary;
	}
}
