using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// This interface is implemented by presentations to allow locating a FrameworkElement to be
	/// located from a model element.
	/// </summary>
	public interface ISearchablePresentation
	{
		/// <summary>
		/// Gets a value indicating whether a model element is edited by this presentation.
		/// </summary>
		/// <param name="modelElement">Element to check.</param>
		/// <returns>Flag indicating whether or not the designer edits the element.</returns>
		bool EditsModelElement(Element modelElement);

		/// <summary>
		/// Locates the framework element for a model element (typically a DiagramItem).
		/// </summary>
		/// <param name="modelElement">Element to find.</param>
		/// <param name="select">Indicates whether the item should be selected.</param>
		/// <param name="clearSelectionFirst">Indicates whether the selection should be cleared first.</param>
		/// <param name="highlight">Indicates whether the item should be highlighted.</param>
		/// <param name="findComplete">Delegate to call when find completes.</param>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Select", Justification = "TODO")]
		void FindFrameworkElementForModelElement(Element modelElement, bool select, bool clearSelectionFirst, bool highlight, Action<FrameworkElement> findComplete);
	}
}
