using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Themes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// A control that serves as a code snippet selector.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class IntelliPromptCodeSnippetSelector : ItemsControl
	{

		///////////////////////////////////////////////////////////////////////////////////////////////
		private Rectangle			caret;
		private Storyboard			caretBlinkStoryboard;
		private InputText			currentInputText;

		/// <summary>
		/// Static constructor.
		/// </summary>
		static IntelliPromptCodeSnippetSelector()
		{
#pragma warning disable 618
			// Neither the selector nor its items take focus, so keyboard focus stays with the
			// editor while the pop-up is shown. As a focus scope, it keeps its own logical focus
			// separate.
			IsTabStopProperty.OverrideMetadata(typeof(IntelliPromptCodeSnippetSelector), new FrameworkPropertyMetadata(false));
			FocusManager.IsFocusScopeProperty.OverrideMetadata(typeof(IntelliPromptCodeSnippetSelector), new FrameworkPropertyMetadata(true));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(IntelliPromptCodeSnippetSelector), new FrameworkPropertyMetadata(typeof(IntelliPromptCodeSnippetSelector)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(IntelliPromptCodeSnippetSelector), new FrameworkPropertyMetadata(false));
#pragma warning restore 618
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptCodeSnippetSelector"/> class.
		/// </summary>
		/// <param name="session">The <see cref="ICodeSnippetSelectionSession"/> with which to associate the selector.</param>
		public IntelliPromptCodeSnippetSelector(ICodeSnippetSelectionSession session)
		{
			// Validate
			if (session == null)
				throw new ArgumentNullException("session");
			// The session must be set before the label and root level are added, since both read
			// from it.
			this.Session = session;
			
			// Add label
			this.AddLabelItem();

			// Add the caret
			this.AddCaret();

			// Add session's root folder
			this.PushLevel(session.RootFolder);
		}

		/// <summary>
		/// Adds the caret item to the UI.
		/// </summary>
		private void AddCaret()
		{
			// Create the rectangle
			this.caret = new Rectangle();
			// The fill is taken from Foreground once, so later Foreground changes do not reach the
			// caret.
			this.caret.Fill = this.Foreground;
			this.caret.Width = 1;
			// The caret is always the last item. PushLevel and PopLevel insert and remove items
			// relative to Count, so they rely on this.
			this.Items.Add(this.caret);

			// Create the storyboard
			ObjectAnimationUsingKeyFrames opacityAnimation = new ObjectAnimationUsingKeyFrames { KeyFrames = {
				new DiscreteObjectKeyFrame { KeyTime = KeyTime.FromTimeSpan(new TimeSpan(0)), Value = 1d },
				new DiscreteObjectKeyFrame { KeyTime = KeyTime.FromTimeSpan(new TimeSpan(0, 0, 0, 0, 500)), Value = 0d }
			}};
			Storyboard.SetTarget(opacityAnimation, this.caret);
			Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath(UIElement.OpacityProperty));
			this.caretBlinkStoryboard = new Storyboard();
			this.caretBlinkStoryboard.RepeatBehavior = RepeatBehavior.Forever;
			// The one-second duration with keyframes at 0 and 500 ms gives half a second visible,
			// then half a second hidden, repeating.
			this.caretBlinkStoryboard.Duration = new Duration(new TimeSpan(0, 0, 1));
			this.caretBlinkStoryboard.Children.Add(opacityAnimation);
		}

		/// <summary>
		/// Adds the label item to the UI.
		/// </summary>
		private void AddLabelItem()
		{
			// Create the TextBlock
			TextBlock textBlock = new TextBlock();
			textBlock.Margin = new Thickness(0, 0, 7, 0);
			textBlock.Text = this.Session.Label;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			
			// Add if necessary
			if (!string.IsNullOrEmpty(textBlock.Text))
				this.Items.Add(textBlock);
		}

		/// <summary>
		/// Ensures the caret is visible.
		/// </summary>
		private void EnsureCaretVisible()
		{
			if (this.caret != null)
				CompatibilityHelper.BringIntoView(this.caret);
		}
		/// <summary>
		/// Pops a subfolder off the stack and returns true if successful; otherwise, false.
		/// </summary>
		/// <returns>
		/// true if the subfolder was successfully popped off the stack; otherwise, false.
		/// </returns>
		internal bool PopLevel()
		{
			// Can't pop the root folder!
			if (this.currentInputText.Folder != this.Session.RootFolder)
			{
				// Remove the extra two items
				this.Items.RemoveAt(this.Items.Count - 2);
				// This removes the current input text and the ">" separator before it. Each time,
				// the item just before the caret is removed, so the order of the two removals does
				// not matter.
				this.Items.RemoveAt(this.Items.Count - 2);

				// After the removal, the item before the caret is the previous level's input text.
				// It becomes editable again, so its link styling is cleared.
				this.currentInputText = this.Items[this.Items.Count - 2] as InputText;
				this.currentInputText.IsLink = false;

				return true;
			}

			return false;
		}
		/// <summary>
		/// Pushes a subfolder on the stack.
		/// </summary>
		/// <param name="folder">The folder to push.</param>
		internal void PushLevel(ICodeSnippetFolder folder)
		{
			// Root folder just gets created, others need a separator and label
			if (folder != this.Session.RootFolder)
			{
				// The previous level's input becomes a clickable breadcrumb showing the folder
				// name, and the new level goes after it. When the root is pushed, currentInputText
				// is still null, so this branch must only run for non-root folders.
				this.currentInputText.Text = folder.Name;
				this.currentInputText.IsLink = true;

				TextBlock textBlock = new TextBlock();
				textBlock.Margin = new Thickness(7, 0, 7, 0);
				textBlock.Text = ">";
				textBlock.VerticalAlignment = VerticalAlignment.Center;
				// Inserting at Count - 1 keeps the caret last. The resulting order is label, root
				// input, then ">" and the next input for each level, then the caret.
				this.Items.Insert(this.Items.Count - 1, textBlock);
			}

			this.currentInputText = new InputText(folder);
			this.Items.Insert(this.Items.Count - 1, this.currentInputText);
		}
		/// <summary>
		/// Updates the caret blinking animation.
		/// </summary>
		/// <param name="isActive">Value indicating the active state.</param>
		internal void UpdateBlinkAnimation(bool isActive)
		{
			if (this.caretBlinkStoryboard != null)
			{
				if (isActive)
					this.caretBlinkStoryboard.Begin();
				else
					this.caretBlinkStoryboard.Stop();
			}
		}
		/// <summary>
		/// Updates the current input text.
		/// </summary>
		/// <param name="text">The text to display in the input area.</param>
		internal void UpdateInputText(string text)
		{
			// This assumes the constructor has already pushed the root level, so currentInputText
			// is never null here.
			this.currentInputText.Text = text;
			this.EnsureCaretVisible();
		}

		/// <summary>
		/// Gets the horizontal offset to the beginning of the input text.
		/// </summary>
		/// <value>
		/// The horizontal offset in pixels.
		/// </value>
		public double CurrentInputTextHorizontalOffset
		{
			get 
			{
				if (this.currentInputText != null)
					return CompatibilityHelper.TransformToAncestor(this.currentInputText, this).Transform(new Point(0, 0)).X;

				// Zero is returned until a level exists.
				return 0;
			}
		}
		/// <summary>
		/// Gets the <see cref="ICodeSnippetSelectionSession"/> with which the control is associated.
		/// </summary>
		public ICodeSnippetSelectionSession Session { get; private set;}


		/////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Represents a single item within the selector.
		/// </summary>
		private class InputText : ContentControl
		{
			///////////////////////////////////////////////////////////////////////////////////////////
			private bool isLink;
			private TextBlock textBlock;

			/// <summary>
			/// Initializes a new instance of the <see cref="IntelliPromptCodeSnippetSelector.InputText"/> class.
			/// </summary>
			public InputText(ICodeSnippetFolder folder)
			{
				// Validate
				if (folder == null)
					throw new ArgumentNullException("folder");

				this.textBlock = new TextBlock();
				this.textBlock.VerticalAlignment = VerticalAlignment.Center;
				this.Content = this.textBlock;
				this.DataContext = folder;
				this.Focusable = false;
#pragma warning disable 618
				this.FocusVisualStyle = null;
#pragma warning restore 618
				this.IsTabStop = false;
			}
		
			/// <summary>
			/// Gets the <see cref="ICodeSnippetFolder"/> associated with the control.
			/// </summary>
			/// <value>
			/// The <see cref="ICodeSnippetFolder"/> associated with the control.
			/// </value>
			public ICodeSnippetFolder Folder
			{
				get 
				{ 
					return this.DataContext as ICodeSnippetFolder; 
				}
			}
			/// <summary>
			/// Gets/sets the value indicating if the <see cref="InputText"/> is a link.
			/// </summary>
			public bool IsLink
			{
				get 
				{
					return this.isLink;
				}
				set 
				{
					if (this.isLink != value)
					{
						this.isLink = value;
						if (this.isLink)
						{
							CompatibilityHelper.SetCursor(this.textBlock, Cursors.Hand);
							this.textBlock.TextDecorations = System.Windows.TextDecorations.Underline;
							// The themed hyperlink brush is used when it is found; otherwise the
							// system hot-track brush is used.
							Brush resource = this.TryFindResource(AssetResourceKeys.HyperlinkForegroundNormalBrushKey) as Brush ?? SystemColors.HotTrackBrush;
							if (resource != null)
								this.textBlock.Foreground = resource;
						}
						else
						{
							CompatibilityHelper.SetCursor(this.textBlock, null);
							this.textBlock.TextDecorations = null;
                            // Clearing the value, rather than assigning a brush, lets Foreground
                            // inherit from the parent again.
                            this.textBlock.ClearValue(TextBlock.ForegroundProperty);
						}
					}
				}
			}

			/// <summary>
			/// Is called before the <see cref="E:System.Windows.Controls.Control.MouseLeftButtonDown"/> event occurs.
			/// </summary>
			/// <param name="e">Event data for the event.</param>
			protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
			{
				// Validate
				if (e == null)
					throw new ArgumentNullException("e");

				// Only pop levels that this InputText corresponds to
				if (this.isLink)
				{
					IntelliPromptCodeSnippetSelector selector = VisualTreeHelperExtended.GetAncestor(this, typeof(IntelliPromptCodeSnippetSelector)) as IntelliPromptCodeSnippetSelector;
					if (selector != null)
					{
						// Clicking a breadcrumb only works when the session is the concrete
						// CodeSnippetSelectionSession. Otherwise the click falls through to the
						// base handler.
						CodeSnippetSelectionSession session = selector.Session as CodeSnippetSelectionSession;
						if (session != null)
						{
							// Each PopFolder is expected to update this selector's levels until
							// this item is the current input again. If a pop never reaches it, the
							// loop does not end.
							while (selector.currentInputText != this)
								session.PopFolder();

							// The click is marked handled so the parent does not also process it.
							e.Handled = true;
							return;
						}
					}
				}

				base.OnMouseLeftButtonDown(e);
			}

			public string Text
			{
				get { return this.textBlock.Text; }
				set { this.textBlock.Text = value; }
			}
		}
	}
}
