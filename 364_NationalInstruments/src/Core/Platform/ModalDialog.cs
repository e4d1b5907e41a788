using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Core.Platform
{
	/// <summary>
	/// This is a companion class to the ModalDialog template part.  It represents the core control hosted within it too.
	/// </summary>
	[TemplatePart(Name = "Part_closeButton", Type = typeof(Button))]
	public class ModalDialog : Control
	{
		/// <summary>
		/// This is a static field, so "Window" is registered once per type and not on every
		/// construction.
		/// </summary>
		private static readonly DependencyProperty _windowProperty = DependencyProperty.Register("Window", typeof(BaseWindow),  typeof(ModalDialog), null);

		private Button _closeButton;

		/// <summary>
		/// Initializes a new instance of the <see cref="ModalDialog"/> class.
		/// </summary>
		/// <param name="window">The window.</param>
		public ModalDialog(BaseWindow window)
		{
			DefaultStyleKey = typeof (ModalDialog);
			Window = window;
			GotFocus += OnGotFocus;
			LostFocus += OnLostFocus;
		}

		/// <summary>
		/// Gets or sets the window.
		/// </summary>
		/// <value>The window.</value>
		public BaseWindow Window
		{
			get { return (BaseWindow)GetValue(_windowProperty); }
			private set { SetValue(_windowProperty, value); }
		}

		
		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			
			_closeButton = (Button) GetTemplateChild("Part_closeButton");
			// Throws if the template has no Button named Part_closeButton, since the result is
			// cast and then used without a null check.
			_closeButton.Click += OnClose;
		}

		/// <summary>
		/// Called when focus is lost.
		/// Sets the state of this dialog to 'Normal', indicating it does not have focus.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arg.</param>
		private void OnLostFocus(object sender, RoutedEventArgs e)
		{
			VisualStateManager.GoToState(this, "Normal", true);
		}

		/// <summary>
		/// Called when focus is received.
		/// Sets the state of this dialog to 'Selected', indicating it has focus.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arg.</param>
		private void OnGotFocus(object sender, RoutedEventArgs e)
		{
			VisualStateManager.GoToState(this, "Selected", true);
		}

		/// <summary>
		/// Called when a click event happens on the close dialog button.  Closes the dialog.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arg.</param>
		private void OnClose(object sender, RoutedEventArgs e)
		{
			// Window is set only by the constructor; a null window passed there makes this throw.
			Window.Close();
		}
	}
}
