using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Config;
using NationalInstruments.Config.DAQAsync;


namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// This is a container class for the result set structure defined in DataValues.h
	/// </summary>
	public class DAQResultSet
	{
		/// <summary>
		/// The sender uses this marker for a key with no value; such pairs are dropped, so reading
		/// that key later throws.
		/// </summary>
		private const string kIllegalValue = "{86EC60B0-51D7-4AAA-A49E-8121AE20D992}";

		//these keys need to match the strings in DataValues.h
		public enum DAQKey
		{
			DAQmxErrorCodeDescription,
			DAQmxErrorCode,
			DAQmxErrorCodeReportItems,
			SDCValue,
			tXAPAsyncJobKey,
			ConnectionArray,
			DisconnectedConnectionArray,
		}

		private Dictionary<DAQKey, string> _daqKeyDictionary = new Dictionary<DAQKey, string>();

		/// <summary>
		/// Create a new DAQResultSet
		/// </summary>
		private DAQResultSet() { }

		/// <summary>
		/// Convert the base 64 string to a normal string
		/// </summary>
		/// <param name="base64Str">The base 64 string to convert</param>
		/// <returns>The converted string</returns>
		private static string getStringFromBase64String(string base64Str)
		{
			// pad length up to multiple of 4 for base64
			while (base64Str.Length % 4 != 0)
			{
				// Restores the padding the sender omits, so a 6-character payload becomes 8
				// characters with "==" appended.
				base64Str = base64Str + "=";
			}
			// The decoded bytes are read as UTF-16 little-endian text.
			byte[] byteArr = System.Convert.FromBase64String(base64Str);
			return System.Text.Encoding.Unicode.GetString(byteArr, 0, byteArr.Length);
		}

		/// <summary>
		/// Get the string corresponding to the given key from this ResultSet
		/// </summary>
		/// <param name="key">DAQKey of the value</param>
		/// <returns>The string value for the key</returns>
		public string getStringForKey(DAQKey key)
		{
			return _daqKeyDictionary[key];
		}

		/// <summary>
		/// Get the int corresponding to the given key from this ResultSet
		/// </summary>
		/// <param name="key">DAQKey of the value</param>
		/// <returns>The int value for the key</returns>
		public int getIntForKey(DAQKey key)
		{
			// Throws FormatException if the stored text is not an integer.
			return int.Parse(_daqKeyDictionary[key]);
		}

		/// <summary>
		/// Get the bool corresponding to the given key from this ResultSet
		/// </summary>
		/// <param name="key">DAQKey of the value</param>
		/// <returns>The bool value for the key</returns>
		public bool getBoolForKey(DAQKey key)
		{
			return bool.Parse(_daqKeyDictionary[key]);
		}


		/// <summary>
		/// Create a result set from a result set string
		/// </summary>
		/// <param name="resultSetString">String to convert</param>
		/// <returns>A DAQResultSet instance containing values in the resultSetString</returns>
		public static DAQResultSet getDAQResultSetFromString(string resultSetString)
		{
			// Input is newline-separated 'tag'='value' lines; blank lines are skipped.
			string[] arr = resultSetString.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			DAQResultSet daqResultSet = new DAQResultSet();

			foreach (string separatedItem in arr)
			{
				// A pair splits into exactly two parts only when it contains a single '='; lines
				// with more or fewer are skipped.
				string[] tagValuePair = separatedItem.Split(new char[] { '=' });
				if (tagValuePair.Length != 2)
				{
					continue;
				}
				string str = tagValuePair[0];
				string s = tagValuePair[1];

				// Strip off the "'" from the front and back
				str = str.Substring(1, str.Length - 2);
				// Assumes each side is wrapped in single quotes; a part shorter than two
				// characters throws ArgumentOutOfRangeException.
				s = s.Substring(1, s.Length - 2);


				//here we get the enum, Key, out of the string and stick it as the key in the _daqKeyDictionary, after we covert the string base64 to a normal string
				DAQKey key;
				// Unknown tags are ignored. A tag repeated in the input makes Add throw
				// ArgumentException.
				if (Enum.TryParse<DAQKey>(str, out key) && s != kIllegalValue)
				{
					// Throws FormatException if the value is not valid base64.
					daqResultSet._daqKeyDictionary.Add(key, getStringFromBase64String(s));
				}
			}

			return daqResultSet;
		}
	}
}
