using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
	public partial class SimpleRichTextControl : UserControl, ISimpleControl, IAcceptInitObject, IWeakEventListener
	{
		private X3RichTextBox _richTextBox;
		private RichTextBoxToolBarChildWindow _richTextBoxToolBarChildWindow;
		private RichTextBoxButtonContextMenu _rtbButtonContextMenu;
		private HyperlinkContextMenu _hyperlinkContextMenu;
		private RichTextBoxImageContextMenu _rtbImageContextMenu;
		private ScrollViewer _editScrollViewer;
		private ScrollViewer _viewScrollViewer;
		private RevertToEmptyOrMediaControlButton _revertButton;
		private bool _saveChangesHandlerSet;
		private InlineUIContainer _currentResizeInlineUIContainer;

		public SimpleRichTextControl()
		{
			InitializeComponent();
            _richTextBoxEdit.ButtonClickEventHandler = RichTextBoxInlineButton_Click;
            _richTextBoxEdit.HyperlinkClickEventHandler = RichTextBoxHyperlink_Click;
            _richTextBoxView.ButtonClickEventHandler = RichTextBoxInlineButton_Click;
            _richTextBoxView.HyperlinkClickEventHandler = RichTextBoxHyperlink_Click;
            IsTitleRichText = false;
            _rtbButtonContextMenu = new RichTextBoxButtonContextMenu();
            _hyperlinkContextMenu = new HyperlinkContextMenu();
            _rtbImageContextMenu = new RichTextBoxImageContextMenu();
            _richTextBoxToolBarChildWindow = new RichTextBoxToolBarChildWindow();
            _rtbButtonContextMenu.EditButton +=_rtbButtonContextMenu_EditButton;
            _rtbButtonContextMenu.ResizeButton += _rtbButtonContextMenu_ResizeButton;
            _hyperlinkContextMenu.EditHyperlink += _hyperlinkContextMenu_EditHyperlink;
            _rtbImageContextMenu.ResizeImage += _rtbImageContextMenu_ResizeImage;
            DataContextChanged += SimpleRichTextControl_DataContextChanged;
            // This binds the WideControl value of the data context to this control, so
            // WideControlChanged runs whenever that value changes.
            SetBinding(WideControlChangedProperty, new Binding("WideControl"));
            _richTextBoxEdit.LayoutUpdated += _richTextBox_LayoutUpdated;
            _richTextBoxView.LayoutUpdated += _richTextBox_LayoutUpdated;
            Unloaded += SimpleRichTextControl_Unloaded;
		}

		private void SimpleRichTextControl_Unloaded(object sender, RoutedEventArgs e)
		{
			if(_richTextBoxToolBarChildWindow != null)
			{
				_richTextBoxToolBarChildWindow.Close();
			}
		}

        //Update where the scroll bar control to be visible on screen when the scroll bar should be visible
		private void _richTextBox_LayoutUpdated(object sender, EventArgs e)
		{
            // Each ScrollViewer is looked up once, on the first layout pass that finds it, and
            // then cached.
            if (_editScrollViewer == null)
            {
				_editScrollViewer = VisualTreeWalker.FindVisualChild<ScrollViewer>(_richTextBoxEdit);
			}
            if (_viewScrollViewer == null)
            {
				_viewScrollViewer = VisualTreeWalker.FindVisualChild<ScrollViewer>(_richTextBoxView);
			}

			//try and find the revert button if we don't already have it
            if (_revertButton == null)
            {
				// The revert button is looked up among LayoutRoot's children, and only until it is
				// found once.
				foreach (UIElement child in LayoutRoot.Children)
				{
					if (child is RevertToEmptyOrMediaControlButton)
					{
						_revertButton = (RevertToEmptyOrMediaControlButton)child;
						break;
					}
				}
			}
			
			//move the button over if the scroll bar is visible, to make sure it doesn't overlap the scroll bar
			if(_revertButton != null)
			{
                // This assumes the scroll viewer for the active box has already been found in the
                // visual tree.
                ScrollViewer scrollViewer = ControlEditMode ? _editScrollViewer : _viewScrollViewer;
                // A visible vertical scroll bar leaves a positive ScrollableHeight. The revert
                // button then moves 17 pixels in from the right so it does not cover the bar.
                // Margin is only assigned when it changes, which avoids setting it on every layout
                // pass.
                if (scrollViewer.ScrollableHeight > 0)
				{
					if(_revertButton.Margin.Right != 17)
					{
						_revertButton.Margin = new Thickness(0, 0, 17, 0);
					}
				}
				else if (_revertButton.Margin.Right != 0)
				{
					_revertButton.Margin = new Thickness(0, 0, 0, 0);
				}
			}
        }

		private void _rtbButtonContextMenu_EditButton(object sender, EditButtonEventArgs e)
		{
			_richTextBoxToolBarChildWindow.ShowAndInitWindow(this, _richTextBox, true, X3LanguageProvider);
			_richTextBoxToolBarChildWindow.EditButton(e.ButtonInlineUIContainer);
		}

		private void _hyperlinkContextMenu_EditHyperlink(object sender, EditHyperlinkEventArgs e)
		{
			_richTextBoxToolBarChildWindow.ShowAndInitWindow(this, _richTextBox, true, X3LanguageProvider);
			_richTextBoxToolBarChildWindow.EditHyperlink(e.Hyperlink);
		}
		
		#region Properties
		[Import]
		public InternalGuidedHelpAPI ActivityAPI { get; set; }

		[Import]
		public RichTextBoxParser RichTextBoxParser { get; set; }

		[Import]
		public RichTextBoxGenerate RichTextBoxGenerate { get; set; }

		[Import]
		public X3LanguageProvider X3LanguageProvider { get; set; }

        protected bool IsTitleRichText { get; set; }
        protected bool IsDataTableCell { get; set; }
        #endregion
		
		/// <summary>
		/// When the datacontext changes, update the text for the rich text box
		/// </summary>
		private void SimpleRichTextControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// A null data context is ignored, so the content shown last stays in place.
			if(e.NewValue == null){return;}
            UpdateView();
		}

        /// <summary>
        /// Public method to refresh the rich text from the current data, so the most up to date data is shown.
        /// </summary>
        public void UpdateDataTableRichText()
        {
            UpdateView();
        }

        /// <summary>
        /// UpdateView involves many steps:
        ///  
        ///  1) Get the model information for whether the activity is in edit mode or not
        ///  
        ///  2) Setup the rich text box based on whether we want to display edit or view items
        ///  
        ///  3) If the control and activity modes allow it, replace all the blocks in the rich text box with what we need
        ///  
        /// </summary>
        private void UpdateView()
        {
            GuidedHelpViewModel viewmodel = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>(this); // try and find the activity viewmodel
            if (viewmodel != null && DataContext is RichTextSimpleData)
            {
                bool activityEditMode = (viewmodel.EditMode);
                RichTextSimpleData data = DataContext as RichTextSimpleData;
                var userEditable = data.UserEditable;
                // The mode is chosen only on the first update. After that the control keeps its
                // edit or view box even if the activity's mode changes.
                if (_richTextBox == null)
                {
                    SetMode(activityEditMode);
                }
                // Content is reloaded only when the control's mode matches the activity's mode.
                // The one exception is an edit-mode control in a view-mode activity whose content
                // is user editable. Otherwise the current blocks are left alone.
                if (ControlEditMode == true && activityEditMode == true // it is in edit mode and the activity says it is in edit mode, its all good
                    || ControlEditMode == false && activityEditMode == false // both are in view mode
                    || ControlEditMode == true && activityEditMode == false && userEditable) // the control is set up for editing and the content is user editable
                {
                    string markdownText = ((RichTextSimpleData)DataContext).Text;
                    ReplaceBlocks(markdownText, viewmodel);
                }
                this.UpdateLayout();
            }
        }

		public bool ControlEditMode
		{
			// This is false until SetMode has run, because _richTextBox is still null then.
			get { return _richTextBoxEdit == _richTextBox;}
		}

        #region WideControlChanged
        public static readonly DependencyProperty WideControlChangedProperty = DependencyProperty.Register(
            "WideControl", typeof(object), typeof(SimpleRichTextControl), new PropertyMetadata(WideControlChanged)
        );

        private static void WideControlChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SimpleRichTextControl srtc = (SimpleRichTextControl) sender;

            // Title and data-table-cell controls keep their own wrapping. For other controls, a
            // null or false WideControl means wrap with no horizontal scroll bar, and true means
            // no wrapping with an automatic horizontal scroll bar.
            if (srtc.IsDataTableCell || srtc.IsTitleRichText) return;
            if (e.NewValue == null)
            {
                srtc._richTextBoxEdit.TextWrapping = TextWrapping.Wrap;
                srtc._richTextBoxEdit.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                srtc._richTextBoxView.TextWrapping = TextWrapping.Wrap;
                srtc._richTextBoxView.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }
            else if ((bool) e.NewValue)
            {
                srtc._richTextBoxEdit.TextWrapping = TextWrapping.NoWrap;
                srtc._richTextBoxEdit.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                srtc._richTextBoxView.TextWrapping = TextWrapping.NoWrap;
                srtc._richTextBoxView.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                srtc._richTextBoxEdit.TextWrapping = TextWrapping.Wrap;
                srtc._richTextBoxEdit.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                srtc._richTextBoxView.TextWrapping = TextWrapping.Wrap;
                srtc._richTextBoxView.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }
        }
        #endregion
	
		private void ReplaceBlocks(string text, GuidedHelpViewModel viewmodel)
		{
			var mediaDictionary = viewmodel.MediaDictionary;

			List<Block> blocks;
			try
			{
				// A null text gives no blocks, so the box is left empty. The ArgumentNullException
				// catch is placed before ArgumentException because it derives from
				// ArgumentException. Any other ArgumentException keeps the raw text, shown
				// unformatted as one paragraph.
				blocks = text == null ? null : RichTextBoxParser.Parse(text);
			}
			catch (ArgumentNullException)
			{
				blocks = null;
			}
			catch (ArgumentException)
			{
				blocks = new List<Block>();
				var paragraph = new Paragraph();
				paragraph.Inlines.Add(new Run { Text = text });
				blocks.Add(paragraph);
			}

            _richTextBox.Document.Blocks.Clear();

            if (blocks != null)
            {
                foreach (Paragraph block in blocks)
                {
                    _richTextBox.Document.Blocks.Add(block);
                    foreach (var inline in block.Inlines.ToList())
                    {
                        RichTextBoxHelper.TrySetupButton(inline, mediaDictionary, RichTextBoxInlineButton_Click);
						RichTextBoxHelper.TrySetupHyperlink(inline, RichTextBoxHyperlink_Click);
						RichTextBoxHelper.TrySetupInlineImageSource(inline, mediaDictionary);

                        // convert <br /> newlines to new paragraphs
                        if (inline is LineBreak)
                        {
							// The selection is used as a cursor to swap the LineBreak for a
							// paragraph break. It is saved first and restored afterwards so the
							// user's caret does not move.
							TextPointer selectionStart = _richTextBox.Selection.Start;
							TextPointer selectionEnd = _richTextBox.Selection.End;
							_richTextBox.Selection.Select(inline.ElementStart, inline.ElementEnd);
							_richTextBox.Selection.X3Insert(new Paragraph());
							_richTextBox.Selection.Select(selectionStart, selectionEnd);
                        }
                    }
                }
            }
		}

		public void Initialize(object initObject)
		{
			// initObject must be a boxed int. A value of 1 sets up a title field and 2 sets up a
			// data-table cell; any other value leaves the defaults.
			int init = (int) initObject;

            IsTitleRichText = init == 1;
            IsDataTableCell = init == 2;
            if (IsTitleRichText)
            {
                Margin = new Thickness(0, -1, 0, -1);
                _editToolBar.Visibility = Visibility.Collapsed;
                _richTextBoxEdit.FontSize = 16.0;
                _richTextBoxEdit.FontWeight = FontWeights.Bold;
            	// A title is kept to a single line, with a fixed 23-pixel line height and no
            	// vertical scroll bar.
            	_richTextBoxEdit.AllowNewLines = false;
            	_richTextBoxView.AllowNewLines = false;
            	_richTextBoxEdit.AcceptsReturn = false;
            	_richTextBoxView.AcceptsReturn = false;
            	_richTextBoxEdit.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            	_richTextBoxView.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                _richTextBoxView.Background = Brushes.Transparent;
            	_richTextBoxEdit.Document.LineHeight = 23;
            	_richTextBoxView.Document.LineHeight = 23;
            	_richTextBoxEdit.Document.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
            	_richTextBoxView.Document.LineStackingStrategy = LineStackingStrategy.BlockLineHeight;
            }
            if (IsDataTableCell)
            {
                _editToolBar.Visibility = Visibility.Collapsed;
                _richTextBoxEdit.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                _richTextBoxView.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                _richTextBoxView.Background = Brushes.Transparent;
                _richTextBoxEdit.BorderBrush = Brushes.Black;
                Margin = new Thickness(-1);
                _richTextBoxEdit.Padding = new Thickness(1);
                _richTextBoxView.Padding = new Thickness(1);

                // Data-table cells get their MEF imports here from the edit site's container, when
                // an edit site is available.
                if (DocumentEditSite.DoNotUseMe(this) == false)
                {
                    AttributedModelServices.SatisfyImportsOnce(
                        DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);
                }
            }
		}

		private void _richTextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			var vm = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>(this); // try and find the activity viewmodel
			if (vm == null) return;

			bool isActivityInEditMode = vm.EditMode;
			
			// The toolbar is shown, and saving on click-away is set up, only when the activity is
			// in edit mode or the content is user editable.
			if(isActivityInEditMode || ((RichTextSimpleData)DataContext).UserEditable)
            {
				_richTextBoxToolBarChildWindow.ShowAndInitWindow(this, _richTextBox, isActivityInEditMode, X3LanguageProvider);
				if (!_saveChangesHandlerSet)
				{
					AddSaveChangesHandler();
				}
			}
		}

		#region Save changes to simple data model when you click away
		private void AddSaveChangesHandler()
		{
			// This flag must stay in step with the two registrations below.
			// RemoveSaveChangesHandler clears it, so the next focus can register the handlers
			// again.
			_saveChangesHandlerSet = true;
			// Passing true for handledEventsToo means the click-away save still runs when the
			// clicked control has already handled the mouse down. _saveChangesHandlerSet keeps
			// this from being registered twice.
			UIHelpers.RootVisual.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnAnyLeftClick_SaveRichText), true);
			RootAppLostFocusEventManager.AddListener((IPage)UIHelpers.RootVisual, this);
		}

		private void RemoveSaveChangesHandler()
		{
			_saveChangesHandlerSet = false;
			// The handler is removed through a new delegate instance, which works because
			// delegates compare equal when their target and method match. This undoes the handler
			// added in AddSaveChangesHandler.
			UIHelpers.RootVisual.RemoveHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnAnyLeftClick_SaveRichText));
			RootAppLostFocusEventManager.RemoveListener((IPage)UIHelpers.RootVisual, this);
		}

		private void OnAnyLeftClick_SaveRichText(object sender, MouseButtonEventArgs e)
		{
			var newFocusedElem = PlatformSupport.GetVisualAboveTarget(e.OriginalSource as DependencyObject);
			
			// if the click event wasn't something on the control
			if (newFocusedElem != null 
				&& !PlatformSupport.IsAncestorOf(_richTextBox, newFocusedElem) // didn't click on the main control
				&& !PlatformSupport.IsAncestorOf(_richTextBoxToolBarChildWindow, newFocusedElem) // didn't click on the child window part
				)
			{
				// The text is saved before the toolbar closes and before the handlers are removed.
				UpdateSimpleData();

				// close window
				_richTextBoxToolBarChildWindow.Close();

				// so if each object gets clicked on multiple times there only will be 1 event handler
				RemoveSaveChangesHandler();
				
				// give back focus to the control that had focus. This way if they are using the keyboard to tab to other controls,
				// the focus doesn't move to the last thing they clicked on with the mouse to grab focus.
				if (Keyboard.FocusedElement == _richTextBox)
				{
					var editSite = DocumentEditSite.GetEditSite(this);
					IHaveActivityControl activityView = (IHaveActivityControl)editSite.UserInterface.ActiveRootVisual;

					// this was noticed as a problem when you move the mouse over the help image on edit mode, then the after click away
					// the help image would steal focus and make the rich text box offscreen
					// also there were problems when clicking on the rich text box and tabbing away where the focus was stolen
					if (!(newFocusedElem is Control))
					{
						// just focus on any arbitrary button
						activityView.ActivityControl.MagicFocusButton.Focus();
					}
				}
			}
		}
		#endregion

		public bool IsRichTextBoxEmpty()
		{
			TextPointer pointerAfterLastCharacter = _richTextBox.Document.ContentStart.GetNextInsertionPosition(LogicalDirection.Forward);
			TextPointer pointerBeforeFirstCharacter = _richTextBox.Document.ContentEnd.GetNextInsertionPosition(LogicalDirection.Backward);

			// The box counts as empty when it has no insertion positions. It also counts as empty
			// when the first position moving forward from the start is the same as the first
			// position moving backward from the end.
			if (pointerAfterLastCharacter == null || pointerBeforeFirstCharacter == null || pointerAfterLastCharacter.CompareTo(pointerBeforeFirstCharacter) == 0)
				return true;

			return false;
		}

		#region Setting edit mode
		public void SetMode(bool editMode)
		{
			if(editMode)
			{
				_richTextBox = _richTextBoxEdit;
                VisualStateManager.GoToState(this, "EditMode", false);
            }
			else
			{
				_richTextBox = _richTextBoxView;
                VisualStateManager.GoToState(this, "ViewMode", false);
            }
		}
		#endregion

		private void UpdateSimpleData()
		{
			if(DataContext is RichTextSimpleData)
			{
				string text = RichTextBoxGenerate.Generate(_richTextBox.Document.Blocks);
				// Text is only assigned when the generated text differs from the stored text.
				if(text != ((RichTextSimpleData)DataContext).Text)
				{
					((RichTextSimpleData)DataContext).Text = text;
				}
			}
		}

		#region Rich text box related

		public void RichTextBoxInlineButton_Click(object sender, RoutedEventArgs e)
		{
			Button button = (Button)sender;
			// The button's Tag holds the script passed to JavascriptFunction. A button with no Tag
			// does nothing.
			if (button.Tag != null)
			{
				ActivityAPI.JavascriptFunction((String)button.Tag);
			}
		}

		public void RichTextBoxHyperlink_Click(object sender, RoutedEventArgs e)
		{
			var button = (Hyperlink)sender;
			var command_parameters = button.CommandParameter as string;
			// Only a string CommandParameter is run, so a hyperlink without one is ignored.
			if (command_parameters!=null)
			{
				ActivityAPI.JavascriptFunction(command_parameters);
			}
		}

		private void _richTextBox_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			// suppress the right click default context menu
			e.Handled = true;
		}

		private void _richTextBox_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			//don't open the context menu if we are currently resizing an image or a button
			if(_currentResizeInlineUIContainer != null)
			{
				return;
			}
			
			var richTextBox = (X3RichTextBox)sender;
			var buttons = FindButtons(richTextBox.Document.Blocks);
			Point mouseButtonPosition = e.GetPosition(richTextBox);

			//when in edit mode, if we right click on a button, we should show the edit button context menu
			if(ActivityAPI.CurrentMode == GuidedHelpStateMode.SlideEditMode) 
			{
				foreach(var inlineUIContainer in buttons)
				{
					var visibleArea = UIHelpers.GetVisualBoundingRect(((AdornerParent)inlineUIContainer.Child).AdornedElement, richTextBox);
					
					if(visibleArea.Contains(mouseButtonPosition))
					{
						_rtbButtonContextMenu.ButtonInlineUIContainer = inlineUIContainer;
						_rtbButtonContextMenu.Show(e.GetPosition(UIHelpers.RootVisual));
						return;
					}
				}
			}

			//when in edit mode, if we right click on a hyperlink, we should show the edit hyperlink context menu
			var hyperlinks = FindHyperlinks(richTextBox.Document.Blocks);
			var textPointerRightClicked = richTextBox.GetPositionFromPoint(mouseButtonPosition, true);

			if (ActivityAPI.CurrentMode == GuidedHelpStateMode.SlideEditMode)
			{
				foreach (var hyperlink in hyperlinks)
				{
					// Both ends of the hyperlink's content are inclusive, so a click exactly at a
					// hyperlink's edge still selects it.
					if (hyperlink.ContentStart.CompareTo(textPointerRightClicked) <= 0 && hyperlink.ContentEnd.CompareTo(textPointerRightClicked) >= 0)
					{
						_hyperlinkContextMenu.Hyperlink = hyperlink;
						_hyperlinkContextMenu.Show(e.GetPosition(UIHelpers.RootVisual));
						return;
					}
				}
			}

			var imageGrids = FindImageGrids(richTextBox.Document.Blocks);
			var userEditable = ((DataContext is RichTextSimpleData) ? ((RichTextSimpleData)DataContext).UserEditable : false);

			// Image resizing is offered in edit mode. In production mode it is offered only for
			// content that is user editable.
			if(ActivityAPI.CurrentMode == GuidedHelpStateMode.SlideEditMode /* Show context menu for edit mode */ || (ActivityAPI.CurrentMode == GuidedHelpStateMode.SlideViewMode && userEditable != false /*Show context menu for production mode*/) )
			{
				foreach(var imageGrid in imageGrids)
				{
					var visibleArea = UIHelpers.GetVisualBoundingRect(((AdornerParent)imageGrid.Child).AdornedElement, richTextBox);
					
					if(visibleArea.Contains(mouseButtonPosition))
					{
						_rtbImageContextMenu.InlineUIContainer = imageGrid;
						_rtbImageContextMenu.Show(e.GetPosition(UIHelpers.RootVisual));
						return;
					}
				}
			}
		}

		private void _rtbImageContextMenu_ResizeImage(object sender, ResizeImageEventArgs e)
		{
			ResizeInlineUIContainer(e.InlineUIContainer);
		}

		private void _rtbButtonContextMenu_ResizeButton(object sender, ResizeButtonEventArgs e)
		{
			ResizeInlineUIContainer(e.ButtonInlineUIContainer);
		}
		

		private void ResizeInlineUIContainer(InlineUIContainer inlineUIContainer)
		{
			// make it read only so that simple grid won't try and delete the block that we want to play with
			_richTextBox.IsReadOnly = true;
			
			// selection changed event when in edit mode is how we detect which inline item has been selected and controls which resize graphics to show
			_currentResizeInlineUIContainer = inlineUIContainer;

			// show the resize vernier
			((AdornerParent)inlineUIContainer.Child).Adorner.Show();

			// we want to exit resize mode when they click out of it, so do the OnAnyLeftClick_ExitResizeMode event to clear resize mode
			UIHelpers.RootVisual.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnAnyLeftClick_ExitResizeMode), true);
		}

		private void OnAnyLeftClick_ExitResizeMode(object sender, MouseButtonEventArgs e)
		{
			// This check lets a leftover registration do nothing once resize mode has ended.
			if(_currentResizeInlineUIContainer == null)
			{
				return;
			}
			
			var newFocusedElem = PlatformSupport.GetVisualAboveTarget(e.OriginalSource as DependencyObject);
			
			// make sure its not a click still inside the button whose resize handles are being adjusted
			if (newFocusedElem != null 
				&& !PlatformSupport.IsAncestorOf((AdornerParent)_currentResizeInlineUIContainer.Child, newFocusedElem))
			{
				UpdateSimpleData();

				// get rid of the resize adorner
				AdornerParent adornerParent = (AdornerParent)_currentResizeInlineUIContainer.Child;
				adornerParent.Adorner.Hide();

				// re-enable simple grid to be able to remove blocks
				_richTextBox.IsReadOnly = false;

				// we are not resizing images anymore
				_currentResizeInlineUIContainer = null;

				// don't want to re-add the event handler, so remove it
				UIHelpers.RootVisual.RemoveHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnAnyLeftClick_ExitResizeMode));

				//if we were resizing a data table cell, we don't want content injected into the data table cell after we press the mouse button
				//to accomplish this, we want to prevent this event from being handled any other place
				e.Handled = true;
				// The thumbnail is refreshed only after the resized size has been saved to the
				// data.
				GuidedHelpViewModel.UpdateThumbnail(this);
			}
			
		}

		private IEnumerable<InlineUIContainer> FindButtons(BlockCollection blockCollection)
		{
			foreach (var block in blockCollection)
			{
				var paragraph = block as Paragraph;
				if (paragraph != null)
				{
					foreach (var inline in paragraph.Inlines)
					{
						var inlineUIContainer = inline as InlineUIContainer;
						var inlineAdornerParent = inlineUIContainer != null ? (inlineUIContainer.Child as AdornerParent) : null;

						//if the inlineUIContainer has an adorner and contains a button (no image or media should be nested in buttons), then this is a button
						if (inlineUIContainer != null
							&& inlineAdornerParent != null
							&& inlineAdornerParent.AdornedElement is Button)
						{
							yield return inlineUIContainer;
						}
					}
				}
			}
		}

		private IEnumerable<Hyperlink> FindHyperlinks(BlockCollection blockCollection)
		{
			foreach (var block in blockCollection)
			{
				var paragraph = block as Paragraph;
				if (paragraph != null)
				{
					foreach (var inline in paragraph.Inlines)
					{
						// Only hyperlinks placed directly in a paragraph's inlines are found;
						// hyperlinks nested inside a Span are not.
						var hyperlink = inline as Hyperlink;

						if (hyperlink != null)
						{
							yield return hyperlink;
						}
					}
				}
			}
		}
		
		private IEnumerable<InlineUIContainer> FindImageGrids(BlockCollection blockCollection)
		{
			foreach (var block in blockCollection)
			{
				Paragraph paragraph = block as Paragraph;
				if (paragraph != null)
				{
					foreach (var inline in paragraph.Inlines)
					{
						var inlineUIContainer = inline as InlineUIContainer;
						if (inlineUIContainer != null)
						{
							//if the inlineUIContainer has an adorner around an image we want to resize it
							//note that toggle buttons also have adorners, so we need to make sure we only get it out if its an image adorner
							var inlineAdornerParent = inlineUIContainer.Child as AdornerParent;
							// Only an AdornedElement that is an Image counts, because toggle
							// buttons also carry adorners.
							if (inlineAdornerParent != null 
								&& inlineAdornerParent.AdornedElement is Image)
							{
								yield return inlineUIContainer;
							}
						}
					}
				}
			}
		}
		#endregion

		#region Drag and drop handlers
		private void _richTextBox_Drop(object sender, System.Windows.DragEventArgs e)
		{
			// The drag highlight is cleared first, so it goes away even when the drop is ignored.
			VisualStateManager.GoToState(this, NotDragOver.Name, true);

            if(e.Data == null)
            {
                ReturnFocus();
                return;
            }

			var dataObject = e.Data;

            if(dataObject == null)
            {
                ReturnFocus();
                return;
            }

            var data = dataObject.GetData(System.Windows.DataFormats.FileDrop);
			var items = (data as string[])?.Select(path => new FileInfo(path)).ToArray();

            if(items == null)
            {
                ReturnFocus();
                return;
            }

            foreach (var item in items)
			{
				if(item != null)
				{
					// The extension comparison is ordinal and case-sensitive, so ".TXT" or ".DOCX"
					// files are skipped. Each matching file is imported in the order it was
					// dropped.
					if (item.Extension.Equals(".txt"))
					{
						ParseTextFile(item);
						e.Handled = true;
					}
					else if (item.Extension.Equals(".docx"))
					{
						ParseDocxFile(item);
						e.Handled = true;
					}
				}
			}
            ReturnFocus();
        }

        //
        // code that opens a text file
        //
        private void ParseTextFile(FileInfo file)
        {
            Stream fileStream = file.OpenRead();
            using (StreamReader reader = new StreamReader(fileStream))
            {
                string text = reader.ReadToEnd();

				// Setting Selection.Text replaces the current selection with the plain file text.
				// No formatting is kept.
				_richTextBox.Selection.Text = text;
			}
        }

        //
        // code that opens a *.docx file 
        // *.docx files are basically zip archives with predefined xml schema
        // this function extracts document.xml from the archive and parses out the paragraphs and runs
        //
        private void ParseDocxFile(FileInfo file)
        {

            Stream fileStream = file.OpenRead();
            StreamResourceInfo sr = new StreamResourceInfo(fileStream, null);
            // A .docx file is a zip package. Its main body is the word/document.xml part, which is
            // read here as a resource stream.
            var xmlStream = System.IO.Packaging.Package.Open(fileStream, FileMode.Open, FileAccess.Read).GetPart(new Uri("/word/document.xml", UriKind.Relative));

            string text;

            using (StreamReader reader = new StreamReader(xmlStream.GetStream()))
            {
                text = reader.ReadToEnd();
            }

            XDocument xdoc = XDocument.Parse(text);
            XNamespace ns = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

            // Descendants finds every p element at any depth, so paragraphs nested in tables are
            // included too.
            var paragraphs = from xp in xdoc.Descendants(ns + "p") select xp;

            Paragraph paragraph = null;
            Run run = null;
            foreach (var para in paragraphs)
            {
                paragraph = new Paragraph();
            	var elementRun = from xr in para.Descendants(ns + "r") select xr;
            	foreach(var element in elementRun)
				{
					run = new Run();
					var elementChildren = from xr in element.Descendants() select xr;
					foreach (var child in elementChildren)
					{
						if (child.Name == ns + "t")
						{
							// If one run holds several t elements, only the last one's text is
							// kept.
							run.Text = child.Value.ToString();
						}
						else if (child.Name == ns + "br")
						{
							// A br inside a run is added to the paragraph before that run itself.
							// The run is only added once all of its children have been read.
							paragraph.Inlines.Add(new LineBreak());
						}
						else if (child.Name == ns + "color")
						{
							var val = child.Attribute(ns + "val");
							if (val != null)
							{
								string color = val.Value;
								run.Foreground = ColorHelpers.ConvertHexStringToSolidColorBrush(color);
							}
						}
						else if (child.Name == ns + "sz")
						{
							var val = child.Attribute(ns + "val");
							if (val != null)
							{
								string sSize = val.Value;
								double size;
								// The sz value is used as it stands. In WordprocessingML sz counts
								// half-points, so a value of 24 (12 pt text) becomes FontSize 24.
								if (Double.TryParse(sSize, out size))
								{
									run.FontSize = size;
								}
							}
							
						}
						else if (child.Name == ns + "rFonts")
						{
							var val = child.Attribute(ns + "ascii");
							if (val != null)
							{
								string family = val.Value;
								run.FontFamily = new FontFamily(X3LanguageProvider.GetFontFamilyStringWithFallbacks(family));
							}
						}
						else if (child.Name == ns + "b")
						{
							run.FontWeight = FontWeights.Bold;
						}
						else if (child.Name == ns + "i")
						{
							run.FontStyle = FontStyles.Italic;
						}
						else if (child.Name == ns + "u")
						{
							run.TextDecorations = TextDecorations.Underline;
						}
					}
					paragraph.Inlines.Add(run);
				}

                // Every imported paragraph ends with a LineBreak. The loop below turns it into a
                // real paragraph break, so the Word paragraphs stay separate.
                paragraph.Inlines.Add(new LineBreak());  // paragraphs just wrap at whole paragraph boundaries currently
                // Each imported paragraph is appended after the existing blocks, not at the caret
                // position.
                _richTextBox.Document.Blocks.Add(paragraph);  

				// The user's selection is saved before each LineBreak in this paragraph is
				// replaced by a paragraph break, and it is restored once the loop ends.
				TextPointer selectionStart = _richTextBox.Selection.Start;
				TextPointer selectionEnd = _richTextBox.Selection.End;
				foreach (var inline in paragraph.Inlines.ToList())
				{
					if (inline is LineBreak)
					{
						_richTextBox.Selection.Select(inline.ElementStart, inline.ElementEnd);
						_richTextBox.Selection.X3Insert(new Paragraph());
					}
				}
				_richTextBox.Selection.Select(selectionStart, selectionEnd);
            }
        }

        private void _richTextBox_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            VisualStateManager.GoToState(this, DoDragOver.Name, true);
        }

        private void _richTextBox_DragLeave(object sender, System.Windows.DragEventArgs e)
        {
            VisualStateManager.GoToState(this, NotDragOver.Name, true);
        }

        private void ReturnFocus()
        {
            if(_richTextBox != null)
            {
                //give back focus to the control holding the rich text box
                _richTextBox.Focus();
            }
        }
		#endregion

		#region WeakEventListener Implementation
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			// Only root-page lost-focus events save the text. The method always returns true, so
			// every event is reported as handled.
			if(sender is IPage)
			{
				RootAppLostFocus();
			}
			return true;
		}
		#endregion

		private void RootAppLostFocus()
		{
			// when the application loses focus, send the rich text data to the model
			UpdateSimpleData();
		}

		private void _richTextBox_ControlSPressed(object sender, EventArgs e)
		{
		}
	}
}
