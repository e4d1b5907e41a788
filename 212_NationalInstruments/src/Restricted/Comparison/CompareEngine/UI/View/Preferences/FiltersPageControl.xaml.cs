/*
 * Builds the filters preferences page out of separately exported filter tabs. After composition,
 * OnImportsSatisfied pulls the ICompareFiltersTab exports from the host and wraps each one in a
 * tab item, highest weight first. Commit and reset are passed on to the tabs by reading them back
 * out of the tab control, not from the export list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences
{
	[ExportUserPreferences(Weight = 0.65)]
	[PartMetadata("ExportIdentifier", "{9C5A2F8B-F973-434C-BA81-D994D6AFD5F1}")]
	public class FiltersPagePreferencesProvider : UserPreferencesProvider
	{
		public override string PreferencesPageName => LocalizedStrings.FiltersPreferencePageName;

		public override IUserPreferencesPage CreatePage()
		{
			return Host.CreateInstance<FiltersPageControl>();
		}
	}

	/// <summary>
	/// Interaction logic for FiltersPageControl.xaml
	/// </summary>
	public partial class FiltersPageControl : IUserPreferencesPage, IPartImportsSatisfiedNotification
	{
		/// <summary>
		/// Lazy exports paired with their weight metadata; null until OnImportsSatisfied runs.
		/// </summary>
		public IEnumerable<Lazy<ICompareFiltersTab, ICompareFiltersTabInfo>> FiltersTabs { get; private set; }

		private IEnumerable<ICompareFiltersTab> Items
		{
			get
			{
				foreach (var item in _filtersTabControl.Items)
				{
					// Assumes each item is a ContentControl; content that is not an
					// ICompareFiltersTab comes back as null.
					yield return ((ContentControl)item).Content as ICompareFiltersTab;
				}
			}
		}

		[Import]
		public ICompositionHost Host { get; set; }

		public FiltersPageControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// MEF callback after imports have been set
		/// </summary>
		public void OnImportsSatisfied()
		{
			FiltersTabs = Host.GetExports<ICompareFiltersTab, ICompareFiltersTabInfo>();

			// Ascending order reversed gives descending weight, so tabs weighted 0.55, 0.45 and
			// 0.35 appear in that order.
			foreach (var filtersTab in FiltersTabs.OrderBy(x => x.Metadata.Weight).Reverse())
			{
				// Reading Value creates the tab; the header and the content use the same instance
				// because Lazy caches its value.
				var defaultTabItem = new NITabItem { Header = filtersTab.Value.FiltersTabName, Content = filtersTab.Value};
				_filtersTabControl.Items.Add(defaultTabItem);
			}
		}

		public UserPreferencesChangeResults CommitChanges()
		{
			foreach (var filtersTab in Items)
			{
				filtersTab.CommitChanges();
			}
			return UserPreferencesChangeResults.None;
		}

		public void CancelChanges()
		{
		}

		public void NotifyResetDefaults()
		{
			foreach (var filtersTab in Items)
			{
				filtersTab.NotifyResetDefaults();
			}
		}

		public PlatformVisual Visual => this;
	}
}
