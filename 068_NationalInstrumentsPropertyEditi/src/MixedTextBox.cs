using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Simple text box that displays different text when in a mixed state.
    /// </summary>
    [TemplatePart(Name = TextBoxName, Type = typeof(MixedExtendedTextBox))]
    public class MixedTextBox : Control
    {
        /// <summary>
        /// Identifies the <see cref="IsMixed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMixedProperty =
            DependencyProperty.Register(
            "IsMixed",
            typeof(bool),
            typeof(MixedTextBox),
            new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="MixedText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MixedTextProperty =
            DependencyProperty.Register(
            "MixedText",
            typeof(string),
            typeof(MixedTextBox),
            new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the <see cref="StringValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StringValueProperty =
            DependencyProperty.Register(
            "StringValue",
            typeof(string),
            typeof(MixedTextBox),
            new PropertyMetadata(string.Empty,
                (sender, e) =>
                {
                    // Callbacks from any sender that is not a MixedTextBox are ignored.
                    var editor = sender as MixedTextBox;
                    if (editor != null)
                        editor.OnStringValueChanged();
                }));

        /// <summary> 
        /// Gets or sets whether the property editor data is mixed in it's current
        /// context.
        /// </summary>
        public bool IsMixed
        {
            get { return (bool)GetValue(IsMixedProperty); }
            set { SetValue(IsMixedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the string value that will be displayed when the
        /// <see cref="IsMixed"/> value is true.
        /// </summary>
        public string MixedText
        {
            get { return (string)GetValue(MixedTextProperty); }
            set { SetValue(MixedTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the string value stored in this editor. Note: Using this property
        /// instead of the regular Text property will allow MixedTextBox to display the
        /// <see cref="MixedText"/> string when in a mixed state and allows
        /// the user to enter a string value that is different than the initial string avalue 
        /// displayed when in as mixed state.
        /// </summary>
        public string StringValue
        {
            get { return (string)GetValue(StringValueProperty); }
            set { SetValue(StringValueProperty, value); }
        }

        /// <summary>
        /// Sits between StringValue and the template text box. The text box binds to this model,
        /// not to StringValue, and its display passes through ValueToStringDisplayConverter.
        /// </summary>
        readonly DataModel<string> _stringData;
        MixedExtendedTextBox _textBox;
        private const string TextBoxName = "PART_TextBox";

        /// <summary>
        /// Changes flow both ways: StringValue sets _stringData, which raises this handler. The
        /// inequality check ends that round trip instead of writing StringValue again.
        /// </summary>
        private void OnStringDataChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_stringData.Value != StringValue)
            {
                StringValue = _stringData.Value;
            }
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a 
        /// rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. 
        /// In simplest terms, this means the method is called just before a UI 
        /// element displays in an application. For more information, 
        /// see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template part is optional. If it is missing or of another type, no text box is
            // bound, but StringValue and _stringData still stay in step.
            _textBox = GetTemplateChild(TextBoxName) as MixedExtendedTextBox;
            if (_textBox != null)
            {
                Binding newDataBinding = new Binding("Value");
                newDataBinding.Source = _stringData;
                newDataBinding.Mode = BindingMode.TwoWay;
                newDataBinding.Converter = new ValueToStringDisplayConverter();
                _textBox.SetBinding(TextBox.TextProperty, newDataBinding);
            }
        }

        private void OnStringValueChanged()
        {
            // Writing here updates the bound text box through the two-way binding.
            _stringData.Value = StringValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MixedTextBox"/> class.
        /// </summary>
        public MixedTextBox()
        {
            // Points template lookup at the default style for MixedTextBox. Without a matching
            // style, no PART_TextBox is found.
            DefaultStyleKey = typeof(MixedTextBox);
            _stringData = new DataModel<string>();
            _stringData.PropertyChanged += OnStringDataChanged;
        }
    }
}
