using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	/// <summary>
	/// Provides helper methods for IME composition.
	/// </summary>
	internal class ImeCompositionHelper
	{
		private const int		WmImeComposition	= 0x010F;	// The WM_IME_COMPOSITION message id

		private EditorView		editorView;

		private IntPtr			immContext;			// The currently associated HIMC handle
		private bool			immContextCreated;	// Indicates if the context was newly creaed
		private HwndSourceHook	immHook;			// The IMM message hook
		private IntPtr			immOldContext;		// The previously associated HIMC handle
		private HwndSource		immSource;			// The HwndSource to IME messages are sent

		/// <summary>
		/// Initializes a new instance of the <see cref="ImeCompositionHelper"/> class.
		/// </summary>
		/// <param name="editorView">The <see cref="EditorView"/> instance to be associated with the IME context.</param>
		private ImeCompositionHelper(EditorView editorView)
		{
			if (editorView == null)
				throw new ArgumentNullException("editorView");

			// Without full trust no hook is installed and editorView stays null, so every handler
			// does nothing.
			if (!QuaneniaSoftware.Windows.SecurityHelper.IsFullTrust)
				return;

			this.editorView				= editorView;
			this.Initialize();
		}

		/// <summary>
		/// Detaches support for IME composition.
		/// </summary>
		private void DisableIME()
		{
			if (immSource != null)
			{
				immSource.RemoveHook(immHook);

				NativeMethods.ImmAssociateContext(immSource, immOldContext);
				immOldContext			= IntPtr.Zero;

				if (immContextCreated)
					NativeMethods.ImmDestroyCreatedContext(immContext);
				else
					NativeMethods.ImmReleaseContext(immSource, immContext);
				immSource				= null;
				immContext				= IntPtr.Zero;
				immContextCreated		= false;
			}
		}

		/// <summary>
		/// Attaches support for IME composition.
		/// </summary>
		private void EnableIME()
		{
			if ((immHook != null) && (editorView != null))
			{

				immSource				= PresentationSource.FromVisual(editorView) as HwndSource;
				if (immSource != null)
				{
					immContext				= NativeMethods.ImmGetContext(immSource);
					// A window with no context gets a new one, and immContextCreated records this
					// so DisableIME destroys it instead of releasing it.
					immContextCreated		= (immContext == IntPtr.Zero);
					if (immContextCreated)
						immContext			= NativeMethods.ImmCreateNewContext();

					// The old context is kept so DisableIME can associate it with the window
					// again.
					immOldContext			= NativeMethods.ImmAssociateContext(immSource, immContext);

					immSource.AddHook(immHook);

					// Enable IMM ...
					NativeMethods.EnableImmComposition();
				}
			}
		}

		/// <summary>
		/// Initializes IME-related members.
		/// </summary>
		private void Initialize()
		{
			if (editorView == null)
				return;

			// Force direct notification for IME support...
			InputMethod.SetIsInputMethodSuspended(editorView, true);

			// Hook up editor events
			editorView.Closed							+= new EventHandler(this.OnEditorViewClosed);
			editorView.GotKeyboardFocus					+= new KeyboardFocusChangedEventHandler(this.OnEditorViewGotKeyboardFocus);
			editorView.LostKeyboardFocus				+= new KeyboardFocusChangedEventHandler(this.OnEditorViewLostKeyboardFocus);

			immContext									= IntPtr.Zero;
			immOldContext								= IntPtr.Zero;

			// The hook exists only after Initialize, so EnableIME does nothing once
			// OnEditorViewClosed has cleared it.
			immHook										= new HwndSourceHook(this.WindowProc);
		}

		/// <summary>
		/// Occurs when the associated editor view is closed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
		private void OnEditorViewClosed(object sender, EventArgs e)
		{
			if (editorView != null)
			{
				editorView.Closed			-= new EventHandler(this.OnEditorViewClosed);
				editorView.GotKeyboardFocus	-= new KeyboardFocusChangedEventHandler(this.OnEditorViewGotKeyboardFocus);
				editorView.LostKeyboardFocus	-= new KeyboardFocusChangedEventHandler(this.OnEditorViewLostKeyboardFocus);

				editorView					= null;
			}

			if (immHook != null)
			{
				this.DisableIME();

				immHook		= null;
			}
		}

		/// <summary>
		/// Occurs when the associated editor view receives keyboard focus.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="System.Windows.Input.KeyboardFocusChangedEventArgs"/> that contains the event data.</param>
		private void OnEditorViewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			// Check if enabling the IME is required or is disallowed...
			if ((editorView == null) || (editorView.SyntaxEditor == null) || (!editorView.SyntaxEditor.IsImeEnabled))
				return;

			// Check if the source did not originate from the view itself...
			if (e.OriginalSource != editorView)
				return;

			this.EnableIME();
		}

		/// <summary>
		/// Occurs when the associated editor view loses keyboard focus.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="System.Windows.Input.KeyboardFocusChangedEventArgs"/> that contains the event data.</param>
		private void OnEditorViewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			// Check if the source did not originate from the view itself...
			if (e.OriginalSource != editorView)
				return;

			// Make sure all input is getting typed in the editor...
			if (immContext != IntPtr.Zero)
			{
				// Pending composition text is committed as typed input before the composition is
				// cancelled, so it is not lost when focus leaves.
				string compString			= NativeMethods.ImmGetCompositionString(immContext);
				if (!string.IsNullOrEmpty(compString))
					this.RaiseTextInputEvent(compString);
				NativeMethods.ImmCancel(immContext);
			}

			this.DisableIME();
		}

		/// <summary>
		/// Positions the IMM composition window.
		/// </summary>
		private void PositionImmCompositionWindow()
		{
			if ((immContext != IntPtr.Zero) && (editorView != null))
			{
				Rect areaBounds				= editorView.TextAreaViewportBounds;
				TextBounds caretBounds		= editorView.GetCharacterBounds(editorView.SyntaxEditor.Caret.Position);
				Rect caretLocation			= caretBounds.Rect;
				// When the caret's Y is not valid, the top of the text area is used instead.
				if (!caretBounds.IsYValid)
					caretLocation.Y			= 0;

				caretLocation				= editorView.TransformFromTextArea(caretLocation);

				NativeMethods.MoveCompositionWindow(immSource, immContext, editorView, areaBounds, caretLocation);
			}
		}

		/// <summary>
		/// Raises a TextInput event with the specified text.
		/// </summary>
		/// <param name="text">The text that was input.</param>
		private void RaiseTextInputEvent(string text)
		{
			if (editorView == null)
				return;

			TextComposition textComp		= new TextComposition(InputManager.Current, editorView, text);
			TextCompositionEventArgs textArgs	= new TextCompositionEventArgs(Keyboard.PrimaryDevice, textComp);

			textArgs.RoutedEvent			= UIElement.TextInputEvent;
			textArgs.Source					= editorView;

			editorView.RaiseEvent(textArgs);
		}

		/// <summary>
		/// The IMM window procedure function.
		/// </summary>
		/// <param name="wnd">The window.</param>
		/// <param name="messageId">The message id.</param>
		/// <param name="wParam">The w param.</param>
		/// <param name="lParam">The l param.</param>
		/// <param name="handled">if set to <c>true</c> the message was handled.</param>
		/// <returns>The window procedure result.</returns>
		private IntPtr WindowProc(IntPtr wnd, int messageId, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			if (messageId == WmImeComposition)
				this.PositionImmCompositionWindow();
			// handled is never set, so the message still reaches the normal window procedure; the
			// hook only repositions the window.
			return IntPtr.Zero;
		}

		/// <summary>
		/// Attaches IME composition support to the specified <see cref="EditorView"/> instance.
		/// </summary>
		/// <param name="view">The <see cref="EditorView"/> instance to attach IME support to.</param>
		public static void Attach(EditorView view)
		{
			// The instance is not stored; the event subscriptions on the view keep it reachable
			// until the view closes.
			new ImeCompositionHelper(view);
		}
	}
}
