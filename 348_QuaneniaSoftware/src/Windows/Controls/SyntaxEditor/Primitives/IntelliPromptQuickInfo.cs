namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

	/// <summary>
	/// Represents the Quick Info user interface.
	/// </summary>
	[DesignTimeVisible(false)]
	public class IntelliPromptQuickInfo : Control
	{
		/// <summary>
		/// Initializes the <see cref="IntelliPromptQuickInfo"/> class.
		/// </summary>
		static IntelliPromptQuickInfo()
		{
			IsTabStopProperty.OverrideMetadata(typeof(IntelliPromptQuickInfo), new FrameworkPropertyMetadata(false));
			// As its own focus scope, focus moving inside the tooltip does not disturb the logical
			// focus of the editor's window.
			FocusManager.IsFocusScopeProperty.OverrideMetadata(typeof(IntelliPromptQuickInfo), new FrameworkPropertyMetadata(true));

			DefaultStyleKeyProperty.OverrideMetadata(typeof(IntelliPromptQuickInfo), new FrameworkPropertyMetadata(typeof(IntelliPromptQuickInfo)));

			// The tooltip and its tab stop are not focusable, so focus stays in the editor while
			// the tooltip is shown.
			UIElement.FocusableProperty.OverrideMetadata(typeof(IntelliPromptQuickInfo), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptQuickInfo"/> class.
		/// </summary>
		/// <param name="session">The <see cref="IQuickInfoSession"/> that owns this UI.</param>
		public IntelliPromptQuickInfo(IQuickInfoSession session)
		{
			// A session is required, since mouse handling reaches the view through it.
			if (session == null)
				throw new ArgumentNullException(nameof(session));
			this.Session = session;
		}

		/// <summary>
		/// Called before the <see cref="E:System.Windows.UIElement.PreviewMouseUp"/> event occurs.
		/// </summary>
		/// <param name="e">The data for the event.</param>
		protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
		{
			// The base handler runs first so that child elements have handled the click before
			// focus is moved back.
			base.OnPreviewMouseUp(e);

			// Only when the click put keyboard focus inside the tooltip is it handed back to the
			// session's view, so that typing continues in the editor.
			if ((this.IsKeyboardFocusWithin) && (this.Session.View != null))
				this.Session.View.Focus();
		}

		/// <summary>
		/// Gets the <see cref="IQuickInfoSession"/> that owns this UI.
		/// </summary>
		public IQuickInfoSession Session { get; private set; }
	}
}
