/*
 * Filters tab for icon and connector pane comparison, exported as an ICompareFiltersTab with
 * weight 0.35, so the filters page lists it after tabs of higher weight. Each import gets a new
 * instance, which binds its own IconConnectorPaneFilterPageViewModel once composed.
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
	/// Interaction logic for IconConnectorPaneFiltersTabControl.xaml
	/// </summary>
	[Export(typeof(ICompareFiltersTab))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ExportMetadata("Weight", 0.35)]
	public partial class IconConnectorPaneFiltersTabControl : ICompareFiltersTab, IPartImportsSatisfiedNotification
	{
		[Import]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// Assigned in OnImportsSatisfied; CommitChanges and NotifyResetDefaults forward
		/// CommitUpdate and Reset to it and would throw if called earlier.
		/// </summary>
		private CompareBaseViewModel _viewModel;

		public IconConnectorPaneFiltersTabControl()
		{
			InitializeComponent();
		}

		public void OnImportsSatisfied()
		{
			_viewModel = new IconConnectorPaneFilterPageViewModel();
			DataContext = _viewModel;
		}

		public string FiltersTabName => LocalizedStrings.IconConnectorPaneFiltersTabName;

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
