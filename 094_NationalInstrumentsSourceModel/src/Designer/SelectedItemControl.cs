using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Specialized control which can be put in the selection state
	/// </summary>
	public class SelectedItemControl : ContentControl
	{
		/// <summary>
		/// Is the selected property for the control
		/// </summary>
		public static readonly DependencyProperty SelectedProperty = DependencyProperty.Register(
			"IsSelected",
			typeof(bool),
			typeof(SelectedItemControl),
			new PropertyMetadata(false, OnSelectedChanged));

		/// <summary>
		/// Creates a new SelectedItemControl
		/// </summary>
		public SelectedItemControl()
		{
			// The default style key points to this type's own template, which supplies the
			// MouseOver, Normal, Selected and Unselected states.
			DefaultStyleKey = typeof(SelectedItemControl);

			// Hover states are set directly from mouse events, separately from the selection
			// states.
			MouseEnter += (o, e) => VisualStateManager.GoToState(this, "MouseOver", true);
			MouseLeave += (o, e) => VisualStateManager.GoToState(this, "Normal", true);
		}

		/// <summary>
		/// Is the control selected or
		/// </summary>
		public bool IsSelected
		{
			get { return (bool)GetValue(SelectedProperty); }
			set { SetValue(SelectedProperty, value); }
		}

		/// <summary>
		/// Creates a framework element automation peer
		/// </summary>
		/// <returns>the fem</returns>
		protected override AutomationPeer OnCreateAutomationPeer()
		{
			return new FrameworkElementAutomationPeer(this);
		}

		/// <summary>
		/// Reposes to a selection
		/// </summary>
		/// <param name="d"> the dependency object</param>
		/// <param name="e">the event args</param>
		private static void OnSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((SelectedItemControl)d).UpdateSelectedState();
		}

		/// <summary>
		/// Updates the selected visual state
		/// </summary>
		private void UpdateSelectedState()
		{
			// This runs on every IsSelected change. The registered property name is "IsSelected"
			// while the field is SelectedProperty.
			VisualStateManager.GoToState(this, IsSelected ? "Selected" : "Unselected", true);
		}
	}
}
