/*
 * A content control that switches between the Collapsed and Expanded visual states of the
 * ExpansionStates group according to IsExpanded. The state is applied without transitions when the
 * template is applied, and with transitions whenever IsExpanded changes after that.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Config.cDAQSync;

namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// Represents a Control that displays banner content.
	/// </summary>
	[TemplateVisualState(GroupName = "ExpansionStates", Name = "Collapsed")]
	[TemplateVisualState(GroupName = "ExpansionStates", Name = "Expanded")]
	public class Banner : ContentControl
	{
		public const string ExpansionStatesGroupName = "ExpansionStates";
		public const string CollapsedStateName = "Collapsed";
		public const string ExpandedStateName = "Expanded";

		/// <summary>
		/// Defaults to false, so a new banner starts Collapsed; every change runs
		/// OnIsExpandedPropertyChanged.
		/// </summary>
		public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
			"IsExpanded",
			typeof(bool),
			typeof(Banner),
			new PropertyMetadata(false, OnIsExpandedPropertyChanged));

		public Banner()
		{
			this.DefaultStyleKey = typeof(Banner);
		}

		public bool IsExpanded
		{
			get { return (bool)GetValue(IsExpandedProperty); }
			set { SetValue(IsExpandedProperty, value); }
		}

		private static void OnIsExpandedPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			Banner banner = (Banner)sender;

			banner.SelectState(true);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Transitions are off here, so the first state is shown at once instead of animated.
			this.SelectState(false);
		}

		private void SelectState(bool useTransitions)
		{
			string stateName = this.IsExpanded ? ExpandedStateName : CollapsedStateName;

			VisualStateManager.GoToState(this, stateName, useTransitions);
		}
	}
}
