using System.Collections.ObjectModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
	/// <summary>
	/// A Dummy root, useful for building Viewmodels from knowledge other than what a model alone provides
	/// </summary>
	public class ModelDummyElementViewModel : ModelTreeElementViewModel
	{
		private ObservableCollection<ITreeElementViewModel> _children;
		private string _name;

		/// <summary>
		/// Construct a dummy root.
		/// </summary>
        public ModelDummyElementViewModel(Element element, string name, ObservableCollection<ITreeElementViewModel> children)
            : base(element)
		{
            _name = name;
			_children = children;
		}

		/// <summary>
		/// Dummy elements have no parent
		/// </summary>
		public override ITreeElementViewModel Parent
		{
			get { return null; }
		}

        /// <summary>
		/// The dummy elements children
		/// </summary>
		public override ObservableCollection<ITreeElementViewModel> Children
		{
			get { return _children; }
		}

        /// <summary>
        /// The dummy elements name
        /// </summary>
		public override string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Recursively search all children
		/// </summary>
		public override ObservableCollection<ITreeElementViewModel> SearchForTreeElement(string substring)
		{
			ObservableCollection<ITreeElementViewModel> results = new ObservableCollection<ITreeElementViewModel>();
            // Searches only the supplied children, not the active document, and never tests this
            // dummy itself.
            SearchForTreeElementRecursively(results, this, substring);
			return results;
		}

        /// <summary>
        /// Collect Stats
        /// </summary>
        public override void ComputeStats()
        {
            var stats = new ObservableCollection<TreeElementViewModelStats>();
            // Only tree size is reported. The helper touches the second entry only for a node
            // equal to this view model's own element, and with a null element no child matches it.
            stats.Add(new TreeElementViewModelStats("Tree Size:", 0));

            foreach (var child in _children)
            {
                // Sums each child's subtree, the child included. Example: children with subtrees
                // of 3 and 4 nodes give 7. Each child must wrap an Element for the cast to
                // succeed.
                ComputeStatsHelper((Element)child.Element, stats);
            }
            CollectedStats = stats;
        }
	}
}
