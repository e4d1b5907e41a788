using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.PropertyEditing.Design;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Interaction logic for UriStringEditor.xaml
    /// </summary>
    public partial class UriStringEditor : UserControl
    {
        /// <summary>
        /// Backing model for the editor's StringValue binding; edits arrive here before being
        /// checked against UriString.
        /// </summary>
        DataModel<string> _textDataModel;

        // This member is used to store the value that is in the editor before the edit begins
        // It is necessary if the end-user wants to cancel editing before pressing escape
        string _preEditText;

        public UriStringEditor()
        {
            // Required to initialize variables
            InitializeComponent();

            _textDataModel = new DataModel<string>();
            // Subscribe before binding so that text typed into the editor is validated through
            // OnDataModelValueChanged.
            _textDataModel.PropertyChanged += OnDataModelValueChanged;
            Binding propBinding = new Binding("Value");
            propBinding.Source = _textDataModel;
            propBinding.Mode = BindingMode.TwoWay;
            // Two-way binding: typing updates _textDataModel.Value, and setting Value updates the
            // shown text.
            _editor.SetBinding(MixedTextBox.StringValueProperty, propBinding);
        }

        private void OnDataModelValueChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Unhooked while the model is rewritten below, so that setting Value here does not
                // re-enter this handler; the finally block always rehooks it.
                _textDataModel.PropertyChanged -= OnDataModelValueChanged;

                // Equal text needs no work, which also stops the echo from OnUriStringChanged
                // being processed again.
                if (_textDataModel.Value != UriString)
                {
                    string uriString;
                    if (TryGetUriString(_textDataModel.Value, out uriString))
                    {
                        // The normalized form is written back so the editor shows exactly what
                        // UriString will hold.
                        _textDataModel.Value = uriString;
                        UriString = uriString;
                    }
                    else
                        _textDataModel.Value = UriString;
                }
            }
            finally
            {
                _textDataModel.PropertyChanged -= OnDataModelValueChanged;
                _textDataModel.PropertyChanged += OnDataModelValueChanged;
            }
        }

        /// <summary>
        /// Returns true if the specified scheme is in a white list used for URI navigation bar,
        /// false otherwise. The white list includes: "http", "https", "mailto" and "mms" 
        /// </summary>
        /// <param name="scheme">the specified scheme.</param>
        /// <returns>true if the scheme if safe, false otherwise</returns>
        private static bool IsSafeScheme(string scheme)
        {
            switch (scheme)
            {
                case "http":
                case "https":
                case "mailto":
                case "mms":
                    return true;
                default : 
                    return false;
            }
        }

        /// <summary>
        /// Determines if a given path is within the allowed white list, and produces a URI.
        /// </summary>
        /// <param name="url">The string which may contain a URL.</param>
        /// <param name="uriString">returns the url after it has been parsed against a white list of allowed URI schemes.</param>
        /// <returns>True if the url is well formed and within the white list of allowabled URI schemes.</returns>
        public static bool TryGetUriString(string url, out string uriString)
        {
            Uri newUri;
            // Success yields the string form of the built Uri, which may differ from the input
            // text; on failure the out value is the empty string, never null.
            if (NavigationUriHelpers.TryBuildNavigationUri(url, out newUri))
            {
                uriString = newUri.ToString();
                return true;
            }

            uriString = string.Empty;
            return false;
        }

        /// <summary>
        /// Gets or sets the uri string.
        /// </summary>
        /// <value>The uri string.</value>
        public string UriString
        {
            get { return (string)GetValue(UriStringProperty); }
            set { SetValue(UriStringProperty, value); }
        }

        // Using a DependencyProperty as the backing store for UriString.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty UriStringProperty =
            DependencyProperty.Register("UriString",
            typeof(string),
            typeof(UriStringEditor),
            new PropertyMetadata(
                new PropertyChangedCallback((sender, e) =>
                {
                    UriStringEditor editor = sender as UriStringEditor;
                    if (editor != null)
                        editor.OnUriStringChanged();
                })));


        /// <summary>
        /// Pushes an outside change of UriString into the editor without running the validation
        /// handler.
        /// </summary>
        private void OnUriStringChanged()
        {
            _textDataModel.PropertyChanged -= OnDataModelValueChanged;
            _textDataModel.Value = UriString;
            _textDataModel.PropertyChanged += OnDataModelValueChanged;
        }

        // ensures the pre-edit text is available to be used for rollback later
        private void OnEditorGotFocus(object sender, RoutedEventArgs e)
        {
            // Captured on each focus so Escape restores the value from the start of this edit
            // session.
            _preEditText = UriString;
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                //  rollback on ESC 
                case Key.Escape:
                    // Only the editor text is restored; UriString is not set here, and the binding
                    // carries the text to the model.
                    _editor.StringValue = _preEditText;
                    break;

                // commit edits on ENTER
                case Key.Enter:
                    // Assigning UriString raises OnUriStringChanged, which copies the value back
                    // into the model.
                    UriString = _editor.StringValue;
                    // Reset so that a later Escape returns to the committed value rather than the
                    // one from before focus.
                    _preEditText = UriString;
                    break;
            }
        }
    }
}
