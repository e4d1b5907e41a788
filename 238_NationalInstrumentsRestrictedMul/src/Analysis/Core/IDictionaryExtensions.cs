using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
	/// <summary>
	/// Dictionary and sequence helpers. Methods that change a dictionary work on the instance they
	/// are given and return nothing; ComposeWith, ComposeWithInverse, ToSortedDictionary and
	/// ValuesForSortedKeys build new collections instead.
	/// </summary>
	public static class IDictionaryExtensions
	{
		/// <summary>
		/// Executes the specified action for each item.
		/// </summary>
		/// <typeparam name="T">The type of the elements of the collection</typeparam>
		/// <param name="enumeration">The collection of items.</param>
		/// <param name="action">The action that is invoked for each item.</param>
		public static void ForEach<T>(
			this IEnumerable<T> enumeration, Action<T> action)
		{
			// Runs eagerly. An exception thrown by the action stops the loop, and items already
			// handled stay handled.
			foreach (T item in enumeration)
			{
				action(item);
			}
		}

		/// <summary>
		/// Sorts the dictionary according to the specified comparer.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary</typeparam>
		/// <param name="dictionary">The dictionary to be sorted.</param>
		/// <param name="keyComparer">The comparer according to which the key is sorted.</param>
		/// <returns>The sorted dictionary.</returns>
		public static IDictionary<TKey, TValue> ToSortedDictionary<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary, IComparer<TKey> keyComparer)
		{
			// Copies the entries, so the source dictionary is unchanged. SortedDictionary throws
			// ArgumentException if the comparer treats two of the keys as equal.
			return new SortedDictionary<TKey, TValue>(dictionary, keyComparer);
		}

		/// <summary>
		/// Returns the values ordered by their keys. For example, {b: 2, a: 1} with an ordinal
		/// comparer gives [1, 2]. The result is an array, so it has a fixed size.
		/// </summary>
		public static IList<TValue> ValuesForSortedKeys<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary,
			IComparer<TKey> keyComparer)
		{
			TKey[] keys = dictionary.Keys.ToArray();
			// Keys and Values must enumerate in matching order so that index i of both arrays
			// belongs to the same entry.
			TValue[] values = dictionary.Values.ToArray();
			// Sorts the values in lockstep with the keys. The sort is not stable, so keys the
			// comparer treats as equal leave their values in no set order.
			Array.Sort(keys, values, keyComparer);
			return values;
		}

		/// <summary>
		/// Combines two dictionaries.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys of the dictionaries</typeparam>
		/// <typeparam name="TValue">The type of the values of the dictionaries</typeparam>
		/// <param name="left">The first dictionary.</param>
		/// <param name="right">The second dictionary</param>
		public static void Combine<TKey, TValue>(
			this IDictionary<TKey, TValue> left, IDictionary<TKey, TValue> right)
		{
			// Pairs copied before a colliding key stay in left, because nothing is rolled back
			// when the exception is thrown.
			foreach (KeyValuePair<TKey, TValue> pair in right)
			{
				TKey key = pair.Key;
				TValue value = pair.Value;
				if (left.ContainsKey(key))
				{
					throw new InvalidOperationException("key collision");
				}
				left[key] = value;
			}
		}

		/// <summary>
		/// Takes two dictionaries. The updates the first one with the keys and values of the
		/// second one, where it already has a value associated with the same key.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys.</typeparam>
		/// <typeparam name="TValue">The type of the values.</typeparam>
		/// <param name="left">The dictionary to be updated.</param>
		/// <param name="right">The dictionary of the pairs that should be used to update
		/// the left dictionary.</param>
		public static void MergeLeft<TKey, TValue>(
			this IDictionary<TKey, TValue> left, IDictionary<TKey, TValue> right)
		{
			foreach (TKey key in right.Keys)
			{
				// Keys found only in right are ignored, so this never adds an entry to left.
				if (left.ContainsKey(key))
				{
					left[key] = right[key];
				}
			}
		}

		/// <summary>
		/// Applies a function to all the values of a dictionary and update the
		/// dictionary with the returned result.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys of the dictionary</typeparam>
		/// <typeparam name="TValue">The type of the values of the dictionary</typeparam>
		/// <param name="main">The dictionary to be updated.</param>
		/// <param name="update">The function to be applied to the values</param>
		public static void UpdateValues<TKey, TValue>(
			this IDictionary<TKey, TValue> main, Func<TValue, TValue> update)
		{
			// The keys are copied to a list first. Assigning to a Dictionary while enumerating its
			// Keys makes the enumerator throw.
			foreach (TKey key in main.Keys.ToList())
			{
				TValue value = main[key];
				main[key] = update(value);
			}
		}

		public static void UpdateValues<TKey, TValue>(
			this IDictionary<TKey, TValue> main, IDictionary<TValue, TValue> other)
		{
			// Each value is used as a lookup key into other, and the lookup is done once, not
			// followed further. With main {x: a} and other {a: b, b: c}, x becomes b, not c.
			// Values with no entry in other are kept.
			UpdateValues(main, v => other.ContainsKey(v) ? other[v] : v);
		}

		/// <summary>
		/// Takes an inner dictionary from keys of type T1 to keys of type T2.
		/// Takes an outer dictionary from keys of type T2 to keys of type T3.
		/// Composes the inner with the outer so that returned is a dictionary
		/// from keys of type T1 to keys of type T3.
		/// </summary>
		/// <typeparam name="T1">The type of the keys of the inner dictionary.</typeparam>
		/// <typeparam name="T2">The type of the keys of the outer dictionary
		/// and the values of the inner dictionary.</typeparam>
		/// <typeparam name="T3">The type of the values of the outer dictionary.</typeparam>
		/// <param name="outer">The outer dictionary as described above.</param>
		/// <param name="inner">The inner dictionary as described above.</param>
		/// <returns>The composed dictionary as described above.</returns>
		public static IDictionary<T1, T3> ComposeWith<T1, T2, T3>(
			this IDictionary<T2, T3> outer, IDictionary<T1, T2> inner)
		{
			var result = new Dictionary<T1, T3>();
			foreach (KeyValuePair<T1, T2> kv in inner)
			{
				T1 key = kv.Key;
				T2 value = kv.Value;
				T3 result3;
				// Entries of inner whose value has no key in outer are dropped. For example, inner
				// {1: "a", 2: "z"} with outer {"a": true} gives {1: true}.
				if (outer.TryGetValue(value, out result3))
				{
					result[key] = result3;
				}
			}
			return result;
		}

		/// <summary>
		/// Takes an inner dictionary from keys of type T1 to keys of type T2.
		/// Takes an outer dictionary from keys of type T1 to keys of type T3.
		/// Composes the inner with the inverse of the outer so that returned is a dictionary
		/// from keys of type T2 to keys of type T3.
		/// </summary>
		/// <typeparam name="T1">The type of the keys of the inner dictionary
		/// and the keys of the outer dictionary.</typeparam>
		/// <typeparam name="T2">The type of the values of the inner dictionary
		/// and the keys of the returned dictionary.</typeparam>
		/// <typeparam name="T3">The type of the values of the outer dictionary.</typeparam>
		/// <param name="outer">The outer dictionary as described above.</param>
		/// <param name="inner">The inner dictionary as described above.</param>
		/// <returns>The composed dictionary as described above.</returns>
		public static IDictionary<T2, T3> ComposeWithInverse<T1, T2, T3>(
			this IDictionary<T1, T3> outer, IDictionary<T1, T2> inner)
		{
			var result = new Dictionary<T2, T3>();
			foreach (KeyValuePair<T1, T2> kv in inner)
			{
				T1 key = kv.Key;
				T2 value = kv.Value;
				T3 result3;
				if (outer.TryGetValue(key, out result3))
				{
					// If inner maps two keys to the same value, the pair enumerated later
					// overwrites the earlier one. Keys that outer lacks are dropped.
					result[value] = result3;
				}
			}
			return result;
		}

		/// <summary>
		/// Removes all items in the dictionary which fullfill the predicate.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary</typeparam>
		/// <param name="dictionary">The dictionary from which the keys will be removed.</param>
		/// <param name="removePredicate">The predicate that must be passed by all keys which would
		/// be removed.</param>
		public static void Remove<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary, Predicate<TKey> removePredicate)
		{
			// Matching keys are collected first and removed afterwards, because removing during
			// enumeration of Keys makes the enumerator throw. The capacity of 10 is only a
			// starting size.
			var rmList = new List<TKey>(10);
			foreach (TKey k in dictionary.Keys)
			{
				if (removePredicate(k))
				{
					rmList.Add(k);
				}
			}
			foreach (TKey k in rmList)
			{
				dictionary.Remove(k);
			}
		}

		/// <summary>
		/// Goes over all the items in the dictionary and removes all those that have the selected
		/// value.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary</typeparam>
		/// <param name="dictionary">The dictionary from which the values should be removed.</param>
		/// <param name="value">The value which, whenever found, should be removed with its key
		/// from the dictionary.</param>
		public static void RemoveValue<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary, TValue value)
		{
			var rmList = new List<TKey>(10);
			foreach (KeyValuePair<TKey, TValue> kv in dictionary)
			{
				// Equals is called on the stored value, so every stored value must be non-null.
				if (kv.Value.Equals(value))
				{
					rmList.Add(kv.Key);
				}
			}
			foreach (TKey k in rmList)
			{
				dictionary.Remove(k);
			}
		}

		/// <summary>
		/// Turns an input stream into a dictionary according to a specific format.
		/// Actually, this simple method assume that this is how dictionary would be serialized.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary to be read.</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary to be read.</typeparam>
		/// <param name="input">The input string reader.</param>
		/// <param name="keyOfString">A method which gets a string and returns
		/// a key of type TKey.</param>
		/// <param name="valueOfString">A method which gets a string and returns
		/// a value of type TValue.</param>
		/// <returns>The dictionary which corresponds to the information in the
		/// input stream.</returns>
		public static IDictionary<TKey, TValue> ToDictionary1<TKey, TValue>(
			this string input, Func<string, TKey> keyOfString,
			Func<string, TValue> valueOfString)
		{
			// Trims keys and values by default.
			return ToDictionary1(input, keyOfString, valueOfString, true);
		}

		/// <summary>
		/// Turns an input stream into a dictionary according to a specific format.
		/// Actually, this simple method assume that this is how dictionary would be serialized.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary to be read.</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary to be read.</typeparam>
		/// <param name="input">The input string reader.</param>
		/// <param name="keyOfString">A method which gets a string and returns
		/// a key of type TKey.</param>
		/// <param name="valueOfString">A method which gets a string and returns
		/// a value of type TValue.</param>
		/// <param name="trim">If true, trims the keys and values of white space.</param>
		/// <returns>The dictionary which corresponds to the information in the
		/// input stream.</returns>
		public static IDictionary<TKey, TValue> ToDictionary1<TKey, TValue>(
			this string input, Func<string, TKey> keyOfString,
			Func<string, TValue> valueOfString, bool trim)
		{
			var dictionary = new Dictionary<TKey, TValue>();
			using (var r = new StringReader(input))
			{
				dictionary.DeserializeFrom(r, keyOfString, valueOfString, trim);
			}
			return dictionary;
		}

		/// <summary>
		/// Reads all the information from the <paramref name="reader"/> and loads the
		/// dictionary with it.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary.</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary.</typeparam>
		/// <param name="dictionary">The dictionary to be read from the <paramref name="reader"/>.</param>
		/// <param name="reader">The TextReader from which the dictionary is loaded.</param>
		/// <param name="keyOfString">A method which gets a string and returns
		/// a key of type TKey.</param>
		/// <param name="valueOfString">A method which gets a string and returns
		/// a value of type TValue.</param>
		public static void DeserializeFrom<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary,
			TextReader reader,
			Func<string, TKey> keyOfString,
			Func<string, TValue> valueOfString)
		{
			DeserializeFrom(dictionary, reader, keyOfString, valueOfString, true);
		}

		/// <summary>
		/// Reads all the information from the <paramref name="reader"/> and loads the
		/// dictionary with it.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary.</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary.</typeparam>
		/// <param name="dictionary">The dictionary to be read from the <paramref name="reader"/>.</param>
		/// <param name="reader">The TextReader from which the dictionary is loaded.</param>
		/// <param name="keyOfString">A method which gets a string and returns
		/// a key of type TKey.</param>
		/// <param name="valueOfString">A method which gets a string and returns
		/// a value of type TValue.</param>
		/// <param name="trim">If true, trims the keys and values of white space.</param>
		public static void DeserializeFrom<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary,
			TextReader reader,
			Func<string, TKey> keyOfString,
			Func<string, TValue> valueOfString, bool trim)
		{
			// Clears the dictionary first, so earlier contents are lost even when the reader
			// yields no usable lines.
			dictionary.Clear();
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				// Expects the "key => value" lines written by SerializeTo. Lines without the
				// separator are skipped. Text after a second separator on the same line is
				// dropped.
				string[] parts = line.Split(new[] {" => "}, StringSplitOptions.None);
				if (parts.Length > 1)
				{
					string keyString = parts[0];
					// Trimming happens before the converters run. Without it, the separator's own
					// spaces are still removed by the split.
					keyString = trim ? keyString.Trim() : keyString;
					TKey key = keyOfString(keyString);
					string valueString = parts[1];
					valueString = trim ? valueString.Trim() : valueString;
					TValue value = valueOfString(valueString);
					// A key that appears twice keeps the value from its last line.
					dictionary[key] = value;
				}
			}
		}

		/// <summary>
		/// Serializes the dictionary into a string.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary.</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary.</typeparam>
		/// <param name="dictionary">
		/// The dictionary that will be serialized into a string.
		/// </param>
		public static string ToString1<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary)
		{
			// Uses each key's and value's own ToString.
			return dictionary.ToString1(k => k.ToString(), v => v.ToString());
		}

		/// <summary>
		/// Transforms a dictionary to a string.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys of the dictionary.</typeparam>
		/// <typeparam name="TValue">The type of the values of the dictionary.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="keyToString">A method that gets a key of type
		/// <typeparamref name="TKey"/> and returns its string representation.</param>
		/// <param name="valueToString">A method that gets a value of type
		/// <typeparamref name="TValue"/> and returns its string
		/// representation.</param>
		/// <returns>The string representation of the dictionary.</returns>
		public static string ToString1<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary,
			Func<TKey, string> keyToString,
			Func<TValue, string> valueToString)
		{
			using (var writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				dictionary.SerializeTo(writer, keyToString, valueToString);
				return writer.ToString();
			}
		}

		/// <summary>
		/// Serializes a dictionary to a file.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary.</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary.</typeparam>
		/// <param name="dictionary">The dictionary which would be sterilized.</param>
		/// <param name="fileName">The name of the file to which the data will be written.</param>
		/// <param name="keyToString">A method which gets a key of type TKey and returns
		/// a string.</param>
		/// <param name="valueToString">A method which gets a value of type TValue and returns
		/// a string.</param>
		public static void SerializeTo<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary, string fileName,
			Func<TKey, string> keyToString, Func<TValue, string> valueToString)
		{
			// A null, empty or blank file name sends the output to the global log writer, which is
			// not disposed here.
			if (string.IsNullOrWhiteSpace(fileName))
			{
				dictionary.SerializeTo(
					LogTextWriter.Global, keyToString, valueToString);
			}
			else
			{
				// StreamWriter creates the file or overwrites an existing one.
				using (var writer = new StreamWriter(fileName))
				{
					dictionary.SerializeTo(writer, keyToString, valueToString);
				}
			}
		}

		/// <summary>
		/// Serializes a dictionary to a text writer.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys in the dictionary.</typeparam>
		/// <typeparam name="TValue">The type of the values in the dictionary.</typeparam>
		/// <param name="dictionary">The dictionary which would be sterilized.</param>
		/// <param name="writer">The text writer to which the dictionary is written.</param>
		/// <param name="keyToString">A method which gets a key of type TKey and returns
		/// a string.</param>
		/// <param name="valueToString">A method which gets a value of type TValue and returns
		/// a string.</param>
		public static void SerializeTo<TKey, TValue>(
			this IDictionary<TKey, TValue> dictionary,
			TextWriter writer,
			Func<TKey, string> keyToString,
			Func<TValue, string> valueToString)
		{
			// Writes one line per entry, in the dictionary's enumeration order. DeserializeFrom
			// reads this back only if no key or value string contains " => " or a line break.
			foreach (KeyValuePair<TKey, TValue> pair in dictionary)
			{
				string key = keyToString(pair.Key);
				string value = valueToString(pair.Value);
				writer.WriteLine("{0} => {1}", key, value);
			}
		}
	}
}
