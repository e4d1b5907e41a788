using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Registry of highlighting styles.
	/// </summary>
	public interface IStyleRegistry
	{
		/// <summary>
		/// Registers a style.
		/// </summary>
		void Register(TextHighlightingStyle style);

		/// <summary>
		/// Gets the registered styles.
		/// </summary>
		IEnumerable<TextHighlightingStyle> Styles { get; }
	}
}
