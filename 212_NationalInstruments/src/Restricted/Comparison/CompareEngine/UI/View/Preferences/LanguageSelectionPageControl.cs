using System.ComponentModel.Composition;
using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences
{
	/// <summary>
	/// Simple wrapper around the LanguageSelectionControl.  Only purpose is to
	/// give it a known base class for the MEF export.
	/// </summary>
	public class LanguageSelectionPageControl : ContentControl, IUserPreferencesPage, IPartImportsSatisfiedNotification
	{
		[Import]
		public IApplicationFeatureSet FeatureSet { get; set; }
		
		/// <summary>
		/// The cast relies on the constructor having set Content to a LanguageSelectionControl.
		/// </summary>
		private LanguageSelectionControl Child => (LanguageSelectionControl)Content;

		/// <summary>
		/// Constructor
		/// </summary>
		public LanguageSelectionPageControl()
		{
			Content = new LanguageSelectionControl();
		}

		/// <summary>
		/// CommitChanges
		/// </summary>
		/// <returns>Changed necessitate restart</returns>
		public UserPreferencesChangeResults CommitChanges()
		{
			// The child's result is passed on unchanged, so it decides whether a restart is
			// reported.
			return Child.CommitChanges();
		}

		public void CancelChanges()
		{
		}

		/// <summary>
		/// NotifyResetDefaults
		/// </summary>
		public void NotifyResetDefaults()
		{
			// Reset reruns the same initialization as OnImportsSatisfied, so FeatureSet must
			// already be imported.
			Child.InitializeLanguageSelection(FeatureSet);
		}

		/// <summary>
		/// The visual of the page.
		/// </summary>
		public PlatformVisual Visual => this;

		/// <summary>
		/// MEF callback after imports have been set
		/// </summary>
		public void OnImportsSatisfied()
		{
			((LanguageSelectionControl)Content).InitializeLanguageSelection(FeatureSet);
		}
	}
}
