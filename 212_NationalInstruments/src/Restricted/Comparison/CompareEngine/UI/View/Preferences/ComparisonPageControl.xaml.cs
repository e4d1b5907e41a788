/*
 * Supplies the comparison preferences page. The provider has the composition host create a
 * ComparisonPageControl, and once that control's imports are satisfied, OnImportsSatisfied builds
 * a ComparisonPageViewModel and binds it as the DataContext. Committing calls the view model's
 * CommitUpdate and resetting calls its Reset; cancelling does nothing.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.ViewModel.Preferences;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences
{
	[PartMetadata("ExportIdentifier", "{6C99C9B3-D84E-48AA-A3E6-44E5AFD96D94}")]
	public class ComparisonPreferencesProvider : UserPreferencesProvider
	{
		public override string PreferencesPageName => LocalizedStrings.ComparisonPreferencePageName;

		public override IUserPreferencesPage CreatePage()
		{
			return Host.CreateInstance<ComparisonPageControl>();
		}
	}

	/// <summary>
	/// Interaction logic for ComparisonPageControl.xaml
	/// </summary>
	public partial class ComparisonPageControl : IUserPreferencesPage, IPartImportsSatisfiedNotification
	{
		/// <summary>
		/// Stays null until OnImportsSatisfied runs, so CommitChanges and NotifyResetDefaults need
		/// composition to have finished first.
		/// </summary>
		private CompareBaseViewModel _viewModel;

		[Import]
		public ICompositionHost Host { get; set; }

		public ComparisonPageControl()
		{
			InitializeComponent();
		}

		public void OnImportsSatisfied()
		{
			_viewModel = new ComparisonPageViewModel();
			DataContext = _viewModel;
		}

		public UserPreferencesChangeResults CommitChanges()
		{
			_viewModel.CommitUpdate();
			// Reports no change results whatever the view model did.
			return UserPreferencesChangeResults.None;
		}

		public void CancelChanges()
		{
		}

		public void NotifyResetDefaults()
		{
			_viewModel.Reset();
		}

		public PlatformVisual Visual => this;
	}
}
