using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Utility;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
	/// <summary>
	/// Implementation specific to text code controls for regular expression search provider
	/// </summary>
	internal class TextCodeRegexSearchPatternProvider : ISearchPatternProvider, IKeyedObject
	{
		/// <inheritdoc />
		public string Key
		{
			get
			{
				return "TextCodeRegularExpression".NotLocalized();
			}
		}

		/// <inheritdoc />
		public string Description
		{
			get
			{
				return "Text Code Regular Expression".NotLocalized();
			}
		}

		/// <summary>Gets the find pattern.</summary>
		/// <param name="pattern">The pattern.</param>
		/// <returns>The parsed pattern.</returns>
		public virtual string GetFindPattern(string pattern)
		{
			// Each space, escaped or not, becomes \s, so one space in a pattern matches any single
			// whitespace character such as a tab.
			return pattern.Replace("\\ ", @"\s".NotLocalized()).Replace(" ", @"\s".NotLocalized());
		}

		/// <summary>Gets the replace pattern.</summary>
		/// <param name="pattern">The pattern.</param>
		/// <returns>The parsed pattern.</returns>
		public virtual string GetReplacePattern(string pattern)
		{
			return pattern;
		}

		/// <inheritdoc />
		public virtual bool RequiresCaseSensitivity
		{
			// False means the provider does not force case-sensitive matching; the search's own
			// option applies.
			get { return false; }
		}
	}
}
