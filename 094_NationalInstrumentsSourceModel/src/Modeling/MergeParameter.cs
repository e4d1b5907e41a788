using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Supports token replacements for the merge script. Where the key/values are set to literal strings.
	/// </summary>
	public class MergeParameter
	{
		/// <summary>
		/// The token to be replaced.
		/// </summary>
		public string ReplaceToken { get; private set; }

		/// <summary>
		/// The key/value data for replacing this token during the merge operation.
		/// </summary>
		public Dictionary<string, string> DataPairs { get; private set; }

		/// <summary>
		/// Constructor sets up a key/value pair for token replacement.
		/// </summary>
		public MergeParameter(string replaceToken, string data)
		{
			ReplaceToken = replaceToken;
			// Braces are doubled first so that literal braces survive string.Format. Then escaped
			// ';' and '=' become {0} and {1} so they do not split.
			DataPairs = new Dictionary<string, string>();

			// no {} in FormatStrings, but we need them for the formatting...we'll replace them after we set the
			// {0} types
			data = data.Replace("{", "{{").Replace("}", "}}");

			// swap out escaped ';', '='
			data = data.Replace(@"\;", @"{0}").Replace(@"\=", @"{1}");

			// split the string into DataPairs
			string[] rowDataPairs = data.Split(';');

			// split the rowdata into the real datapairs
			foreach (string dataPair in rowDataPairs)
			{
				// Example: "a=1;b\=c=2" gives a→"1" and "b=c"→"2". A segment without '=' (a
				// trailing ';' included) throws on index 1. Text after a second unescaped '=' is
				// dropped, and a duplicate key makes Add throw.
				string[] lineDataPairs = dataPair.Split('=');
				// Formatting with ';' and '=' puts the escaped characters back and turns the
				// doubled braces into single ones.
				DataPairs.Add(
					string.Format(CultureInfo.InvariantCulture, lineDataPairs[0], ';', '='),
					string.Format(CultureInfo.InvariantCulture, lineDataPairs[1], ';', '='));
			}
		}
	}
}
