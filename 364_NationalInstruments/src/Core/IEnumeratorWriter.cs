using System.Collections.Generic;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Writes lines made of one or more elements.
	/// </summary>
	public interface IEnumeratorWriter
	{
		/// <summary>
		/// Writes a line containing multiple elements.
		/// </summary>
		/// <param name="elements">The elements to write.</param>
		void WriteMultipleElementLine(IEnumerable<string> elements);

		/// <summary>
		/// Writes a line containing multiple elements.
		/// </summary>
		/// <param name="elements">The elements to write.</param>
		/// <param name="escapeIfNeeded">Whether the elements are escaped when needed.</param>
		void WriteMultipleElementLine(IEnumerable<string> elements, bool escapeIfNeeded);

		/// <summary>
		/// Writes a line containing a single element.
		/// </summary>
		/// <param name="element">The element to write.</param>
		void WriteSingleElementLine(string element);

		/// <summary>
		/// Writes a line containing a single element.
		/// </summary>
		/// <param name="element">The element to write.</param>
		/// <param name="escapeIfNeeded">Whether the element is escaped when needed.</param>
		void WriteSingleElementLine(string element, bool escapeIfNeeded);
	}
}
