/*
 * Filters tab for diagram comparison, exported as an ICompareFiltersTab with weight 0.45 and a new
 * instance per import. Once composed, it binds a fresh DiagramFilterPageViewModel. The hosting
 * filters page calls CommitChanges and NotifyResetDefaults, which forward to that view model's
 * CommitUpdate and Reset.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.ViewModel.Preferences;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences
{
	/// <summary>
	/// Interaction logic for DiagramFiltersTabControl.xaml
	/// </summary>
	[Export(typeof(ICompareFiltersTab))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ExportMetadata("Weight", 0.45)]
	public partial class DiagramFiltersTabControl : ICompareFiltersTab, IPartImportsSatisfiedNotification
	{
		[Import]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// Set in OnImportsSatisfied; the forwarding methods assume it is not null.
		/// </summary>
		private CompareBaseViewModel _viewModel;

		public DiagramFiltersTabControl()
		{
			InitializeComponent();
		}

		public void OnImportsSatisfied()
		{
			_viewModel = new DiagramFilterPageViewModel();
			DataContext = _viewModel;
		}

		public string FiltersTabName => LocalizedStrings.DiagramFiltersTabName;

		public void CommitChanges()
		{
			_viewModel.CommitUpdate();
		}

		public void NotifyResetDefaults()
		{
			_viewModel.Reset();
		}
	}
}
