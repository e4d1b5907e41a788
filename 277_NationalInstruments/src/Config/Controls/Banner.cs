using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Config.Controls
{
	/// <summary>
	/// ContentControl which specializes in getting very fancy visual effects when expanding and
    /// collapsing its content
	/// </summary>
	[TemplateVisualState(Name = CollapsedStateName, GroupName = ExpansionStatesGroupName)]
	[TemplateVisualState(Name = ExpandedStateName, GroupName = ExpansionStatesGroupName)]
	public class Banner : ContentControl
	{
		#region Public Interface

		/// <summary>
		/// Initializes a new instance of the <see cref="Banner"/> class.
		/// </summary>
		public Banner()
		{
			// Picks up the default style keyed to Banner from the theme resources.
			DefaultStyleKey = typeof(Banner);
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is expanded.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is expanded; otherwise, <c>false</c>.
		/// </value>
		public bool IsExpanded
		{
			get
			{
				return (bool)GetValue(IsExpandedProperty);
			}
			set
			{
				SetValue(IsExpandedProperty, value);
			}
		}

		#endregion

		/// <summary>
		/// Passes through to SelectState
		/// </summary>
		/// <param name="sender">dependency object</param>
		/// <param name="e">args</param>
		private static void OnIsExpandedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			((Banner)sender).SelectState(useTransitions: true);
		}

		/// <summary>
		/// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. 
		///             In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// No transitions here, so the initial state shows at once when the template loads.
			// Later changes to IsExpanded animate through OnIsExpandedPropertyChanged.
			SelectState(useTransitions: false);
		}

		private void SelectState(bool useTransitions)
		{
			// IsExpanded defaults to false, so a new Banner starts in the Collapsed state.
			string newState = (IsExpanded) ? ExpandedStateName : CollapsedStateName;
            // If the template lacks the named state, GoToState returns false, and the result is
            // ignored.
            VisualStateManager.GoToState(this, newState, useTransitions);
		}

		#region State Group Names
		/// <summary>
		/// Visual states for determining whether this control in expanded or collapsed
		/// </summary>
		public const string ExpansionStatesGroupName = "ExpansionStates";
		/// <summary>
		/// The collapsed state for <see cref="ExpansionStatesGroupName"/>
		/// </summary>
		public const string CollapsedStateName = "Collapsed";
		/// <summary>
		/// The expanded state for <see cref="ExpansionStatesGroupName"/>
		/// </summary>
		public const string ExpandedStateName = "Expanded";
		#endregion

		#region Dependency Properties
		/// <summary>
		/// Identifies the <see cref="IsExpanded"/> dependency property
		/// </summary>
		public static readonly DependencyProperty IsExpandedProperty =
			DependencyProperty.Register("IsExpanded", typeof(bool), typeof(Banner), new PropertyMetadata(false, OnIsExpandedPropertyChanged));
		#endregion
	}
}
