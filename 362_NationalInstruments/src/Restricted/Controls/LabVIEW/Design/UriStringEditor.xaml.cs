using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Windows.Input;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Interaction logic for UriStringEditor.xaml
    /// </summary>
    public partial class UriStringEditor : UserControl
    {
        /// <summary>
        /// The text box binds to this model rather than straight to UriString, so typed text can be
        /// checked before it reaches the property.
        /// </summary>
        private DataModel<string> _textDataModel;
        /// <summary>
        /// The value restored when Escape is pressed; it is updated on focus and after Return.
        /// </summary>
        private String _preEditText;

        #region Dependency Properties

        /// <summary>
        /// UriString Dependency property
        /// </summary>
        public static readonly DependencyProperty UriStringProperty =
            DependencyProperty.Register("UriString", typeof(String), typeof(UriStringEditor),
            new PropertyMetadata(
                (sender, e) =>
                {
                    var editor = sender as UriStringEditor;
                    if (editor != null)
                    {
                        editor.OnUriStringChanged();
                    }
                }));

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the UriStringEditor
        /// </summary>
        public UriStringEditor()
        {
            InitializeComponent();

            _textDataModel = new DataModel<String>();
            _textDataModel.PropertyChanged += OnDataModelValueChanged;

            // Set up binding from the DataModel to the TextBox
            var textBinding = new Binding("Value");
            textBinding.Source = _textDataModel;
            textBinding.Mode = BindingMode.TwoWay;
            _editor.SetBinding(TextBox.TextProperty, textBinding);
        }
        #endregion

        #region Private Methods

        private void OnDataModelValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Unhooked while the handler writes the model back, so the write cannot re-enter
                // this method; the finally block always hooks it again.
                _textDataModel.PropertyChanged -= OnDataModelValueChanged;
                // Equal text means the change came from UriString itself, and nothing needs to be
                // done.
                if (_textDataModel.Value != UriString)
                {
                    String newURI;
                    if (!TryGetUriString(_textDataModel.Value, out newURI))
                    {
                        // Update the "URL" text box back to the current URL, as the input is illegal.
                        _textDataModel.Value = UriString;
                    }
                    else
                    {
                        // The URL now points from def.aaa.bbb.ccc to http://def.aaa.bbb.ccc
                        _textDataModel.Value = newURI;
                        // UriString is set only after the model holds the normalized text, so
                        // OnUriStringChanged writes the same value back.
                        UriString = newURI;
                    }
                }
            }
            finally
            {
                _textDataModel.PropertyChanged -= OnDataModelValueChanged;
                _textDataModel.PropertyChanged += OnDataModelValueChanged;
            }
        }

        private static bool IsSafeScheme(String scheme)
        {
            // This list comes from IE AllowedSchemes
            if ((scheme == "http") ||
                (scheme == "https") ||
                (scheme == "mailto") ||
                (scheme == "mms"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Return a URL to be stored according to the string the user typed in the text box
        /// </summary>
        public static bool TryGetUriString(string url, out string uriString)
        {
            Uri createdUri;
            // On failure the out value is the empty string and the stored URI is left as it was by
            // the caller.
            if (NavigationUriHelpers.TryBuildNavigationUri(url, out createdUri))
            {
                uriString = createdUri.ToString();
                return true;
            }
            uriString = string.Empty;
            return false;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The URI.
        /// </summary>
        public String UriString
        {
            get
            {
                return (String)GetValue(UriStringProperty);
            }
            set
            {
                SetValue(UriStringProperty, value);
            }
        }

        private void OnUriStringChanged()
        {
            // Unhooked so that pushing the new property value into the text box is not run back
            // through validation.
            _textDataModel.PropertyChanged -= OnDataModelValueChanged;
            _textDataModel.Value = UriString;
            _textDataModel.PropertyChanged += OnDataModelValueChanged;
        }

        #endregion

        private void OnEditorGotFocus(object sender, RoutedEventArgs e)
        {
            _preEditText = UriString;
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Setting Text goes through the two-way binding, so the restored text still
                // reaches the data model.
                _editor.Text = _preEditText;
            }
            else if (e.Key == Key.Return)
            {
                // The typed text is passed to the data model, which validates it and sets
                // UriString when it is legal.
                _textDataModel.Value = _editor.Text;
                _preEditText = UriString;
            }
        }
    }
}
