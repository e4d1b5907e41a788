namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Settings of the default scope bounds finder.
	/// </summary>
	public interface IDefaultScopeBoundsFinderSettings
	{
		/// <summary> Gets whether the finder is disabled.</summary>
		bool Disable { get; }

		/// <summary> Gets whether angle braces are matched.</summary>
		bool CanMatchAngleBraces { get; }

		/// <summary> Gets whether curly braces are matched.</summary>
		bool CanMatchCurlyBraces { get; }

		/// <summary> Gets whether parentheses are matched.</summary>
		bool CanMatchParentheses { get; }

		/// <summary> Gets whether square braces are matched.</summary>
		bool CanMatchSquareBraces { get; }
	}
}
