/*
 * Filters tab for panel comparison, exported as an ICompareFiltersTab with weight 0.55, which
 * places it ahead of lower-weighted tabs on the filters page. On composition it binds a new
 * PanelFilterPageViewModel, and the page's commit and reset calls pass through to that view model.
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
	/// Interaction logic for PanelFiltersTabControl.xaml
	/// </summary>
	[Export(typeof(ICompareFiltersTab))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ExportMetadata("Weight", 0.55)]
	public partial class PanelFiltersTabControl : ICompareFiltersTab, IPartImportsSatisfiedNotification
	{
		[Import]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// Stays null until OnImportsSatisfied, which must come before commit or reset.
		/// </summary>
		private CompareBaseViewModel _viewModel;

		public PanelFiltersTabControl()
		{
			InitializeComponent();
		}

		public void OnImportsSatisfied()
		{
			_viewModel = new PanelFilterPageViewModel();
			DataContext = _viewModel;
		}

		public string FiltersTabName => LocalizedStrings.PanelFiltersTabName;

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
