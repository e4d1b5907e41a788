using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// A control that provides parameter info.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	[TemplatePart(Name = SelectNextButtonPartName, Type = typeof(Button))]
	[TemplatePart(Name = SelectPreviousButtonPartName, Type = typeof(Button))]
	public class IntelliPromptParameterInfo : Control
	{

		private Button selectNextButton;
		private Button selectPreviousButton;
		///////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Identifies the IsSelectionPanelVisible dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSelectionPanelVisibleProperty;
		/// <summary>
		/// The name of the Select Next button template part.
		/// </summary>
		private const string SelectNextButtonPartName = "PART_SelectNextButton";
		/// <summary>
		/// The name of the Select Previous button template part.
		/// </summary>
		private const string SelectPreviousButtonPartName = "PART_SelectPreviousButton";

		/// <summary>
		/// Static constructor.
		/// </summary>
		static IntelliPromptParameterInfo()
		{
#pragma warning disable 618
			// The selection panel is visible by default.
			IsSelectionPanelVisibleProperty = DependencyProperty.Register("IsSelectionPanelVisible", typeof(bool), typeof(IntelliPromptParameterInfo), new FrameworkPropertyMetadata(true));
			// The panel does not take tab focus or normal focus, which keeps keyboard input with
			// the editor view. It is a focus scope so that its buttons do not pull logical focus
			// from the editor's scope.
			IsTabStopProperty.OverrideMetadata(typeof(IntelliPromptParameterInfo), new FrameworkPropertyMetadata(false));
			FocusManager.IsFocusScopeProperty.OverrideMetadata(typeof(IntelliPromptParameterInfo), new FrameworkPropertyMetadata(true));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(IntelliPromptParameterInfo), new FrameworkPropertyMetadata(typeof(IntelliPromptParameterInfo)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(IntelliPromptParameterInfo), new FrameworkPropertyMetadata(false));
#pragma warning restore 618
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptParameterInfo"/> class.
		/// </summary>
		/// <param name="session">The <see cref="IParameterInfoSession"/> with which to associate the parameter info.</param>
		public IntelliPromptParameterInfo(IParameterInfoSession session)
		{
			// Validate
			if (session == null)
				throw new ArgumentNullException("session");
			this.Session = session;
		}

		/// <summary>
		/// Handles a click event on the selectNextButton button.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event arguments.</param>
		private void OnSelectNextButtonClick(object sender, RoutedEventArgs e)
		{
			// These checks are defensive, since the constructor already rejects a null session.
			if (this.Session != null)
				this.Session.SelectNext();
		}

		/// <summary>
		/// Handles a click event on the selectPreviousButton button.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event arguments.</param>
		private void OnSelectPreviousButtonClick(object sender, RoutedEventArgs e)
		{
			if (this.Session != null)
				this.Session.SelectPrevious();
		}
		/// <summary>
		/// Gets/sets a value indicating if the view of selectable object is visible.
		/// </summary>
		/// <value>
		/// <c>true</c> if the selection view is visible; otherwise, <c>false</c>.
		/// </value>
		public bool IsSelectionPanelVisible
		{
			get 
			{
				return (bool)this.GetValue(IsSelectionPanelVisibleProperty);
			}
			set 
			{
				this.SetValue(IsSelectionPanelVisibleProperty, value);
			}
		}

		/// <summary>
		/// When implemented in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Handlers are removed from the old template's buttons before the parts are looked up
			// again. Without this, a reapplied template would leave stale handlers attached to the
			// old buttons.
			if (this.selectNextButton != null)
				this.selectNextButton.Click -= new RoutedEventHandler(this.OnSelectNextButtonClick);
			// A missing part or one of the wrong type gives null, and the button is then skipped,
			// so templates may leave out either button.
			this.selectNextButton = this.GetTemplateChild(SelectNextButtonPartName) as Button;
			if (this.selectNextButton != null)
				this.selectNextButton.Click += new RoutedEventHandler(this.OnSelectNextButtonClick);

			if (this.selectPreviousButton != null)
				this.selectPreviousButton.Click -= new RoutedEventHandler(this.OnSelectPreviousButtonClick);
			this.selectPreviousButton = this.GetTemplateChild(SelectPreviousButtonPartName) as Button;
			if (this.selectPreviousButton != null)
				this.selectPreviousButton.Click += new RoutedEventHandler(this.OnSelectPreviousButtonClick);

		}
		/// <summary>
		/// Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.PreviewMouseUpEvent"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
		{
			// Focus the view if focus was somehow lost
			base.OnPreviewMouseUp(e);
			// A click on a button can move focus into this pop-up. Focus is handed back to the
			// session's view so that typing continues in the editor. If the view is null, focus is
			// left where it is.
			if ((this.IsKeyboardFocusWithin) && (this.Session.View != null))
				this.Session.View.Focus();
		}

		/// <summary>
		/// Gets the <see cref="IParameterInfoSession"/> with which the control is associated.
		/// </summary>
		public IParameterInfoSession Session		{ get; private set;}

	}
}
