/*
 * A non-modal floating toolbar for a rich text box. It reads the font, color, style and alignment
 * of the current selection into its combo boxes and toggle buttons, and writes the user's choices
 * back to that selection. ShowAndInitWindow binds it to one box and shows either the edit toolbar
 * or the view toolbar. After that, selection changes start a 150 ms timer whose tick refreshes the
 * controls. The window also drives a button-adding control: two edit-target fields decide whether
 * its result replaces an inline button, edits a hyperlink, or inserts a new element at the caret.
 * Imports are satisfied on first load, and a change of the document manager's active project
 * closes the window for good.
 */
#pragma warning disable 1591
using System;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using System.Windows.Threading;
using System.Globalization;
using System.IO;
using System.Windows.Controls.Primitives;
using NationalInstruments.X3.Shared;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
	public sealed partial class RichTextBoxToolBarChildWindow : X3ChildWindow, IWeakEventListener
	{
        /// <summary>
        /// These imports are filled by SatisfyImportsOnce in the first Loaded handler, so they stay
        /// null until the window has loaded inside an edit site.
        /// </summary>
        [Import]
        public InternalGuidedHelpAPI ActivityAPI { get; set; }
       [Import]
        public IClient Client { get; set; }
        /// <summary>
        /// ConfigTokens.DiskImagesAndVideos chooses which image picker AddImageButton_Click opens.
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }
        /// <summary>
        /// Watched for ActiveProject changes through a weak listener that is registered on first
        /// load.
        /// </summary>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        /// <summary>
        /// Set on every ShowAndInitWindow call that passes the reopen check, even when the box
        /// passed in is null. It builds font states and maps font family strings both ways.
        /// </summary>
        public X3LanguageProvider X3LanguageProvider { get; private set; }

        /// <summary>
        /// True from a successful ShowAndInitWindow until OnReallyClosed. While it is set, further
        /// show requests are ignored, even for a different box.
        /// </summary>
        private bool _visible;
        /// <summary>
        /// Kept so ShowToolBar can bring back the same toolbar after the adding control has hidden
        /// both.
        /// </summary>
        private bool _editMode;
        /// <summary>
        /// The control that opened the window. Its data-context ancestry supplies the media
        /// dictionary, and its click handler is attached to every inline button created here.
        /// </summary>
        private SimpleRichTextControl _parent;
        /// <summary>
        /// Once cleared by an active-project change it is never set again, so ShowAndInitWindow
        /// returns immediately from then on.
        /// </summary>
        private bool _canReOpen = true;
        /// <summary>
        /// Created only in the first Loaded handler, so selection changes before that schedule no
        /// refresh.
        /// </summary>
        private DispatcherTimer _updateToolBarTimer;
        private RichTextBox _richTextBox;
        /// <summary>
        /// At most one of these two edit targets is set at a time, because EditButton and
        /// EditHyperlink clear both before setting their own. Which one is non-null decides how a
        /// NewButtonCreatedEvent result is applied.
        /// </summary>
        private InlineUIContainer _currentlyEditingButtonInlineUIContainer;
        private Hyperlink _currentlyEditingHyperlink;

        /// <summary>
        /// The setter moves the SelectionChanged subscription from the old box to the new one, so
        /// only the bound box triggers refreshes. Assigning the same box returns early, which keeps
        /// the handler from being attached twice.
        /// </summary>
        private RichTextBox RichTextBox
        {
            get { return _richTextBox; }
            set
            {
                if (_richTextBox == value)
                {
                    return;
                }
                if (_richTextBox != null)
                {
                    _richTextBox.SelectionChanged -= _richTextBox_SelectionChanged;
                }
                _richTextBox = value;
                if (_richTextBox != null)
                {
                    _richTextBox.SelectionChanged += _richTextBox_SelectionChanged;
                }
            }
        }

        /// <summary>
        /// Debounces refreshes. The timer is started only when it is not running, so a burst of
        /// selection changes gives a single UpdateToolBar, 150 ms after the first change of the
        /// burst.
        /// </summary>
        void _richTextBox_SelectionChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_updateToolBarTimer != null && !_updateToolBarTimer.IsEnabled)
            {
                _updateToolBarTimer.Start();
            }
        }

		/// <summary>
		/// The window stays out of the tab order. The handlers wire the adding control's result,
		/// the one-time setup on load, and the redirection of focus back to the text.
		/// </summary>
		public RichTextBoxToolBarChildWindow()
		{
            IsTabStop = false;
		    InitializeComponent();
            Title = Localization.ActivityEditor.RTBToolbarTitle;
		    _rtbButtonAddingControl.NewButtonCreatedEvent += _richTextButtonAddingControl_NewButtonCreatedEvent;
            Loaded += RichTextBoxToolBarChildWindow_FirstLoaded;
            GotFocus += RichTextBoxToolBarChildWindow_GotFocus;
		}

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Keeps the close button out of the tab order as well, so tabbing does not land on the
            // window's chrome.
            CloseButton.IsTabStop = false;
        }

	    /// <summary>
	    /// Sends keyboard focus back to the rich text box whenever the window receives it, with two
	    /// exceptions. Focus is left alone inside the button-adding control, and inside a combo box
	    /// that is a visual descendant of this window. Without those exceptions the adding
	    /// control's fields could not be typed into and the drop-downs could not be used.
	    /// </summary>
	    private void RichTextBoxToolBarChildWindow_GotFocus(object sender, RoutedEventArgs e)
	    {
	        var fe = Keyboard.FocusedElement as FrameworkElement;
            if (fe != null)
            {
                if (fe.GetVisualAncestors().Where(a => a is RichTextButtonAddingControl).FirstOrDefault() != null)
                {
                    return;
                }
            }
            if (fe != null)
            {
                if (fe.GetVisualAncestors().Where(a => a is ComboBox).FirstOrDefault() != null)
                {
                    if (fe.GetVisualAncestors().Where(a => a == this).FirstOrDefault() != null)
                    {
                        return;
                    }
                }
            }
            _richTextBox.Focus();
	    }

        /// <summary>
        /// Unsubscribes itself first, so a later Loaded event does not satisfy imports again or
        /// create a second timer and listener. When DoNotUseMe reports true it returns before any
        /// of that. The window then has no debounced refresh and does not react to project changes.
        /// </summary>
        void RichTextBoxToolBarChildWindow_FirstLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= RichTextBoxToolBarChildWindow_FirstLoaded;
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }
            DocumentEditSite.GetEditSite(this).Host.CompositionContainer.SatisfyImportsOnce(this);
            // The refresh interval of 150 ms is built as 0 days, 0 hours, 0 minutes, 0 seconds and
            // 150 milliseconds.
            _updateToolBarTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0, 150) };
            _updateToolBarTimer.Tick += _updateToolBarTimer_Tick;
            // A weak listener, so the document manager does not keep this window alive;
            // ReceiveWeakEvent handles the notification.
            PropertyChangedEventManager.AddListener(DocumentManager, this, "ActiveProject");
        }

        /// <summary>
        /// Stops the timer first so each start yields exactly one refresh. The null check skips the
        /// refresh when no box is bound.
        /// </summary>
        void _updateToolBarTimer_Tick(object sender, EventArgs e)
        {
            _updateToolBarTimer.Stop();
            if (RichTextBox != null)
            {
                UpdateToolBar();
            }
        }

        /// <summary>
        /// The order matters. The reopen check comes first. The language provider and mode are
        /// stored before the null check, so a null box still updates them but shows nothing. An
        /// already visible window keeps its current parent and box. Otherwise both toolbars are
        /// hidden, the one for editMode is shown, and the box is bound, which moves the selection
        /// subscription. The controls are then filled from the current selection, the window is
        /// shown, and focus goes back to the text.
        /// </summary>
        public void ShowAndInitWindow(SimpleRichTextControl parent, RichTextBox rtb, bool editMode, X3LanguageProvider x3LanguageProvider)
		{
			if (!_canReOpen)
			{
				return;
			}
            X3LanguageProvider = x3LanguageProvider;
			_editMode = editMode;
		    if (rtb == null)
		    {
		        return;
		    }

			if (_visible)
			{
				return ;
			}
			_visible = true;
			HideToolBars();
			GoToState(editMode);
			_parent = parent;
			// Bound before UpdateToolBar, which reads the selection through this property.
			RichTextBox = rtb;
		    UpdateToolBar();
            Show();
			RichTextBox.Focus();
		}

		/// <summary>
		/// Non-modal, so the rich text box stays editable while the toolbar is open.
		/// </summary>
		public override ModalityState ModalityState
		{
			get { return ModalityState.None; }
		}

		/// <summary>
		/// Builds a delegate by method name bound to this instance and removes it from LostFocus.
		/// Delegate equality compares target and method, so the new delegate matches the one
		/// subscribed under that name, and the window stops handling LostFocus through it.
		/// </summary>
		public override void OnLostFocusMustBeImplementedInLeafAndMustSealImplementer()
		{
			LostFocus -= Delegate.CreateDelegate(typeof(RoutedEventHandler), this, "ChildWindow_LostFocus") as RoutedEventHandler;
		}

		/// <summary>
		/// Produces one reference FontState for the selection, plus a "multiple" flag for each
		/// property, then pushes them into both the edit and the view controls. There are three
		/// paths. With no selection or an empty document, the state comes from the box itself. When
		/// both ends share one Run or Hyperlink parent, the state comes from that run. Otherwise
		/// paragraphs and runs in range are compared with the first run found. A property flagged
		/// multiple shows a blank combo box or an unchecked toggle.
		/// </summary>
		private void UpdateToolBar()
		{
		    FontState selectionFontState = null;
		    TextAlignment? textAlignment = null;
            bool fontSizesMultiple = false;
		    bool fontFamiliesMultiple = false;
		    bool fontColorsMultiple = false;
		    bool fontBoldMultiple = false;
		    bool fontItalicMultiple = false;
		    bool fontUnderlineMultiple = false;
		    bool alignmentMultiple = false;
		    if (RichTextBox.Selection == null || RichTextBox.Document.Blocks.Count == 0)
		    {
		        selectionFontState = FontState.CreateFontState(X3LanguageProvider, RichTextBox);
		    }
		    else
		    {
		        TextSelection selection = RichTextBox.Selection;
		        TextPointer selectionStart = selection.Start;
		        TextPointer selectionEnd = selection.End;
		        // For example, a caret inside one word, or a selection within a single run. For a
		        // hyperlink, its first inline is cast to Run and used.
		        if (selectionStart.Parent == selectionEnd.Parent && (selectionStart.Parent is Run || selectionStart.Parent is Hyperlink))
		        {
		            //Really easy case, single element selected
		            Inline adornedElement = (Inline)selectionStart.Parent;
		            Run run = adornedElement as Run ?? (Run)((Hyperlink)adornedElement).Inlines.FirstInline;
		            selectionFontState = FontState.CreateFontState(X3LanguageProvider,run);
                    foreach (Paragraph paragraph in RichTextBox.Document.Blocks)
                    {
                        // Only a paragraph that holds both ends sets the alignment. If none does,
                        // textAlignment stays null and no alignment button is checked.
                        if (selectionStart.CompareTo(paragraph.ContentStart) >= 0 && selectionEnd.CompareTo(paragraph.ContentEnd) <= 0)
                        {
                            textAlignment = paragraph.TextAlignment;
                            break;
                        }
                    }
		        }
		        else
		        {
		            // Paragraphs are visited in document order. Those ending before the selection
		            // start are skipped, and the loop stops at the first paragraph that starts
		            // after the selection end.
		            foreach (Paragraph paragraph in RichTextBox.Document.Blocks)
		            {
		                if (selectionStart.CompareTo(paragraph.ContentEnd) <= 0)
		                {
		                    if (selectionEnd.CompareTo(paragraph.ContentStart) < 0)
		                    {
		                        break;
		                    }

                            // A paragraph overlaps in three ways: it holds the start, it holds the
                            // end, or it lies wholly inside the selection. The first overlapping
                            // paragraph seeds the alignment, and any later one that differs sets
                            // alignmentMultiple. For example, Left then Center leaves no alignment
                            // button checked.
                            if ((selectionStart.CompareTo(paragraph.ContentStart) >= 0 && selectionStart.CompareTo(paragraph.ContentEnd) <= 0) ||
                                (selectionEnd.CompareTo(paragraph.ContentStart) >= 0 && selectionEnd.CompareTo(paragraph.ContentEnd) <= 0) ||
                                (selectionStart.CompareTo(paragraph.ContentStart) < 0 && selectionEnd.CompareTo(paragraph.ContentEnd) > 0))
                            {
                                if (!textAlignment.HasValue)
                                {
                                    textAlignment = paragraph.TextAlignment;
                                }
                                if (textAlignment != paragraph.TextAlignment || !textAlignment.HasValue)
                                {
                                    alignmentMultiple = true;
                                }
                            }

		                    foreach (Inline inline in paragraph.Inlines)
		                    {
		                        if (inline is Run || inline is Hyperlink)
		                        {
		                            // Hyperlinks are represented by their first inline, cast to
		                            // Run. Other inline kinds, such as button containers, are not
		                            // counted.
		                            Run run = inline as Run ?? (Run)((Hyperlink)inline).Inlines.FirstInline;
		                            // A run counts when it lies wholly inside the selection, or
		                            // when it holds either end. That way partly selected runs at
		                            // the edges also contribute.
		                            if (inline.ContentStart.CompareTo(selectionStart) >= 0 && inline.ContentEnd.CompareTo(selectionEnd) <= 0 || (selectionStart.Parent == inline || selectionEnd.Parent == inline))
		                            {
		                                FontState fontState = FontState.CreateFontState(X3LanguageProvider, run);
		                                // The first counted run becomes the reference, and every
		                                // later one is compared with it. The flags are only ever
		                                // OR-ed on, so one mismatch sticks. For example, runs of
		                                // size 12, 12 and 14 set fontSizesMultiple at the third
		                                // run.
		                                if (selectionFontState == null)
		                                {
		                                    selectionFontState = fontState;
		                                }
		                                else if (selectionFontState != fontState)
		                                {
		                                    fontSizesMultiple = fontSizesMultiple || (selectionFontState.FontSize != fontState.FontSize);
		                                    // Families are compared by their primary family
		                                    // string, so two sources that differ only in their
		                                    // fallback lists count as the same font.
		                                    fontFamiliesMultiple = fontFamiliesMultiple || (X3LanguageProvider.GetPrimaryFontFamilyString(selectionFontState.FontFamilySource) != X3LanguageProvider.GetPrimaryFontFamilyString(fontState.FontFamilySource));
		                                    fontColorsMultiple = fontColorsMultiple || (selectionFontState.Foreground != fontState.Foreground);
		                                    fontBoldMultiple = fontBoldMultiple || (selectionFontState.Bold != fontState.Bold);
		                                    fontItalicMultiple = fontItalicMultiple || (selectionFontState.Italic != fontState.Italic);
		                                    fontUnderlineMultiple = fontUnderlineMultiple || selectionFontState.Underline != fontState.Underline;
                                        }
		                            }
		                            // Stops scanning this paragraph's inlines once the run holding
		                            // the selection end has been handled.
		                            if (selectionEnd.Parent == inline)
		                            {
		                                break;
		                            }
		                        }
		                    }
		                }
		            }
		        }
		    }
		    // This stays null only when the multi-element path found no counted run. In that case
		    // the controls keep whatever they showed before.
		    if (selectionFontState != null)
		    {
		        string primaryFontFamilyString = X3LanguageProvider.GetPrimaryFontFamilyString(selectionFontState.FontFamilySource);
		        // Sizes are written as invariant-culture strings to match the items' Tag strings.
		        // FontSizes_SelectionChanged parses the same format back.
		        SetComboBox(_fontSizeComboBoxEdit, selectionFontState.FontSize.ToString(CultureInfo.InvariantCulture), fontSizesMultiple);
                SetComboBox(_fontSizeComboBoxView, selectionFontState.FontSize.ToString(CultureInfo.InvariantCulture), fontSizesMultiple);
		        SetComboBox(_fontFamilyComboBoxEdit, primaryFontFamilyString, fontFamiliesMultiple);
                SetComboBox(_fontFamilyComboBoxView, primaryFontFamilyString, fontFamiliesMultiple);
                SetComboBox(_fontColorComboBoxEdit, selectionFontState.Foreground, fontColorsMultiple);
                SetComboBox(_fontColorComboBoxView, selectionFontState.Foreground, fontColorsMultiple);

		        // The toggle is checked only when all counted runs agree and are bold. A mixed
		        // selection shows it unchecked, so one click makes the whole selection bold.
		        if (!fontBoldMultiple && selectionFontState.Bold)
		        {
                    _toggleButtonBoldEdit.IsChecked = true;
                    _toggleButtonBoldView.IsChecked = true;
		        }
		        else
		        {
                    _toggleButtonBoldEdit.IsChecked = false;
                    _toggleButtonBoldView.IsChecked = false;
		        }
		        if (!fontItalicMultiple && selectionFontState.Italic)
		        {
                    _toggleButtonItalicEdit.IsChecked = true;
                    _toggleButtonItalicView.IsChecked = true;
		        }
		        else
		        {
                    _toggleButtonItalicEdit.IsChecked = false;
                    _toggleButtonItalicView.IsChecked = false;
		        }
		        if (!fontUnderlineMultiple && selectionFontState.Underline)
		        {
                    _toggleButtonUnderlineEdit.IsChecked = true;
                    _toggleButtonUnderlineView.IsChecked = true;
		        }
		        else
		        {
                    _toggleButtonUnderlineEdit.IsChecked = false;
                    _toggleButtonUnderlineView.IsChecked = false;
		        }
		        // Clearing first guarantees that at most one alignment pair is checked. When
		        // alignments are mixed or unknown, none is.
		        UncheckAllAlignmentButtons();
		        if (!alignmentMultiple)
		        {
		            if (textAlignment == TextAlignment.Left)
		            {
                        _buttonAlignLeftEdit.IsChecked = true;
                        _buttonAlignLeftView.IsChecked = true;
		            }
		            else if (textAlignment == TextAlignment.Center)
		            {
                        _buttonAlignCenterEdit.IsChecked = true;
                        _buttonAlignCenterView.IsChecked = true;
		            }
		            else if (textAlignment == TextAlignment.Right)
		            {
                        _buttonAlignRightEdit.IsChecked = true;
                        _buttonAlignRightView.IsChecked = true;
		            }
                    else if (textAlignment == TextAlignment.Justify)
		            {
                        _buttonAlignJustifyEdit.IsChecked = true;
                        _buttonAlignJustifyView.IsChecked = true;
		            }
		        }
	        }
	    }

        /// <summary>
        /// Each alignment button exists once in the edit toolbar and once in the view toolbar; both
        /// copies are kept in step.
        /// </summary>
        private void UncheckAllAlignmentButtons()
        {
            _buttonAlignLeftEdit.IsChecked = false;
            _buttonAlignLeftView.IsChecked = false;
            _buttonAlignCenterEdit.IsChecked = false;
            _buttonAlignCenterView.IsChecked = false;
            _buttonAlignRightEdit.IsChecked = false;
            _buttonAlignRightView.IsChecked = false;
            _buttonAlignJustifyEdit.IsChecked = false;
            _buttonAlignJustifyView.IsChecked = false;
        }

        /// <summary>
        /// With mixed values the combo box shows nothing. Otherwise items are scanned and compared
        /// with their Tag by string equality, so every item must be a ComboBoxItem with a string
        /// Tag, or the casts throw. If no Tag matches, the previous selection stays.
        /// </summary>
        private void SetComboBox(ComboBox comboBox, string itemToSelect, bool multipleSelected)
        {
            if (multipleSelected)
            {
                comboBox.SelectedItem = null;
            }
            else
            {
                foreach (ComboBoxItem item in comboBox.Items)
                {
                    if (itemToSelect == (string)item.Tag)
                    {
                        comboBox.SelectedItem = item;
                    }
                }
            }
        }

		/// <summary>
		/// Hides both toolbars and then shows one, so exactly one is visible afterwards.
		/// </summary>
		private void GoToState(bool editMode)
		{
			HideToolBars();
			if (editMode)
			{
                _editToolBar.Visibility = Visibility.Visible;
			}
			else
			{
                _viewToolBar.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Resets _visible so the next ShowAndInitWindow can show the window again. It also
		/// restores the toolbar the adding control may have hidden and drops any edit target, so a
		/// reopened window starts on the toolbar.
		/// </summary>
		protected override void OnReallyClosed()
		{
			_visible = false;
			ShowToolBar();
            CloseAllAddingControls();
			base.OnReallyClosed();
		}

		#region ToolBar Buttons


        /// <summary>
        /// The Tag holds the primary family name. The language provider adds the fallbacks before
        /// applying it, while UpdateToolBar compares by primary name only. A null SelectedItem,
        /// which means mixed values, applies nothing. Focus returns to the text in every case.
        /// </summary>
        private void Fonts_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (RichTextBox != null && ((ComboBox)sender).SelectedItem != null)
			{
				string fontFamilyString = ((sender as ComboBox).SelectedItem as ComboBoxItem).Tag.ToString();
				RichTextBox.Selection.ApplyPropertyValue(Inline.FontFamilyProperty, new FontFamily(X3LanguageProvider.GetFontFamilyStringWithFallbacks(fontFamilyString)));
			}
			ReturnFocus();
		}

        private void FontSizes_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (RichTextBox != null && ((System.Windows.Controls.ComboBox)sender).SelectedItem != null)
			{
                // The Tag is parsed with the invariant culture, so a value written as "10.5" reads
                // correctly whatever the UI culture is.
                RichTextBox.Selection.ApplyPropertyValue(Inline.FontSizeProperty, double.Parse(((sender as ComboBox).SelectedItem as ComboBoxItem).Tag.ToString(), CultureInfo.InvariantCulture));
			}
			ReturnFocus();
		}

        private void FontColors_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (RichTextBox != null && ((ComboBox)sender).SelectedItem != null)
			{
				// The Tag is a hex color string converted to a brush by ColorHelpers.
				// UpdateToolBar selects an item by matching the selection's Foreground string
				// against these same Tags.
				string htmlString = ((sender as ComboBox).SelectedItem as ComboBoxItem).Tag.ToString();
				SolidColorBrush convertHexStringToSolidColorBrush = ColorHelpers.ConvertHexStringToSolidColorBrush(htmlString);
				RichTextBox.Selection.ApplyPropertyValue(Inline.ForegroundProperty, convertHexStringToSolidColorBrush);
			}
			ReturnFocus();
		}

		/// <summary>
		/// The click has already toggled IsChecked when this handler runs, so a checked button
		/// means bold is applied and an unchecked one means normal weight.
		/// </summary>
		private void ButtonBold_Click(object sender, RoutedEventArgs e)
		{
		    ToggleButton button = (ToggleButton)sender;
		    if (button.IsChecked.Value)
			{
				RichTextBox.Selection.ApplyPropertyValue(Inline.FontWeightProperty, FontWeights.Bold);
			}
			else
			{
				RichTextBox.Selection.ApplyPropertyValue(Inline.FontWeightProperty, FontWeights.Normal);
			}
			ReturnFocus();
		}

		private void ButtonItalic_Click(object sender, RoutedEventArgs e)
		{
            ToggleButton button = (ToggleButton)sender;
            if (button.IsChecked.Value)
			{
				RichTextBox.Selection.ApplyPropertyValue(Inline.FontStyleProperty, FontStyles.Italic);
			}
			else
			{
				RichTextBox.Selection.ApplyPropertyValue(Inline.FontStyleProperty, FontStyles.Normal);
			}
			ReturnFocus();
		}

		private void ButtonUnderline_Click(object sender, RoutedEventArgs e)
		{
            ToggleButton button = (ToggleButton)sender;
            if (button.IsChecked.Value)
			{
				RichTextBox.Selection.ApplyPropertyValue(Inline.TextDecorationsProperty, TextDecorations.Underline);
			}
			else
			{
                // Clearing underline applies a null TextDecorations value to the selection instead
                // of removing only the underline entry.
                RichTextBox.Selection.ApplyPropertyValue(Inline.TextDecorationsProperty, null);
			}
			ReturnFocus();
		}

		/// <summary>
		/// The alignment buttons act as a radio group: clear all, check both copies of one, then
		/// apply the alignment to the paragraphs the selection touches.
		/// </summary>
		private void ButtonAlignLeft_Click(object sender, RoutedEventArgs e)
		{
			UncheckAllAlignmentButtons();
            _buttonAlignLeftEdit.IsChecked = true;
            _buttonAlignLeftView.IsChecked = true;
            RichTextBox.Selection.ApplyPropertyValue(Block.TextAlignmentProperty, TextAlignment.Left);
			ReturnFocus();
		}

		private void ButtonAlignCenter_Click(object sender, RoutedEventArgs e)
		{
			UncheckAllAlignmentButtons();
            _buttonAlignCenterEdit.IsChecked = true;
            _buttonAlignCenterView.IsChecked = true;
            RichTextBox.Selection.ApplyPropertyValue(Block.TextAlignmentProperty, TextAlignment.Center);
			ReturnFocus();
		}

		private void ButtonAlignRight_Click(object sender, RoutedEventArgs e)
		{
			UncheckAllAlignmentButtons();
            _buttonAlignRightEdit.IsChecked = true;
            _buttonAlignRightView.IsChecked = true;
            RichTextBox.Selection.ApplyPropertyValue(Block.TextAlignmentProperty, TextAlignment.Right);
			ReturnFocus();
		}

		private void ButtonJustify_Click(object sender, RoutedEventArgs e)
		{
			UncheckAllAlignmentButtons();
            _buttonAlignJustifyEdit.IsChecked = true;
            _buttonAlignJustifyView.IsChecked = true;
            RichTextBox.Selection.ApplyPropertyValue(Block.TextAlignmentProperty, TextAlignment.Justify);
			ReturnFocus();
		}

		#endregion

		#region Tool Bar Controls

		/// <summary>
		/// Restores the toolbar that matches the mode stored by the last successful show.
		/// </summary>
		private void ShowToolBar()
		{
			GoToState(_editMode);
		}

		private void HideToolBars()
		{
            _editToolBar.Visibility = Visibility.Collapsed;
            _viewToolBar.Visibility = Visibility.Collapsed;
		}

		#endregion

		/// <summary>
		/// Hides the adding control and forgets both edit targets. The next result from it
		/// therefore inserts a new element, unless EditButton or EditHyperlink sets a target again.
		/// </summary>
		private void CloseAllAddingControls()
		{
		    _rtbButtonAddingControl.Visibility = Visibility.Collapsed;
            _currentlyEditingButtonInlineUIContainer = null;
            _currentlyEditingHyperlink = null;
		}

		/// <summary>
		/// The toolbars stay hidden while the adding control is open. It opens without an edit
		/// target, so its result is inserted at the selection.
		/// </summary>
		private void AddActionButton_Click(object sender, RoutedEventArgs e)
		{
			HideToolBars();
			CloseAllAddingControls();
			_rtbButtonAddingControl.ShowAndInit((SimpleRichTextControl)_parent);
		}

        /// <summary>
        /// Handles the adding control's result. A canceled result changes nothing in the text.
        /// Otherwise the edit target decides what happens: an existing inline button, an existing
        /// hyperlink, or neither, which means a plain insert at the selection. The toolbar is
        /// restored and state cleared in all cases.
        /// </summary>
        private void _richTextButtonAddingControl_NewButtonCreatedEvent(object sender, NewButtonCreatedEventArgs e)
        {
            MediaDictionary mediaDictionary = _parent.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
            if (!e.Canceled)
            {
                // A change of kind is done by selecting the button's container and inserting a new
                // element over it. Text-to-text and image-to-image edits change the existing
                // Button in place. Non-string content means an image button, and string content
                // means a text button.
                if (_currentlyEditingButtonInlineUIContainer != null)
                {
                    // The Button is reached through the AdornerParent wrapper that
                    // MakeInlineUIContainerAdorner placed in the container.
                    Button button = (Button)((AdornerParent)_currentlyEditingButtonInlineUIContainer.Child).AdornedElement;
                    if (e.RTBButtonType == RTBButtonType.Hyperlink)
                    {
                        RichTextBox.Selection.Select(_currentlyEditingButtonInlineUIContainer.ElementStart, _currentlyEditingButtonInlineUIContainer.ElementEnd);
                        CreateAndAddHyperlink(e.Text, e.Action);
                    }
                    else if (e.RTBButtonType == RTBButtonType.TextButton && !(button.Content is string))
                    {
                        RichTextBox.Selection.Select(_currentlyEditingButtonInlineUIContainer.ElementStart, _currentlyEditingButtonInlineUIContainer.ElementEnd);
                        CreateAndAddInlineUIButton(e.Text, e.FontSize, e.Action);
                    }
                    else if (e.RTBButtonType == RTBButtonType.ImageButton && button.Content is string)
                    {
                        RichTextBox.Selection.Select(_currentlyEditingButtonInlineUIContainer.ElementStart, _currentlyEditingButtonInlineUIContainer.ElementEnd);
                        CreateAndAddInlineUIButtonImage(e.ImageFileName, e.ScrollOverImageFileName, e.Action);
                    }
                    else if (e.RTBButtonType == RTBButtonType.TextButton)
                    {
                        button.Content = e.Text;
                        button.FontSize = e.FontSize;
                        button.Tag = e.Action;
                    }
                    else if (e.RTBButtonType == RTBButtonType.ImageButton)
                    {
                        // Rebuilds the image content in place. A name not found in the media
                        // dictionary, or found without data, gives the not-found image. On this
                        // edit path the image keeps its pixel size and is not fitted to the box
                        // width.
                        Image image;
                        if (e.ImageFileName != null && mediaDictionary.FileKeyDictionary.ContainsKey(e.ImageFileName))
                        {
                            var data = mediaDictionary.GetFileData(e.ImageFileName);

                            if (data == null)
                            {
                              image = ImageHelper.MakeImageNotFoundImage();  
                            }
                            else
                            {
                                image = new Image();
                                //get the bitmap image instead of just the byte array
                                BitmapImage bi = ImageHelper.BitmapImageFromByteArray(data);
                                image.Source = bi;
                                image.Width = bi.PixelWidth;
                                image.Height = bi.PixelHeight;
                                image.Tag = e.ImageFileName;
                            }
                        }
                        else
                        {
                            image = ImageHelper.MakeImageNotFoundImage();
                        }
                        // The button is 6 larger than the image in each dimension; for example, a
                        // 100×40 image gives a 106×46 button.
                        button.Width = image.Width + 6;
                        button.Height = image.Height + 6;
                        //make an image for scroll over
                        Image scrollOverImage = null;
                        // The hover image is optional. When its name is missing or has no data it
                        // stays null, and the main image is left as it is.
                        if (e.ScrollOverImageFileName != null && mediaDictionary.FileKeyDictionary.ContainsKey(e.ScrollOverImageFileName))
                        {
                            var data = mediaDictionary.GetFileData(e.ScrollOverImageFileName);
                            if (data != null)
                            {
                                BitmapImage bi = ImageHelper.BitmapImageFromByteArray(data);
                                scrollOverImage = new Image();
                                scrollOverImage.Source = bi;
                                scrollOverImage.Width = bi.PixelWidth;
                                scrollOverImage.Height = bi.PixelHeight;
                                scrollOverImage.Tag = e.ScrollOverImageFileName;
                            }
                        }

                        // ScrollOverControl receives the main image and the optional hover image,
                        // which may be null.
                        var newContent = new ScrollOverControl(image, scrollOverImage);
                        button.Content = newContent;
                        button.Tag = e.Action;
                    }
                }
                else if (_currentlyEditingHyperlink != null)
                {
                    if (e.RTBButtonType == RTBButtonType.Hyperlink)
                    {
                        _currentlyEditingHyperlink.CommandParameter = e.Action;
                        var run = (Run)_currentlyEditingHyperlink.Inlines.FirstInline;
                        run.Text = e.Text;
                    }
                    else if (e.RTBButtonType == RTBButtonType.TextButton)
                    {
                        RichTextBox.Selection.Select(_currentlyEditingHyperlink.ElementStart, _currentlyEditingHyperlink.ElementEnd);
                        CreateAndAddInlineUIButton(e.Text, e.FontSize, e.Action);
                    }
                    else if (e.RTBButtonType == RTBButtonType.ImageButton)
                    {
                        RichTextBox.Selection.Select(_currentlyEditingHyperlink.ElementStart, _currentlyEditingHyperlink.ElementEnd);
                        CreateAndAddInlineUIButtonImage(e.ImageFileName, e.ScrollOverImageFileName, e.Action);
                    }
                }
                else if (e.RTBButtonType == RTBButtonType.Hyperlink)
                {
                    CreateAndAddHyperlink(e.Text, e.Action);
                }
                else if (e.RTBButtonType == RTBButtonType.TextButton)
                {
                    CreateAndAddInlineUIButton(e.Text, e.FontSize, e.Action);
                }
                else if (e.RTBButtonType == RTBButtonType.ImageButton)
                {
                    CreateAndAddInlineUIButtonImage(e.ImageFileName, e.ScrollOverImageFileName, e.Action);
                }
                // The thumbnail is refreshed only for accepted results.
                GuidedHelpViewModel.UpdateThumbnail(_richTextBox);
            }
            // Also runs on cancel, so the toolbar always reappears and both edit targets are
            // cleared.
            ShowToolBar();
            CloseAllAddingControls();
            ReturnFocus();
        }

        /// <summary>
        /// Opens the adding control prefilled from an existing inline button.
        /// CloseAllAddingControls clears any old target before this container is stored, so the
        /// next NewButtonCreatedEvent edits or replaces exactly this button.
        /// </summary>
        internal void EditButton(InlineUIContainer buttonInlineUIContainer)
        {
            HideToolBars();
            CloseAllAddingControls();
            _rtbButtonAddingControl.Initialize(_parent);
            _currentlyEditingButtonInlineUIContainer = buttonInlineUIContainer;
            _rtbButtonAddingControl.SetupInputs((Button)((AdornerParent)buttonInlineUIContainer.Child).AdornedElement);
            _rtbButtonAddingControl.Show();
        }

        /// <summary>
        /// Same flow for a hyperlink: the stored hyperlink becomes the only edit target for the
        /// next result.
        /// </summary>
        internal void EditHyperlink(Hyperlink hyperlink)
        {
            HideToolBars();
            CloseAllAddingControls();
            _rtbButtonAddingControl.Initialize(_parent);
            _currentlyEditingHyperlink = hyperlink;
            _rtbButtonAddingControl.SetupInputs(hyperlink);
            _rtbButtonAddingControl.Show();
        }

        /// <summary>
        /// Builds an image button at the selection from media-dictionary keys. When the box wraps
        /// text, the main image is capped at the box width minus 24 padding and 6 border with
        /// unbounded height. For example, a box 400 wide allows at most 370. Without wrapping, the
        /// image keeps its pixel size.
        /// </summary>
        private void CreateAndAddInlineUIButtonImage(string imageFileName, string scrollOverImageFileName, string buttonCommand)
        {
            MediaDictionary mediaDictionary = _parent.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
            Button newButton = new Button { Tag = buttonCommand };
            Image image;
            if (imageFileName != null && mediaDictionary.FileKeyDictionary.ContainsKey(imageFileName))
            {
                // This new Image is replaced by the not-found image when the key has no data.
                image = new Image();
                var data = mediaDictionary.GetFileData(imageFileName);
                if (data == null)
                {
                    image = ImageHelper.MakeImageNotFoundImage();
                }
                else
                {
                    BitmapImage bi = ImageHelper.BitmapImageFromByteArray(data);
                    image.Source = bi;
                    image.Tag = imageFileName;
                    if (((X3RichTextBox)RichTextBox).TextWrapping == TextWrapping.Wrap)
                    {
                        double defaultPadding = 24;
                        double borderPadding = 6;
                        Size imageSize = ImageHelper.EnsureMaxSize(bi.PixelWidth, bi.PixelHeight, _richTextBox.ActualWidth - defaultPadding - borderPadding, double.PositiveInfinity);
                        image.Width = imageSize.Width;
                        image.Height = imageSize.Height;
                    }
                    else
                    {
                        image.Width = bi.PixelWidth;
                        image.Height = bi.PixelHeight;
                    }
                }
            }
            else
            {
                image = ImageHelper.MakeImageNotFoundImage();
            }

            Image scrollOverImage = null;
            // When a hover name is given but missing, has no data, or cannot be decoded, the main
            // image is replaced by the not-found image as well. A decoded hover image is stretched
            // to fit the main image's size while keeping its own ratio.
            if (scrollOverImageFileName != null)
            {
                if (mediaDictionary.FileKeyDictionary.ContainsKey(scrollOverImageFileName))
                {
                    var data = mediaDictionary.GetFileData(scrollOverImageFileName);
                    if (data != null)
                    {
                        var bi = ImageHelper.BitmapImageFromByteArray(data);
                        if (bi != null)
                        {
                            scrollOverImage = new Image();
                            scrollOverImage.Source = bi;
                            scrollOverImage.Tag = scrollOverImageFileName;
                            var overSize = ImageHelper.StretchToFitRetainRatio(bi.PixelWidth, bi.PixelHeight, image.Width,
                                image.Height);
                            scrollOverImage.Width = overSize.Width;
                            scrollOverImage.Height = overSize.Height;
                        }
                        else
                        {
                            image = ImageHelper.MakeImageNotFoundImage();
                        }
                    }
                    else
                    {
                        image = ImageHelper.MakeImageNotFoundImage();
                    }
                }
                else
                {
                    image = ImageHelper.MakeImageNotFoundImage();
                }
            }

            // Sizing happens after the hover handling because that step may have replaced the main
            // image.
            newButton.Width = image.Width + 6;
            newButton.Height = image.Height + 6;
            newButton.Content = new ScrollOverControl(image, scrollOverImage);
            // Clicks go to the parent control's handler, and the command string travels in Tag.
            newButton.Click += _parent.RichTextBoxInlineButton_Click;
            // Wrapped in an adorner container; EditButton later unwraps it through
            // AdornerParent.AdornedElement.
            var buttonInlineUIContainer = RichTextBoxHelper.MakeInlineUIContainerAdorner(newButton);
            RichTextBox.Selection.X3Insert(buttonInlineUIContainer);
            ReturnFocus();
            ShowToolBar();
            CloseAllAddingControls();
        }

        private void CreateAndAddInlineUIButton(string buttonText, int fontSize, string buttonCommand)
        {
            var newButton = new Button { Content = buttonText, FontSize = fontSize, Tag = buttonCommand };
            newButton.Click += _parent.RichTextBoxInlineButton_Click;
            var buttonInlineUIContainer = RichTextBoxHelper.MakeInlineUIContainerAdorner(newButton);
            RichTextBox.Selection.X3Insert(buttonInlineUIContainer);
            ReturnFocus();
            ShowToolBar();
            CloseAllAddingControls();
        }

        /// <summary>
        /// Empty text or an empty command inserts nothing. Otherwise a hyperlink with a single run
        /// is made, and the command goes in CommandParameter. A selection inside the run of an
        /// existing hyperlink first splits that hyperlink, so the new one lands beside the pieces
        /// instead of inside them.
        /// </summary>
        private void CreateAndAddHyperlink(string text, string command)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(command))
            {
                return;
            }

            var adorner = new Hyperlink();
            var run = new Run();
            run.Text = text;

            adorner.Inlines.Add(run);
            adorner.CommandParameter = command;
            Run previousRun = RichTextBox.Selection.Start.Parent as Run;
            // For example, with link "Click here now" and "here" selected, the left link keeps
            // "Click ", a copy gets " now", and the new link is inserted between the two.
            if (previousRun != null && RichTextBox.Selection.Start.Parent == RichTextBox.Selection.End.Parent && previousRun.ElementStart.Parent is Hyperlink)
            {
                // We are going to split an existing hyperlink into three pieces one a copy of the existing hyperlink with the same text as existing (blank for now)
                // and blank text in between that will pick up the current formatting for the text.  Then we finish off with a final copy of the existing hyperlink
                // (with the same text as existing).  Finally we will set the text of the two hyperlinks accordingly.  This matches the Word experience.
                var leftHyperlink = (Hyperlink)previousRun.ElementStart.Parent;
                var rightHyperlink = leftHyperlink.MakeCopy();

                var selectionStart = RichTextBox.Selection.Start;
                var selectionEnd = RichTextBox.Selection.End;

                // First we will save off the text from before and after the selection points
                RichTextBox.Selection.Select(previousRun.ContentStart, selectionStart);
                string leftHyperlinkText = RichTextBox.Selection.Text;
                RichTextBox.Selection.Select(selectionEnd, previousRun.ContentEnd);
                string rightHyperlinkText = RichTextBox.Selection.Text;

                // Now we will set the text of the previous copies
                ((Run)leftHyperlink.Inlines.FirstInline).Text = leftHyperlinkText;
                ((Run)rightHyperlink.Inlines.FirstInline).Text = rightHyperlinkText;

                // Finally we will insert the copy after the existing hyperlink
                RichTextBox.Selection.Select(leftHyperlink.ElementEnd, leftHyperlink.ElementEnd);
                RichTextBox.Selection.X3Insert(rightHyperlink);
                RichTextBox.Selection.Select(leftHyperlink.ElementEnd, rightHyperlink.ElementStart);
            }

            RichTextBox.Selection.X3Insert(adorner);
        }
		#region ToolBar Buttons

		/// <summary>
		/// ConfigTokens.DiskImagesAndVideos picks the source. One is a disk file window whose path
		/// is added to the media dictionary. The other is an open-file dialog whose bytes are
		/// checked and size-limited by VerifyFileHelper, then stored as data. In both cases the
		/// stored key builds an image container, sized for the box's wrapping mode and width, which
		/// is inserted at the selection before the thumbnail is refreshed.
		/// </summary>
		public void AddImageButton_Click(object sender, RoutedEventArgs e)
		{
            if (ConfigTokens.DiskImagesAndVideos)
            {
                DiskFileChildWindow window = new DiskFileChildWindow(false, DiskFileChildWindow.DiskFileType.Image, (array) =>
                {
                    // Only the first chosen path is used. An empty array inserts nothing and just
                    // returns focus.
                    if (array.Length > 0)
                    {
                        string fileName = array[0];
                        var mediaDictionary = _parent.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                        // The key returned by AddPath, not the file name, is what the image
                        // container refers to.
                        var fileKey = mediaDictionary.AddPath(Path.GetFileName(fileName), fileName);
                        InlineUIContainer newContainer = RichTextBoxHelper.CreateImageUIContainer(fileKey, mediaDictionary, ((X3RichTextBox)RichTextBox).TextWrapping == TextWrapping.NoWrap,
                            RichTextBox.ActualWidth);
                        RichTextBox.Selection.X3Insert(newContainer);
                        GuidedHelpViewModel.UpdateThumbnail(_richTextBox);
                    }
                    ReturnFocus();
                });
                window.Show();
            }
            else
            {
                var ofd = new X3OpenFileDialog(Client) {Multiselect = false, Filter = FileFilters.Image};
                ofd.ShowDialog((result) =>
                {
                    try
                    {
                        if (!result)
                        {
                            return;
                        }
                        byte[] data;
                        using (var stream = ofd.File.OpenRead())
                        {
                            using (var memoryStream = new MemoryStream())
                            {
                                stream.CopyTo(memoryStream);
                                data = memoryStream.ToArray();

                                // The first callback runs for data that is not a usable image and
                                // shows an error. The second receives the possibly resized bytes
                                // that are stored.
                                VerifyFileHelper.CreateBitmapAndLimitDimensions(data,
                                    () =>
                                    {
                                        MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                                        ReturnFocus();
                                    },
                                    (newData) =>
                                    {
                                        MediaDictionary mediaDictionary =
                                            _parent.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>().MediaDictionary;
                                        string fileKey = mediaDictionary.AddFile(ofd.File.Name, newData);
                                        InlineUIContainer newContainer = RichTextBoxHelper.CreateImageUIContainer(fileKey, mediaDictionary,((X3RichTextBox)RichTextBox).TextWrapping == TextWrapping.NoWrap, RichTextBox.ActualWidth);
                                        RichTextBox.Selection.X3Insert(newContainer);
                                        GuidedHelpViewModel.UpdateThumbnail(_richTextBox);
                                        ReturnFocus();
                                    });
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Read or decode failures are written to standard error. ReturnFocus below
                        // still runs in every case, including a canceled dialog.
                        Console.Error.WriteLine("Error Loading Image File in the Activity Editor > SimpleImageControl" + exception);
                    }
                    ReturnFocus();
                });
            }
		}

		public void AddBulletsButton_Click(object sender, RoutedEventArgs e)
		{
		    // Delegates to RichTextBoxBulleting with a small filled circle style; numbering below
		    // uses the same call with BulletType.Numbers.
		    RichTextBoxBulleting.AddOrRemoveBullets(RichTextBox, BulletType.SmallFilledCircle, X3LanguageProvider);
		}

		public void AddNumberingButton_Click(object sender, RoutedEventArgs e)
		{
            RichTextBoxBulleting.AddOrRemoveBullets(RichTextBox, BulletType.Numbers, X3LanguageProvider);
		}

		#endregion

		/// <summary>
		/// Nearly every toolbar action ends here so typing continues in the text. Before a box is
		/// bound it does nothing.
		/// </summary>
		private void ReturnFocus()
		{
			if (RichTextBox != null)
			{
				RichTextBox.Focus();
			}
		}

		#region IWeakEventListener Members

        /// <summary>
        /// Reacts only to ActiveProject notifications from PropertyChangedEventManager: it blocks
        /// reopening and closes the window. It returns true for every event, reporting it as
        /// handled to the weak event manager.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && ((PropertyChangedEventArgs)e).PropertyName == "ActiveProject")
            {
                _canReOpen = false;
                Close();
            }
            return true;
        }

		#endregion


        /// <summary>
        /// GotFocus lets this window's combo boxes keep focus, so closing a drop-down hands focus
        /// back to the text here.
        /// </summary>
        private void _comboBox_DropDownClosed(object sender, EventArgs e)
        {
            ReturnFocus();
        }
	}
#pragma warning restore 1591
}
