using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Object that provides a way to push the ribbon content up to the host.
	/// </summary>
	public interface IPushRibbonContent
	{
		/// <summary>
		/// Command bindings to add when content is registered.
		/// </summary>
		CommandBindingCollection CommandBindings { get; }

		/// <summary>
		/// Input bindings to add when content is registered.
		/// </summary>
		InputBindingCollection InputBindings { get; }

		/// <summary>
		/// Creates project specific content for the ribbon.
		/// </summary>
		/// <returns>The project content.</returns>
		IEnumerable<Control> CreateProjectRibbonContent();

		/// <summary>
		/// Create view specific content.
		/// </summary>
		/// <returns>View content.</returns>
		IEnumerable<Control> CreateViewRibbonContent();

		/// <summary>
		/// Create document specific content.
		/// </summary>
		/// <param name="document">Document for which to create content.</param>
		/// <returns>Document content.</returns>
		IEnumerable<Control> CreateRibbonContentForDocument(Document document);

		/// <summary>
		/// Create ribbon content for a framework element.
		/// </summary>
		/// <param name="element">Framework element.</param>
		/// <returns>Element content.</returns>
		IEnumerable<Control> CreateRibbonContentForElement(FrameworkElement element);

		/// <summary>
		/// Create selection set content for the ribbon.
		/// </summary>
		/// <param name="selection">Selection set.</param>
		/// <returns>Selection content.</returns>
		IEnumerable<Control> CreateRibbonContentForSelection(IEnumerable<IDesignerItem> selection);

		/// <summary>
		/// Create tool window specific content.
		/// </summary>
		/// <param name="toolWindowType">ToolWindow type.</param>
		/// <param name="toolWindow">Active tool window.</param>
		/// <returns>ToolWindow content.</returns>
		IEnumerable<Control> CreateRibbonContentForToolWindow(Guid toolWindowType, Control toolWindow);
	}
}
