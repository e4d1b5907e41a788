using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Represents an editor for <see cref="Uri" /> property values.
    /// </summary>
    public partial class UriEditor : UserControl
    {
        /// <summary>
        /// Identifies the <see cref="UriValue" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty UriValueProperty = DependencyProperty.Register(
            "UriValue",
            typeof(Uri),
            typeof(UriEditor),
            new PropertyMetadata((sender, e) =>
            {
                if (sender is UriEditor uriEditor)
                {
                    uriEditor.HandleValueChanged();
                }
            }));

        /// <summary>
        /// Identifies the <see cref="MixedText" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MixedTextProperty = DependencyProperty.Register(
            "MixedText",
            typeof(string),
            typeof(UriEditor),
            new PropertyMetadata(string.Empty, (sender, e) =>
            {
                if (sender is UriEditor uriEditor)
                {
                    uriEditor.HandleMixedTextChanged();
                }
            }));
            
        private readonly DataModel<string> _displayText;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UriEditor" /> class.
        /// </summary>
        public UriEditor()
        {
            InitializeComponent();

            _displayText = new DataModel<string>();
            _displayText.PropertyChanged += OnDisplayTextChanged;

            Binding binding = new Binding("Value")
            {
                Source = _displayText,
                Mode = BindingMode.TwoWay
            };
            // Two-way binding routes user edits into _displayText, where OnDisplayTextChanged
            // validates them.
            _UriValue.SetBinding(MixedTextBox.StringValueProperty, binding);
        }

        private void OnDisplayTextChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Guards against feedback: setting the text from UriValue raises this handler again,
            // and the equal strings stop it from writing UriValue back.
            if (_displayText.Value != UriValueToString())
            {
                // An empty or null text clears the value instead of failing to parse.
                if (string.IsNullOrEmpty(_displayText.Value))
                {
                    UriValue = null;
                }
                else if (Uri.TryCreate(_displayText.Value, UriKind.Absolute, out Uri newValue))
                {
                    UriValue = newValue;
                }
                else
                {
                    // Rejected text is replaced by the last valid value's text, so the box never
                    // keeps an unparsed entry.
                    UpdateStringDisplayFromValue();
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the field.
        /// </summary>
        public Uri UriValue
        {
            get
            {
                return (Uri)GetValue(UriValueProperty);
            }
            set
            {
                SetValue(UriValueProperty, value);
            }
        }

        /// <summary>
        /// Updates the editor UI in response to a change to <see cref="UriValue" />.
        /// </summary>
        public void HandleValueChanged()
        {
            UpdateStringDisplayFromValue();
        }

        private void UpdateStringDisplayFromValue()
        {
            _UriValue.StringValue = UriValueToString();
        }

        private string UriValueToString()
        {
            // A null value shows as an empty string, which matches the empty text that maps back
            // to null.
            return UriValue == null ? string.Empty : UriValue.AbsoluteUri;
        }

        /// <summary>
        /// Gets or sets the text passed on to the text box for mixed values.
        /// </summary>
        public string MixedText
        {
            get
            {
                return (string)GetValue(MixedTextProperty);
            }
            set
            {
                SetValue(MixedTextProperty, value);
            }
        }
        
        private void HandleMixedTextChanged()
        {
            _UriValue.MixedText = MixedText;
        }
    }
}
