using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using System.Windows.Controls.Primitives;
using NationalInstruments.Restricted;
using System.Windows.Media.TextFormatting;

namespace NationalInstruments.Controls
{
	public partial class PathSelector
	{	
		#region OPSPVF properties
		/// <summary>
		/// A collection of <see cref="FileDialogFilter"/> objects to be used with the browse dialog. Use to specify a list of file name extensions to be included/excluded in the browse dialog for LabVIEW compatibility.
		/// </summary>
		public FileDialogFilterCollection Filters
		{
			// Get-only: callers change the list in place and the same instance lasts for the life
			// of the control.
			get
			{
				return _privateBackingFieldForProperty_Filters;
			}
		}
		
		/// <summary>
		/// Gets or sets the text to be displayed above the text box for text entry
		/// </summary>
		public string Prompt
		{
			get
			{
				return (string)this.GetValue(PromptProperty);
			}
			set
			{
				this.SetValue(PromptProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the button label
		/// </summary>
		public string ButtonLabel
		{
			get
			{
				return (string)this.GetValue(ButtonLabelProperty);
			}
			set
			{
				this.SetValue(ButtonLabelProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the browse option
		/// </summary>
		public BrowseOption BrowseOption
		{
			get
			{
				return (BrowseOption)this.GetValue(BrowseOptionProperty);
			}
			set
			{
				this.SetValue(BrowseOptionProperty, value);
			}
		}
		
		/// <summary>
		/// A <see cref="IPathParser"/> object for parsing this control's path property.
		/// </summary>
		public IPathParser PathParser
		{
			// Defaults to a shared parser for the default display format; setting null stops all
			// syncing between Path and FormattedPath.
			get
			{
				return (IPathParser)this.GetValue(PathParserProperty);
			}
			set
			{
				this.SetValue(PathParserProperty, value);
			}
		}
		
		/// <summary>
		/// A <see cref="DataValues.NIPath"/> object representing the path of a file or directory.
		/// </summary>
		public NIPath Path
		{
			get
			{
				return (NIPath)this.GetValue(PathProperty);
			}
			// A change here reformats FormattedPath and raises PathChanged when a parser is set.
			set
			{
				this.SetValue(PathProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the formatted path.
		/// </summary>
		public string FormattedPath
		{
			get
			{
				return (string)this.GetValue(FormattedPathProperty);
			}
			// A change here parses back into Path only while Path is null or the text came from
			// the user.
			set
			{
				this.SetValue(FormattedPathProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the ways in which the user can interact with the path selector.
		/// </summary>
		public PathSelectorInteractionModes InteractionMode
		{
			get
			{
				return (PathSelectorInteractionModes)this.GetValue(InteractionModeProperty);
			}
			// Its flags decide which buttons are drawn in the fast look and what the interactor
			// allows.
			set
			{
				this.SetValue(InteractionModeProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the initial directory
		/// </summary>
		public string InitialDirectory
		{
			get
			{
				return (string)this.GetValue(InitialDirectoryProperty);
			}
			set
			{
				this.SetValue(InitialDirectoryProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the notapath button text
		/// </summary>
		public string NotAPathText
		{
			get
			{
				return (string)this.GetValue(NotAPathTextProperty);
			}
			set
			{
				this.SetValue(NotAPathTextProperty, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the text alignment.
		/// </summary>
		public TextAlignment TextAlignment
		{
			get
			{
				return (TextAlignment)this.GetValue(TextAlignmentProperty);
			}
			set
			{
				this.SetValue(TextAlignmentProperty, value);
			}
		}
		#endregion

		#region OPSPVF events
		
		/// <summary>
		/// Occurs when the path has changed.
		/// </summary>
		public event EventHandler PathChanged;
		
		/// <summary>
		/// Raises the <see cref="PathChanged" /> event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="EventArgs" /> that contains the event data.
		/// </param>
		protected virtual void OnPathChanged(EventArgs e)
		{
			// Rejects a null argument before any handler sees it.
			DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
			// Copied to a local so a handler removed on another thread cannot null the field
			// between the check and the call.
			var eventHandler = PathChanged;
			if (eventHandler != null) { eventHandler(this, e); }
		}
		#endregion

		#region OPSPVF template parts
		private Button BrowseButton
		{
			get
			{
				return _privateBackingFieldForProperty_BrowseButton;
			}
		}

		private void InitializeBrowseButton(Button oldBrowseButton, Button newBrowseButton)
		{
			if (newBrowseButton != null)
			{
				// The button only raises the class command, so whether it is enabled follows
				// CanBrowse.
				newBrowseButton.Command = LabVIEWControlCommands.BrowseCommand;
			}
		}
				
		private TextBox PathInput
		{
			get
			{
				return _privateBackingFieldForProperty_PathInput;
			}
		}

		/// <summary>
		/// Detaches from the old text box before wiring the new one so a reapplied template does
		/// not leave duplicate handlers.
		/// </summary>
		private void InitializePathInput(TextBox oldPathInput, TextBox newPathInput)
		{
			// A new delegate with the same target and method compares equal, so RemoveHandler
			// still finds the one added earlier.
			var handler = new RoutedEventHandler(OnPathInputMouseDown);
			if (oldPathInput != null)
			{
				oldPathInput.GotKeyboardFocus -= OnPathInputGotFocus;
				oldPathInput.LostKeyboardFocus -= OnPathInputLostFocus;
				oldPathInput.PreviewMouseRightButtonDown -= OnPathInputPreviewMouseRightButtonDown;
				oldPathInput.RemoveHandler(MouseDownEvent, handler);
				oldPathInput.PreviewMouseDown -= OnPathInputPreviewMouseDown;
				oldPathInput.KeyDown -= OnPathInputKeyDown;
			}
			if (newPathInput != null)
			{
				// Restores the caret saved before the template was replaced; an out-of-range value
				// is clamped in the helper.
				SetTextBoxCaretIndex(newPathInput, _lastCaretIndex);
				newPathInput.GotKeyboardFocus += OnPathInputGotFocus;
				newPathInput.LostKeyboardFocus += OnPathInputLostFocus;
				newPathInput.PreviewMouseRightButtonDown += OnPathInputPreviewMouseRightButtonDown;
				// Registered with handledEventsToo because the text box marks mouse-down handled
				// itself, which would otherwise hide it.
				newPathInput.AddHandler(MouseDownEvent, handler, handledEventsToo: true);
				newPathInput.PreviewMouseDown += OnPathInputPreviewMouseDown;
				newPathInput.KeyDown += OnPathInputKeyDown;
			}
		}
				
		private ToggleButton NotAPathButton
		{
			get
			{
				return _privateBackingFieldForProperty_NotAPathButton;
			}
		}

		
		private RenderedTextElement InteractiveRenderedTextElement
		{
			get
			{
				return _privateBackingFieldForProperty_InteractiveRenderedTextElement;
			}
		}

		#endregion
	}
}
