namespace NationalInstruments.SourceModel.Designer
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// A <see cref="ContentControl"/> for representing a logical node in a designer.
	/// The control wraps the node's visual representation.  This allows additional
	/// visuals to be added to the node, and also abstracts away the node visual type
	/// to a specialized ContentControl type.
	/// </summary>
	/// <remarks>
	/// Note: Requires DesignerEditControl to be initialized before use.
	/// </remarks>
	public class DesignerNodeWrapperControl : ContentControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DesignerNodeWrapperControl"/> class.
		/// </summary>
		public DesignerNodeWrapperControl()
		{
			// Eat up any events that bubble up.  They are either not handled properly
			// or do not need to be accessible to the application.
			DesignerEditControl.AddModelVisualAddedHandler(this, HandleModelVisualChanged);
			DesignerEditControl.AddModelVisualRemovingHandler(this, HandleModelVisualChanged);
		}

		private void HandleModelVisualChanged(object sender, RoutedEventArgs e)
		{
			// Direct cast; these handlers are only registered for RoutedEventArgs events.
			var args = (RoutedEventArgs)e;
			// Marks the event handled so model visual added and removing events stop at the
			// wrapper.
			args.Handled = true;
		}
	}
}
