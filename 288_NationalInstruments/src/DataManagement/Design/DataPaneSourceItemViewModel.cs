namespace NationalInstruments.DataManagement.Design
{
	/// <summary>
	/// Class to hold individual source objects in the SourceModelDataPane
	/// </summary>
	public class DataPaneSourceItemViewModel : Restricted.DataManagement.Design.DataPaneItemViewModel
	{
		private readonly string _sourceName;

		/// <summary>
		/// Constructor for DataPaneSourceItemViewModel.
		/// </summary>
		/// <param name="sourceName">Name of the source item</param>
		/// <param name="parent">Parent or DataPaneSourceItemViewModel for this object</param>
		/// <param name="host">Composition host in which this DataPaneSourceItemViewModel is used.</param>
		public DataPaneSourceItemViewModel(
			string sourceName,
			Restricted.DataManagement.Design.DataPaneItemViewModel parent,
			Composition.ICompositionHost host)
			: base(null, parent, host)
		{
			// This name is the only text shown for the item; the base is given no model (null), so
			// the display name cannot come from one.
			_sourceName = sourceName;

			// Expand everything by default
			IsExpanded = true;
		}

		/// <summary>
		/// Returns the source name
		/// </summary>
		public override string DisplayName => _sourceName;

		/// <summary>
		/// Boolean to turn off the double click behavior of the tree view
		/// </summary>
		public override bool OverridesDefaultDoubleClick => false;

		/// <summary>
		/// Returns false since we don't want to show the icon on top level items
		/// </summary>
		public override bool ShowIcon => false;

		/// <summary>
		/// Bolden the text for Source items
		/// </summary>
		public override System.Windows.FontWeight FontWeight { get { return System.Windows.FontWeights.Bold;} }

		#region Delete

		/// <summary>
		/// Deletes all children of this item.
		/// </summary>
		public override async System.Threading.Tasks.Task DeleteItemAsync()
		{
			// The count is read once before the loop, so children added while deletes are awaited
			// are not visited. Each delete is awaited before the next starts, so deletions never
			// overlap.
			int count = Children.Count;

			// We remove the children in reverse order because our interface contract with the children
			// require that the children are deleted from the end of the list.  If we delete them starting
			// at the end of the list they will get deleted in the correct order
			for (int i = count - 1; i >= 0; i--)
			{
				await this.Children[i].DeleteItemAsync();
			}
		}

		#endregion
	}
}
