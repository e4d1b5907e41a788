using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace NationalInstruments.VSDesigner.Utilities
{
	/// <summary>
	/// String helpers for paths, names and the text buffers that native libraries fill.
	/// </summary>
	public sealed class StringUtil
	{
		private StringUtil()
		{
		}

		/// <summary>
		/// Appends the directory separator (a backslash on Windows) unless the path already ends with one.
		/// </summary>
		public static string EnsureTrailingBackslash(string path)
		{
			if (path == null || path.Length == 0 || path[path.Length - 1] == Path.DirectorySeparatorChar)
			{
				return path;
			}
			return path + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Cuts a native text buffer at its first null character.
		/// </summary>
		public static void TrimNullCharacters(StringBuilder buffer)
		{
			for (int i = 0; i < buffer.Length; i++)
			{
				if (buffer[i] == '\0')
				{
					buffer.Length = i;
					return;
				}
			}
		}

		/// <summary>
		/// Compares two strings, such as paths, ignoring case.
		/// </summary>
		public static bool CompareNoCase(string first, string second)
		{
			return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Tells whether the collection holds the value, ignoring case.
		/// </summary>
		public static bool CollectionContainsNoCase(StringCollection collection, string value)
		{
			foreach (string item in collection)
			{
				if (CompareNoCase(item, value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The value at the index in a delimited list, such as a name in a path; a negative index counts from the end
		/// (-1 is the last value). An index outside the list gives an empty string.
		/// </summary>
		public static string GetDelimitedValue(string value, int index, char delimiter)
		{
			string[] values = value.Split(delimiter);
			if (index < 0)
			{
				index += values.Length;
			}
			return index >= 0 && index < values.Length ? values[index] : string.Empty;
		}

		/// <summary>
		/// Removes the spaces from a name, such as a file name made into a class name.
		/// </summary>
		public static string RemoveSpace(string value)
		{
			return value.Replace(" ", string.Empty);
		}
	}
}
