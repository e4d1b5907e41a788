/*
 * Edits a BitmapImage through a text field holding its URI string, plus a button to browse for a
 * file. A private DataModel string is bound two-way to the text box's StringValue and sits between
 * the text and ImageSourceValue. A new image writes its string into the model, and a model change
 * from typing is either turned into an image or reverted. The image named by the defaultImage
 * resource stands for no image and shows as empty text. A file picked from disk is loaded into
 * memory and carries only its file name as UriSource.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using NationalInstruments.Core;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Property editor for <see cref="BitmapImage"/> Source property.  UI consists of
    /// a <see cref="MixedTextBox"/> where the user may enter a local or remote file path
    /// and a <see cref="Button"/> that allows the user to browse for a local image file.
    /// </summary>
    public partial class ImageSourceEditor : UserControl
    {
        /// <summary>
        /// Mirrors the text box contents; its PropertyChanged event drives OnStringValueChanged.
        /// </summary>
        private readonly DataModel<String> _stringValue;

        /// <summary>
        /// Identifies the <see cref="ImageSourceValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceValueProperty =
            DependencyProperty.Register(
            "ImageSourceValue",
            typeof(BitmapImage),
            typeof(ImageSourceEditor),
            new PropertyMetadata(
                (sender, e) =>
                {
                    var editor = sender as ImageSourceEditor;
                    if (editor != null)
                        editor.HandleValueChanged();
                }));

        /// <summary>
        /// Gets or sets the image source value for this editor.
        /// </summary>
        public BitmapImage ImageSourceValue
        {
            get { return (BitmapImage)GetValue(ImageSourceValueProperty); }
            set { SetValue(ImageSourceValueProperty, value); }
        }

        private void UpdateTextEditorFromImageSourceValue()
        {
            _stringValue.Value = ImageSourceAsString();
        }

        private void HandleValueChanged()
        {
            UpdateTextEditorFromImageSourceValue();
        }

        /// <summary>
        /// Identifies the <see cref="MixedText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MixedTextProperty =
            DependencyProperty.Register(
            "MixedText",
            typeof(string),
            typeof(ImageSourceEditor),
            new PropertyMetadata(string.Empty,
                (sender, e) =>
                {
                    var editor = sender as ImageSourceEditor;
                    if (editor != null)
                        editor.HandleMixedTextChanged();
                }));

        /// <summary>
        /// Gets or sets the text shown when the editor is in a mixed state.
        /// </summary>
        public string MixedText
        {
            get { return (string)GetValue(MixedTextProperty); }
            set { SetValue(MixedTextProperty, value); }
        }

        private void HandleMixedTextChanged()
        {
            // Forwards the mixed-state text to the MixedTextBox declared in the markup.
            _ImageSourceValue.MixedText = MixedText;
        }

        private string ImageSourceAsString()
        {
            if (ImageSourceValue == null)
                return string.Empty;
            // The default image counts as empty, so empty text and the default image map onto each
            // other in both directions.
            if (ImageSourceValue.UriSource.OriginalString == (string)(Resources["defaultImage"]))
                return string.Empty;
            return ImageSourceValue.UriSource.OriginalString;
        }

        private void OnStringValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // When the text already equals the image's string, as after HandleValueChanged pushed
            // it, nothing happens, which ends the round trip instead of rebuilding the image.
            if (_stringValue.Value != ImageSourceAsString())
            {
                if (string.IsNullOrEmpty(_stringValue.Value))
                {
                    // Empty text selects the default image from resources.
                    ImageSourceValue = new BitmapImage(new Uri((string)(Resources["defaultImage"]), UriKind.RelativeOrAbsolute));
                    return;
                }

                Uri webSource;
                if (Uri.TryCreate(_stringValue.Value, UriKind.Absolute, out webSource))
                {
                    // A file URI typed as text is not loaded; the text is reset to the current
                    // image's string, so local images arrive only through OnFileBrowse. Any other
                    // absolute URI, such as an http address, becomes a new image.
                    if (webSource.Scheme == "file")
                    {
                        UpdateTextEditorFromImageSourceValue();
                    }
                    else
                    {
                        ImageSourceValue = new BitmapImage(webSource);
                    }
                }
                else
                {
                    // Text that is not an absolute URI, such as a bare file name, is likewise
                    // reverted to the current image's string.
                    UpdateTextEditorFromImageSourceValue();
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageSourceEditor"/> class.
        /// </summary>
        public ImageSourceEditor()
        {
            InitializeComponent();

            _stringValue = new DataModel<string>();
            _stringValue.PropertyChanged += OnStringValueChanged;

            // The binding is two-way, so typing updates _stringValue, and writes from
            // HandleValueChanged appear in the text box.
            Binding newDataBinding = new Binding("Value");
            newDataBinding.Source = _stringValue;
            newDataBinding.Mode = BindingMode.TwoWay;
            _ImageSourceValue.SetBinding(MixedTextBox.StringValueProperty, newDataBinding);
        }

        private void OnFileBrowse(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = Resources["fileType"] + "(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";

            if (fileDialog.ShowDialog() == true)
            {
                Stream s = fileDialog.OpenFile();
                BitmapImage newValue = new BitmapImage();
                newValue.BeginInit();
                // OnLoad reads the whole stream during EndInit, which lets the stream be closed
                // after the image is assigned.
                newValue.CacheOption = BitmapCacheOption.OnLoad;
                newValue.StreamSource = s;
                // Because this is a bare file name, ImageSourceAsString shows it, but typing it
                // back in would be reverted since it is not an absolute URI.
                newValue.UriSource = new Uri(Path.GetFileName(fileDialog.FileName), UriKind.RelativeOrAbsolute); // For displaying selected filename
                newValue.EndInit();
                ImageSourceValue = newValue;
                s.Close();
            }
        }

        private void OnWebBrowse(object sender, RoutedEventArgs e)
        {
            Uri url = null;
            // Opens a blank page through the platform helper; nothing from that page is fed back
            // into the editor.
            if (Uri.TryCreate("about:blank", UriKind.Absolute, out url))
            {
                PlatformSupport.NavigateToUri(url);
            }
        }
    }
}
