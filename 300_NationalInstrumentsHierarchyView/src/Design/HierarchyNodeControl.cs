using System.Windows.Controls;

namespace NationalInstruments.HierarchyViewer.Design
{
    /// <summary>Represents the custom hierarchy node control UI.</summary>
	public class HierarchyNodeControl : Control
	{
        /// <summary>Initializes a new instance of <see cref="HierarchyNodeControl"/></summary>
		public HierarchyNodeControl()
		{
			DefaultStyleKey = typeof(HierarchyNodeControl);
			// Adorner visibility is refreshed each time the control loads, and Loaded can fire
			// more than once. If the DataContext is not a HierarchyNodeViewModel, nothing happens.
			Loaded += HandleLoaded;
		}

        private void HandleLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            (DataContext as HierarchyNodeViewModel)?.UpdateAdornerVisibility();
        }
    }
}
