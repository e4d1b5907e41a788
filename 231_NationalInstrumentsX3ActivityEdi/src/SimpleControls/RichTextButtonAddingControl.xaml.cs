/*
 * Lets an author pick a rich-text button type, choose how it looks (a text hyperlink, a text
 * button with a font size, or an image button with an optional scroll-over image), and fill in up
 * to two arguments. It then raises NewButtonCreatedEvent with the result. MEF composition runs on
 * the first Loaded event and fills the type list. When an existing Button or Hyperlink is handed
 * in through SetupInputs(object), its fields are copied into the inputs, but only once imports are
 * satisfied, the control is loaded and a target is present, whichever of these comes last.
 * Arguments are stored in the Tag or CommandParameter string with ':' as the separator and '\\' as
 * the escape, and the first part is the type's BaseTag. UpdateIsDoneEnabled gates the Done button,
 * and Finish and cancel both reset the shared fields for the next use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.ContextHelp;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.PluginInterfaces;
using static NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Provides logic for simple Rich Text Buttons
    /// </summary>
    public partial class RichTextButtonAddingControl : UserControl, IPartImportsSatisfiedNotification
    {
        #region Data

        /// <summary>
        /// Media-dictionary key of the chosen main image. It is set by image selection or when an
        /// existing image button is loaded. It must be non-empty for the image mode to be Done.
        /// Finish and cancel clear it.
        /// </summary>
        string _tempImageFileName;
        /// <summary>
        /// Media-dictionary key of the optional scroll-over image. It is passed to the event as is,
        /// and may be null.
        /// </summary>
        string _tempScrollOverImageFileName;
        /// <summary>
        /// Existing Button or Hyperlink waiting to be copied into the inputs. SetupInputs clears it
        /// once the copy has run.
        /// </summary>
        object _buttonOrHyperlink;
        /// <summary>
        /// Set in OnImportsSatisfied. It is one of the three conditions SetupInputs waits for.
        /// </summary>
        bool _importsSatisfied;
        /// <summary>
        /// Set at the end of the first Loaded handler, after the type combo has its items.
        /// SetupInputs needs those items to match args[0].
        /// </summary>
        bool _loaded;
        /// <summary>
        /// Makes SetupInputs copy a target only once per edit. Only Finish and cancel reset it.
        /// </summary>
        bool _setupInputs;
        /// <summary>
        /// Owner control. The media dictionary is found by walking up from it, so Initialize must
        /// run before SetupInputs or image selection.
        /// </summary>
        SimpleRichTextControl _parent;

        #endregion

        #region Imports

        /// <summary>
        /// List of Button Types
        /// </summary>
        [ImportMany]
        public IEnumerable<IRichTextButton> RichTextButtons { get; set; }

        /// <summary>
        /// Imports Context Help Framework
        /// </summary>
        [Import]
        public ContextHelpFramework ContextHelpFramework { get; set; }

        /// <summary>
        /// Specify that we import the IClient service declared by the host project
        /// </summary>
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// DiskImagesAndVideos decides which file picker SelectImage opens.
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextButtonAddingControl" /> class.
        /// </summary>
        public RichTextButtonAddingControl()
        {
            // Must run before any named element is touched below.
            InitializeComponent();
            // Starts with every optional input hidden; the selected type and mode re-show their
            // own inputs later.
            CollaspeAll();
            
            // Hook Up Events
            Loaded += RichTextButtonAddingControl_FirstLoaded;
            // Enter may finish from any of the three text boxes, depending on which inputs are
            // visible (see _textBox_KeyDown).
            _textBoxButtonText.KeyDown += _textBox_KeyDown;
            _textBoxArg1.KeyDown += _textBox_KeyDown;
            _textBoxArg2.KeyDown += _textBox_KeyDown;
            // Every text edit re-evaluates whether Done may be enabled.
            _textBoxButtonText.TextChanged += _textBox_TextChanged;
            _textBoxArg1.TextChanged += _textBox_TextChanged;
            _textBoxArg2.TextChanged += _textBox_TextChanged;
            // Choosing a choice-based first argument also re-evaluates Done.
            _comboBoxArg1.SelectionChanged += _comboBoxArg1_SelectionChanged;
        }

        #endregion

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Called when [imports satisfied].
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Only marks imports as ready. When this call comes from SatisfyImportsOnce in the
            // first Loaded handler, _loaded is still false, so the later SetupInputs call in that
            // handler does the copy.
            _importsSatisfied = true;

            SetupInputs();
       }
#endregion

        /// <summary>
        /// Unsubscribes itself first, so composition and type-list setup happen only on the first
        /// load, not on every reload into the visual tree.
        /// </summary>
        void RichTextButtonAddingControl_FirstLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= RichTextButtonAddingControl_FirstLoaded;
            // When DoNotUseMe reports true, composition is skipped and _loaded stays false, so
            // SetupInputs never copies a target.
            if (DocumentEditSite.DoNotUseMe(this))
                return;
            
            // Fills the imported properties from the edit site's host container. MEF then calls
            // OnImportsSatisfied on this part.
            DocumentEditSite.GetEditSite(this).Host.CompositionContainer.SatisfyImportsOnce(this);

            // The type list is the imported RichTextButtons, and the first entry becomes the
            // default type.
            _buttonTypesComboBox.ItemsSource = RichTextButtons;
            _buttonTypesComboBox.SelectedIndex = 0;
            // Set only after ItemsSource is assigned, so SetupInputs can match args[0] against
            // real items.
            _loaded = true;

            SetupInputs();
        }

        #region Internal Methods

        /// <summary>
        /// Remembers the owner used for media lookups and resets the type selection to the first
        /// entry.
        /// </summary>
        internal void Initialize(SimpleRichTextControl parent)
        {
            _parent = parent;

            _buttonTypesComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Prepares for a new button. Text (hyperlink) mode is the default, and its inputs are
        /// shown before the control becomes visible.
        /// </summary>
        internal void ShowAndInit(SimpleRichTextControl parent)
        {
            Initialize(parent);
            _textRadioButton.IsChecked = true;
            ShowTextInputs();
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shows the control without resetting anything, for when the inputs were filled through
        /// SetupInputs(object).
        /// </summary>
        internal void Show()
        {
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Sets up the inputs.
        /// </summary>
        /// <param name="buttonOrHyperlink">The button or hyperlink.</param>
        public void SetupInputs(object buttonOrHyperlink)
        {
            // Stores the target and tries to copy it now. If imports or loading are not ready yet,
            // the copy happens when the last of them arrives.
            _buttonOrHyperlink = buttonOrHyperlink;

            SetupInputs();
        }

        /// <summary>
        /// Copies an existing Button or Hyperlink into the inputs in a fixed order: first the type
        /// from args[0], then the argument fields for that type, then the appearance mode and its
        /// values, and last the Done state.
        /// </summary>
        void SetupInputs()
        {
            // Already copied for this edit; nothing happens until Finish or cancel clears the
            // flag.
            if (_setupInputs)
                return;
            
            // No target yet; a later SetupInputs(object) supplies one.
            if(_buttonOrHyperlink == null)
                return;

            if (!_importsSatisfied || !_loaded)
                return;

            // Set before copying, so any later call returns at once until a reset.
            _setupInputs = true;

            // Only Button and Hyperlink are handled; every branch below that is not a Button
            // treats the target as a Hyperlink.
            DebugLog.Assert((_buttonOrHyperlink is Button || _buttonOrHyperlink is Hyperlink), "Warning: buttonOrHyperlink not a button or hyperlink. " + _buttonOrHyperlink.ToString());

            // The media dictionary comes from the nearest GuidedHelpViewModel data context above
            // _parent. It resolves the image keys stored in Image.Tag.
            MediaDictionary mediaDict = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>(_parent).MediaDictionary;

            // Setup Args
            string[] args = null;
            // A Button keeps its encoded arguments in Tag, a Hyperlink in CommandParameter.
            // args[0] is the type's BaseTag, args[1] the first argument, args[2] the second.
            if (_buttonOrHyperlink is Button)
            {
                Button tb = (Button)_buttonOrHyperlink;
                if (tb.Tag is string)
                    args = StringHelpers.SplitWithEscape((string)tb.Tag, ':', '\\');
            }
            else
            {
                var hyperlink = (Hyperlink)_buttonOrHyperlink;
                if (hyperlink.CommandParameter is string)
                    args = StringHelpers.SplitWithEscape((string)hyperlink.CommandParameter, ':', '\\');
            }

            // The type is selected first, because the argument inputs depend on it. If no item's
            // BaseTag equals args[0], the current selection is kept.
            if ((args != null) && (args.Length > 0))
            {
                // Combobox
                for (var i = 0; i < _buttonTypesComboBox.Items.Count; i++)
                    if (((IRichTextButton)_buttonTypesComboBox.Items[i]).BaseTag == args[0])
                    {
                        // Stops at the first match, so duplicate BaseTags resolve to the earliest
                        // entry.
                        _buttonTypesComboBox.SelectedIndex = i;
                        break;
                    }
                
                // ArgData1
                if (args.Length > 1)
                {
                    // SelectedItem is now the matched type, or the previous one if nothing
                    // matched. For choice types, _comboBoxArg1.Items must already hold that type's
                    // ArgumentChoices, which _buttonTypesComboBox_SelectionChanged assigns.
                    var richTextButton = (IRichTextButton)_buttonTypesComboBox.SelectedItem;
                    if (richTextButton is IArgumentChoices)
                    {
                        // Cleared first, so an unknown key leaves no choice selected and Done
                        // stays disabled.
                        _comboBoxArg1.SelectedIndex = -1;
                        foreach (var item in _comboBoxArg1.Items)
                        {
                            // Matches on Key, the value written into the encoded string, not on
                            // DisplayValue.
                            if (((ArgumentChoice)item).Key == args[1])
                            {
                                _comboBoxArg1.SelectedItem = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Non-choice types keep the first argument as free text.
                        _textBoxArg1.Text = args[1];
                    }
                }

                // ArgData2
                if (args.Length > 2)
                {
                    // The second argument is always free text. Any parts past args[2] are ignored.
                    _textBoxArg2.Text = args[2];
                }
            }

            // The appearance is read from the target itself: string content, a ScrollOverControl,
            // or a leading Run.
            if (_buttonOrHyperlink is Button)
            {
                // Setup Controls
                var b = (Button)_buttonOrHyperlink;
                // Without a string Tag the method returns here. _buttonOrHyperlink stays set,
                // UpdateIsDoneEnabled is not called, and _setupInputs stays true.
                if (!(b.Tag is string))
                    return;
                // String content means a text button, so its text and font size are loaded.
                if (b.Content is string)
                {
                    _textButtonRadioButton.IsChecked = true;
                    ShowTextButtonInputs();

                    _textBoxButtonText.Text = (string)b.Content;
                    foreach (var item in _fontSizeCombo.Items)
                    {
                        // Each font-size item keeps its size as a string Tag, parsed with the
                        // invariant culture. Tag "14" matches a FontSize of 14.0. A non-integral
                        // size such as 13.5 matches no item and leaves the selection unchanged.
                        var fontSize = int.Parse((string)((ComboBoxItem)item).Tag, System.Globalization.CultureInfo.InvariantCulture);
                        if (fontSize == b.FontSize)
                        {
                            _fontSizeCombo.SelectedItem = item;
                            break;
                        }
                    }
                }
                else if (b.Content is ScrollOverControl)
                {
                    // ScrollOverControl content means an image button with a main image and an
                    // optional scroll-over image.
                    _imageRadioButton.IsChecked = true;
                    ShowImageButtonInputs();

                    var soc = (ScrollOverControl)b.Content;

                    if (soc.MainUIElement != null)
                    {
                        // MainUIElement is expected to be an Image whose Tag holds the media key.
                        _tempImageFileName = ((Image)soc.MainUIElement).Tag as string;
                        if (_tempImageFileName != null)
                        {
                            // The key is kept even if the dictionary lacks it; only the preview is
                            // skipped in that case.
                            if (mediaDict.FileKeyDictionary.ContainsKey(_tempImageFileName))
                            {
                                byte[] data = mediaDict.GetFileData(_tempImageFileName);

                                if (data != null)
                                {
                                    _imagePreview.Source = ImageHelper.BitmapImageFromByteArray(data);
                                }
                            }
                        }
                    }

                    // The scroll-over image is optional and loaded the same way as the main image.
                    if (soc.ScrollOverUIElement != null)
                    {
                        _tempScrollOverImageFileName = ((Image)soc.ScrollOverUIElement).Tag as string;
                        if (_tempScrollOverImageFileName != null)
                        {
                            if (mediaDict.FileKeyDictionary.ContainsKey(_tempScrollOverImageFileName))
                            {
                                byte[] data = mediaDict.GetFileData(_tempScrollOverImageFileName);

                                if (data != null)
                                {
                                    _imageScrollOverPreview.Source = ImageHelper.BitmapImageFromByteArray(data);
                                }

                            }
                        }
                    }
                }

                // Setup Args
                args = StringHelpers.SplitWithEscape((string)b.Tag, ':', '\\');
            }
            else // Hyperlink
            {
                // Hyperlinks only support the plain-text mode.
                var hyperlink = (Hyperlink)_buttonOrHyperlink;
                if (!(hyperlink.CommandParameter is string))
                    return;
                // Only a leading Run is loaded as text. Any other first inline leaves the mode and
                // text box as they were.
                if (hyperlink.Inlines != null && hyperlink.Inlines.Count > 0)
                {
                    if (hyperlink.Inlines.FirstInline is Run)
                    {
                        _textRadioButton.IsChecked = true;
                        ShowTextInputs();

                        var run = (Run)hyperlink.Inlines.FirstInline;
                        _textBoxButtonText.Text = run.Text;
                    }
                }

                // Setup Args
                if (hyperlink.CommandParameter is string)
                    args = StringHelpers.SplitWithEscape((string)hyperlink.CommandParameter, ':', '\\');
            }

            // Cleared so the next edit needs a fresh SetupInputs(object) call.
            _buttonOrHyperlink = null;

            // Brings the Done state in line with the values just copied.
            UpdateIsDoneEnabled();
        }

        #endregion

        #region User Actions

        // Button Change
        void _buttonTypesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Deselection, such as SelectedIndex = -1 in Finish or cancel, arrives with no added
            // items and is ignored.
            if (e.AddedItems.Count != 1)
                return;

            var richTextButton = (IRichTextButton)e.AddedItems[0];

            // Inputs
            _textBoxButtonText.Text = richTextButton.DefaultText;
            // Changing the type discards both arguments and resets the button text to the type's
            // DefaultText.
            _textBoxArg1.Text = string.Empty;
            _textBoxArg2.Text = string.Empty;

            // Old choices are dropped before the new type supplies its own.
            _comboBoxArg1.ItemsSource = null;
            _comboBoxArg2.ItemsSource = null;

            // Controls
            CollaspeAll();

            // CollaspeAll hid the mode inputs too, so the inputs for the checked mode are shown
            // again.
            if (_textRadioButton.IsChecked == true)
                ShowTextInputs();
            else if (_textButtonRadioButton.IsChecked == true)
                ShowTextButtonInputs();
            else if (_imageRadioButton.IsChecked == true)
                ShowImageButtonInputs();

            if (richTextButton.ArgumentNames != null && richTextButton.ArgumentNames.Count >= 0)
            {
                // The first argument shows when the type names at least one argument. Choice types
                // get a combo that lists ArgumentChoice items by DisplayValue; other types get a
                // text box with Watermarks[0] as its hint, if present.
                if (richTextButton.ArgumentNames != null && richTextButton.ArgumentNames.Count >= 1)
                {
                    _textBoxArg1Label.Text = richTextButton.ArgumentNames[0];
                    _textBoxArg1Label.Visibility = Visibility.Visible;

                    if (richTextButton is IArgumentChoices)
                    {
                        _comboBoxArg1.ItemsSource = ((IArgumentChoices)richTextButton).ArgumentChoices;
                        _comboBoxArg1.DisplayMemberPath = "DisplayValue";
                        _comboBoxArg1.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        _textBoxArg1.Visibility = Visibility.Visible;
                        if (richTextButton.Watermarks != null && richTextButton.Watermarks.Count > 0 &&
                            richTextButton.Watermarks[0] != null)
                        {
                            _textBoxArg1.WatermarkText = richTextButton.Watermarks[0];
                        }
                        else
                        {
                            _textBoxArg1.WatermarkText = null;
                        }
                    }

                    // The second input appears only when there are exactly two names. With three
                    // names, only the first is shown. Its watermark is used only when Watermarks
                    // also has exactly two entries.
                    if (richTextButton.ArgumentNames.Count == 2)
                    {
                        _textBoxArg2Label.Text = richTextButton.ArgumentNames[1];
                        _textBoxArg2Label.Visibility = Visibility.Visible;
                        _textBoxArg2.Visibility = Visibility.Visible;
                        if (richTextButton.Watermarks != null && richTextButton.Watermarks.Count == 2 &&
                            richTextButton.Watermarks[1] != null)
                        {
                            _textBoxArg2.WatermarkText = richTextButton.Watermarks[1];
                        }
                        else
                        {
                            _textBoxArg2.WatermarkText = null;
                        }
                    }
                }
            }

            // Closes the list after a pick, so the context-help override ends through
            // DropDownClosed.
            _buttonTypesComboBox.IsDropDownOpen = false;
            // The new type may need different arguments, so Done is rechecked.
            UpdateIsDoneEnabled();
        }

        // Select Image
        void _selectImageButton_Click(object sender, RoutedEventArgs e)
        {
            // The callback receives the new key, or null on cancel or failure. Null disables Done
            // in image mode.
            SelectImage(_imagePreview, delegate(string imageFileName)
                                       {
                                           _tempImageFileName = imageFileName;
                                           UpdateIsDoneEnabled();
                                       });
        }

        // Select Scroll Over Image
        void _selectImageScrollOverButton_Click(object sender, RoutedEventArgs e)
        {
            // The scroll-over image is optional, so a null key here never disables Done.
            SelectImage(_imageScrollOverPreview, delegate(string imageFileName)
                                                 {
                                                     _tempScrollOverImageFileName = imageFileName;
                                                     UpdateIsDoneEnabled();
                                                 });
        }

        // Helper: Lets the user pick an image and adds it to the media dictionary
        void SelectImage(Image imagePreview, Action<string> completionAction)
        {
            // DiskImagesAndVideos selects the disk window, which registers the file by path.
            // Otherwise an open-file dialog reads the bytes and registers them by content.
            if (ConfigTokens.DiskImagesAndVideos)
            {
                var diskFileWindow = new DiskFileChildWindow(false, DiskFileChildWindow.DiskFileType.Image, x =>
                                                                 {
                                                                     // An empty selection reports null to the caller.
                                                                     if (x.Length > 0)
                                                                     {
                                                                         var fileName = x[0];
                                                                         var mediaDict = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>(_parent).MediaDictionary;
                                                                         // AddPath returns the key under which the file is
                                                                         // stored. That key is reopened as a stream for the
                                                                         // preview and passed to the completion.
                                                                         var key = mediaDict.AddPath(Path.GetFileName(fileName), fileName);
                                                                         var fileStream = mediaDict.GetFileStream(key);
                                                                         // If the stream cannot be decoded, the failure
                                                                         // callback reports null and shows BadImageFileError.
                                                                         var bitmapImage = VerifyFileHelper.CreateBitmap(fileStream, () =>
                                                                                                                                     {
                                                                                                                                         completionAction(null);
                                                                                                                                         MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);

                                                                                                                                     });
                                                                         imagePreview.Source = bitmapImage;
                                                                         completionAction(key);
                                                                     }
                                                                     else
                                                                     {
                                                                         completionAction(null);
                                                                     }
                                                                 });
                diskFileWindow.Show();

                // Returns so the open-file dialog below is not shown as well.
                return;
            }

            {
                // The dialog reports its result through a callback, not a return value.
                var ofd = new X3OpenFileDialog(Client);

                ofd.Multiselect = false;
                ofd.Filter = FileFilters.Image;
                ofd.ShowDialog(result =>
                               {
                                   try
                                   {
                                       // false means the user cancelled, which is reported as
                                       // null.
                                       if (result == false)
                                       {
                                           completionAction(null);
                                           return;
                                       }
                                       // The file is copied into memory so the helper can check
                                       // the bytes before anything is added to the dictionary.
                                       using (Stream sourceStream = ofd.File.OpenRead())
                                       using (var ms = new MemoryStream())
                                       {
                                           sourceStream.CopyTo(ms);
                                           var data = ms.ToArray();

                                           var mediaDict = VisualTreeWalker.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>(_parent).MediaDictionary;

                                           // The failure callback reports null and shows an error.
                                           // The success callback stores the bytes it is given
                                           // under the file's name and passes the returned key to
                                           // the completion.
                                           var bmpImage = VerifyFileHelper.CreateBitmapAndLimitDimensions(data,() =>
                                                                                                                {
                                                                                                                    completionAction(null);
                                                                                                                    MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                                                                                                                },
                                                                                                                newData =>
                                                                                                                {
                                                                                                                    var name = mediaDict.AddFile(ofd.File.Name, newData);
                                                                                                                    completionAction(name);

                                                                                                                });
                                           imagePreview.Source = bmpImage;
                                           // Returns so the trailing null completion runs only
                                           // after an exception.
                                           return;
                                       }
                                   }
                                   catch (Exception ex)
                                   {
                                       // Any exception while reading is logged and falls through
                                       // to a null completion.
                                       Console.Error.WriteLine("Error Loading Image File in the Activity Editor > SimpleImageControl" + ex);
                                   }
                                   completionAction(null);
                               });
            }
        }

        #region User Input

        /// <summary>
        /// Hides every optional input. Callers then show the set for the current mode and type.
        /// </summary>
        void CollaspeAll()
        {
            _selectImageButton.Visibility = Visibility.Collapsed;
            _imagePreviewBorder.Visibility = Visibility.Collapsed;
            _imageSeperator1.Visibility = Visibility.Collapsed;
            _imageSeperator2.Visibility = Visibility.Collapsed;
            _selectImageScrollOverButton.Visibility = Visibility.Collapsed;
            _imageScrollOverPreviewBorder.Visibility = Visibility.Collapsed;
            _textBoxButtonLabel.Visibility = Visibility.Collapsed;
            _textBoxButtonText.Visibility = Visibility.Collapsed;
            _fontSizeLabel.Visibility = Visibility.Collapsed;
            _fontSizeCombo.Visibility = Visibility.Collapsed;
            _textBoxArg1Label.Visibility = Visibility.Collapsed;
            _textBoxArg1.Visibility = Visibility.Collapsed;
            _comboBoxArg1.Visibility = Visibility.Collapsed;
            _textBoxArg2Label.Visibility = Visibility.Collapsed;
            _textBoxArg2.Visibility = Visibility.Collapsed;
            _comboBoxArg2.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Reacts only to additions; clearing ItemsSource removes items without adding any.
        /// </summary>
        void _comboBoxArg1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
                UpdateIsDoneEnabled();
        }

        /// <summary>
        /// TextBox text changed, update button state.
        /// </summary>
        void _textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateIsDoneEnabled();
        }

        /// <summary>
        /// Allows entering of data with the press of the 'enter' key
        /// </summary>
        void _textBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter finishes only from the last visible input, so pressing it in an earlier field
            // does not submit early. Finish itself still returns if a required value is empty.
            if (sender == _textBoxButtonText)
            {
                // If the text box is the last visible input, hitting enter should activate Done button
                if (_textBoxArg1.Visibility == Visibility.Collapsed && _textBoxArg2.Visibility == Visibility.Collapsed)
                {
                    if (e.Key == System.Windows.Input.Key.Enter)
                    {
                        Finish();
                    }
                }

            }
            else if (sender == _textBoxArg1)
            {
                // If the first argument is the last visible input, hitting enter should activate Done button
                if (_textBoxArg2.Visibility == Visibility.Collapsed)
                {
                    if (e.Key == System.Windows.Input.Key.Enter)
                    {
                        Finish();
                    }
                }
            }
            else if (sender == _textBoxArg2)
            {
                if (e.Key == System.Windows.Input.Key.Enter)
                {
                    Finish();
                }
            }
        }

        /// <summary>
        /// Enables Done only when the current mode's required input and each declared argument are
        /// non-empty. For a two-argument type in image mode, that means _tempImageFileName, the
        /// first argument and _textBoxArg2 must all be non-empty. With no type selected, the button
        /// is left as it is.
        /// </summary>
        void UpdateIsDoneEnabled()
        {
            var richTextButton = (IRichTextButton)_buttonTypesComboBox.SelectedItem;
            if (richTextButton == null)
                return;

            string param1;
            string param2;
            if (_textRadioButton.IsChecked == true)
            {
                if (string.IsNullOrEmpty(_textBoxButtonText.Text))
                {
                    _doneButton.IsEnabled = false;
                    return;
                }
            }
            else if (_textButtonRadioButton.IsChecked == true)
            {
                if (string.IsNullOrEmpty(_textBoxButtonText.Text))
                {
                    _doneButton.IsEnabled = false;
                    return;
                }
            }
            else if (_imageRadioButton.IsChecked == true)
            {
                // Inside this branch the radio is checked, so the test reduces to whether an image
                // key exists.
                if (_imageRadioButton.IsChecked == true ? string.IsNullOrEmpty(_tempImageFileName) : false)
                {
                    _doneButton.IsEnabled = false;
                    return;
                }
            }

            // These checks mirror Finish, so Done is enabled only when Finish will actually raise
            // the event.
            if (richTextButton.ArgumentNames != null && richTextButton.ArgumentNames.Count > 0)
            {
                if (richTextButton is IArgumentChoices)
                {
                    // For choice types the first argument is the selected choice's Key; no
                    // selection counts as empty.
                    var choice = _comboBoxArg1.SelectedItem as ArgumentChoice;
                    if (choice != null)
                        param1 = choice.Key;
                    else
                        param1 = string.Empty;
                }
                else
                {
                    param1 = _textBoxArg1.Text;
                }

                if (string.IsNullOrEmpty(param1))
                {
                    _doneButton.IsEnabled = false;
                    return;
                }

                param1 = (param1 == null) ? string.Empty : param1;

                // Only a type with exactly two names requires the second argument.
                if (richTextButton.ArgumentNames.Count == 2)
                {
                    param2 = _textBoxArg2.Text;
                    if (string.IsNullOrEmpty(param2))
                    {
                        _doneButton.IsEnabled = false;
                        return;
                    }
                }
            }

            // Reached only when every requirement above is met.
            _doneButton.IsEnabled = true;
        }

        #endregion

        #region Done / Cancel Buttons

        void _doneButton_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Builds the event data from the inputs. Action starts as the type's BaseTag, and each
        /// argument is appended with the same ':' separator and '\\' escape that SetupInputs splits
        /// with, so an edited button's arguments round-trip. An empty required value returns
        /// without raising the event or resetting anything.
        /// </summary>
        void Finish()
        {
            // Requires a selected type, since its BaseTag is read right away.
            var richTextButton = (IRichTextButton)_buttonTypesComboBox.SelectedItem;

            var buttonData = new NewButtonCreatedEventArgs();

            buttonData.Action = richTextButton.BaseTag;

            string param1;
            string param2;
            // If no mode radio is checked, RTBButtonType keeps its default and no text or image is
            // set.
            if (_textRadioButton.IsChecked == true)
            {
                if (string.IsNullOrEmpty(_textBoxButtonText.Text))
                    return;

                buttonData.RTBButtonType = RTBButtonType.Hyperlink;
                buttonData.Text = _textBoxButtonText.Text;
            }
            else if (_textButtonRadioButton.IsChecked == true)
            {
                if (string.IsNullOrEmpty(_textBoxButtonText.Text))
                    return;

                buttonData.RTBButtonType = RTBButtonType.TextButton;
                buttonData.Text = _textBoxButtonText.Text;
                // Requires a selected font-size item, whose Tag is parsed with the invariant
                // culture.
                buttonData.FontSize = int.Parse((string)((ComboBoxItem)_fontSizeCombo.SelectedItem).Tag, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (_imageRadioButton.IsChecked == true)
            {
                if (string.IsNullOrEmpty(_tempImageFileName))
                    return;

                buttonData.RTBButtonType = RTBButtonType.ImageButton;
                buttonData.ImageFileName = _tempImageFileName;
                // The scroll-over key may be null, in which case the image button has no
                // scroll-over image.
                buttonData.ScrollOverImageFileName = _tempScrollOverImageFileName;
            }
            
            if (richTextButton.ArgumentNames != null && richTextButton.ArgumentNames.Count > 0)
            {
                if (richTextButton is IArgumentChoices)
                {
                    var choice = _comboBoxArg1.SelectedItem as ArgumentChoice;
                    if (choice != null)
                        param1 = choice.Key;
                    else
                        param1 = string.Empty;
                }
                else
                {
                    param1 = _textBoxArg1.Text;
                }

                if (string.IsNullOrEmpty(param1))
                    return;

                param1 = (param1 == null) ? string.Empty : param1;

                // Concatenate Arg 1
                buttonData.Action = StringHelpers.ConcatenateToEncodedBase(buttonData.Action, new[] { param1 }, ':', '\\');

                // The second argument is appended only for types with exactly two argument names.
                if (richTextButton.ArgumentNames.Count == 2)
                {
                    param2 = _textBoxArg2.Text;
                    if (string.IsNullOrEmpty(param2))
                        return;

                    // Concatenate Arg 2
                    buttonData.Action = StringHelpers.ConcatenateToEncodedBase(buttonData.Action, new[] { param2 }, ':', '\\');
                }
            }

            // Raised before the reset; handlers get their own buttonData object, which the reset
            // below does not touch.
            if (NewButtonCreatedEvent != null)
                NewButtonCreatedEvent(this, buttonData);

            // Cleanup
            CollaspeAll();

            // The reset clears the images, type and arguments, and re-allows SetupInputs. The
            // button text and the mode radio are not reset here; ShowAndInit resets the mode.
            _tempImageFileName = null;
            _imagePreview.Source = null;
            _tempScrollOverImageFileName = null;
            _imageScrollOverPreview.Source = null;

            // Setting -1 raises a selection change with no added items, which the type handler
            // ignores.
            _buttonTypesComboBox.SelectedIndex = -1;
            _textBoxArg1.Text = string.Empty;
            _textBoxArg2.Text = string.Empty;

            _comboBoxArg1.ItemsSource = null;
            _comboBoxArg2.ItemsSource = null;

            _buttonOrHyperlink = null;
            _setupInputs = false;
        }

        /// <summary>
        /// Raises the event with only Canceled set, then applies the same reset as Finish.
        /// </summary>
        void _cancelButton_Click(object sender, RoutedEventArgs e)
        {
            var cancelButtonData = new NewButtonCreatedEventArgs() {Canceled = true};

            if (NewButtonCreatedEvent != null)
                NewButtonCreatedEvent(this, cancelButtonData);

            // Cleanup
            CollaspeAll();

            _tempImageFileName = null;
            _imagePreview.Source = null;
            _tempScrollOverImageFileName = null;
            _imageScrollOverPreview.Source = null;

            _buttonTypesComboBox.SelectedIndex = -1;
            _textBoxArg1.Text = string.Empty;
            _textBoxArg2.Text = string.Empty;

            _comboBoxArg1.ItemsSource = null;
            _comboBoxArg2.ItemsSource = null;

            _buttonOrHyperlink = null;
            _setupInputs = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by Finish with the new button's data, or by cancel with Canceled = true.
        /// </summary>
        public event EventHandler<NewButtonCreatedEventArgs> NewButtonCreatedEvent;

        #endregion

        #endregion

        #region Helpers

        /// <summary>
        /// Text (hyperlink) mode shows only the text input. The argument inputs are left as they
        /// are.
        /// </summary>
        void ShowTextInputs()
        {
            _textBoxButtonLabel.Visibility = Visibility.Visible;
            _textBoxButtonText.Visibility = Visibility.Visible;
            _fontSizeLabel.Visibility = Visibility.Collapsed;
            _fontSizeCombo.Visibility = Visibility.Collapsed;
            _selectImageButton.Visibility = Visibility.Collapsed;
            _imagePreviewBorder.Visibility = Visibility.Collapsed;
            _imageSeperator1.Visibility = Visibility.Collapsed;
            _imageSeperator2.Visibility = Visibility.Collapsed;
            _selectImageScrollOverButton.Visibility = Visibility.Collapsed;
            _imageScrollOverPreviewBorder.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Text-button mode also shows the font size.
        /// </summary>
        void ShowTextButtonInputs()
        {
            _textBoxButtonLabel.Visibility = Visibility.Visible;
            _textBoxButtonText.Visibility = Visibility.Visible;
            _fontSizeLabel.Visibility = Visibility.Visible;
            _fontSizeCombo.Visibility = Visibility.Visible;
            _selectImageButton.Visibility = Visibility.Collapsed;
            _imagePreviewBorder.Visibility = Visibility.Collapsed;
            _imageSeperator1.Visibility = Visibility.Collapsed;
            _imageSeperator2.Visibility = Visibility.Collapsed;
            _selectImageScrollOverButton.Visibility = Visibility.Collapsed;
            _imageScrollOverPreviewBorder.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Image mode hides the text inputs and shows both image pickers and previews.
        /// </summary>
        void ShowImageButtonInputs()
        {
            _textBoxButtonLabel.Visibility = Visibility.Collapsed;
            _textBoxButtonText.Visibility = Visibility.Collapsed;
            _fontSizeLabel.Visibility = Visibility.Collapsed;
            _fontSizeCombo.Visibility = Visibility.Collapsed;
            _selectImageButton.Visibility = Visibility.Visible;
            _imagePreviewBorder.Visibility = Visibility.Visible;
            _imageSeperator1.Visibility = Visibility.Visible;
            _imageSeperator2.Visibility = Visibility.Visible;
            _selectImageScrollOverButton.Visibility = Visibility.Visible;
            _imageScrollOverPreviewBorder.Visibility = Visibility.Visible;
        }

        #endregion

        /// <summary>
        /// Type of Rich Text Button is changed, update the UI
        /// </summary>
        void _textRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Switching to text mode re-evaluates Done, since each mode has different
            // requirements.
            ShowTextInputs();
            UpdateIsDoneEnabled();
        }

        /// <summary>
        /// Type of Rich Text Button is changed, update the UI
        /// </summary>
        void _textButtonRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Switching to text-button mode re-evaluates Done.
            ShowTextButtonInputs();
            UpdateIsDoneEnabled();
        }

        /// <summary>
        /// Type of Rich Text Button is changed, update the UI
        /// </summary>
        void _imageRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Switching to image mode re-evaluates Done against the image key.
            ShowImageButtonInputs();
            UpdateIsDoneEnabled();
        }

        // Lets context help work inside the drop down
        void _buttonTypesComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // Walks into the combo's template: the popup's Canvas, its second visual child (a
            // Border), and that Border's ScrollViewer. A template with a different structure
            // breaks these casts.
            var popup = VisualTreeWalker.FindVisualChild<Popup>(_buttonTypesComboBox);
            var canvas = ((Canvas) popup.Child);
            var border = ((Border)VisualTreeHelper.GetChild(canvas, 1));
            var scrollViewer = ((ScrollViewer)border.Child);
            
            // While the list is open, context help resolves elements inside the drop-down instead
            // of the main visual tree.
            ContextHelpFramework.OverrideRootVisual(scrollViewer);

        }

        void _buttonTypesComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Returns context help to its normal root once the list closes.
            ContextHelpFramework.ClearOverrideRootVisual();
        }
    }
}
