using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A control that allows editing of a DoubleCollection.
    /// </summary>
    public partial class DoubleCollectionEditor : UserControl
    {
        /// <summary>
        ///  DependencyProperty for the DoubleCollectionValues
        /// </summary>
        public static readonly DependencyProperty DoubleCollectionValuesProperty =
            DependencyProperty.Register(
            "DoubleCollectionValues",
            typeof(string),
            typeof(DoubleCollectionEditor),
            new PropertyMetadata(
                delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
                {
                    // The static callback routes back to the instance, so any change to the
                    // property, including one from a binding, rewrites the text box.
                    DoubleCollectionEditor instance = sender as DoubleCollectionEditor;
                    if (instance != null)
                    {
                        instance.HandleValueChanged();
                    }
                }
            )
        );

        internal TextBox _DoubleCollectionValues;

        private bool _contentLoaded;

        /// <summary>
        /// Initializes a new instance of the DoubleCollectionEditor class.
        /// </summary>
        public DoubleCollectionEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the layout of this control.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("/NationalInstruments.PropertyEditing.Design;component/DoubleCollectionEditor.xaml", System.UriKind.Relative));
            _DoubleCollectionValues = (TextBox)FindName("_DoubleCollectionValues");
        }

        /// <summary>
        /// Gets or sets the DoubleCollectionValues.
        /// </summary>
        public string DoubleCollectionValues
        {
            get
            {
                return (string)GetValue(DoubleCollectionValuesProperty);
            }

            set
            {
                SetValue(DoubleCollectionValuesProperty, value);
            }
        }

        /// <summary>
        /// Called when the DoubleCollectionValues is updated.
        /// </summary>
        public void HandleValueChanged()
        {
            // A null value is shown as an empty box.
            if (DoubleCollectionValues == null)
            {
                _DoubleCollectionValues.Text = string.Empty;
                return;
            }

            _DoubleCollectionValues.Text = DoubleCollectionValues;
        }

        /// <summary>
        /// Called when the text box goes out of focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Contains the arguments.</param>
        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            // The text is pushed into the property only when focus leaves, so typing, Add and
            // Remove change the bound value only at that point.
            DoubleCollectionValues = _DoubleCollectionValues.Text;
        }

        /// <summary>
        /// Called when a value is added.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Contains the arguments.</param>
        private void OnAdd(object sender, RoutedEventArgs e)
        {
            string curText = _DoubleCollectionValues.Text;

            // The new entry is the last entry plus one, with two decimals in the current culture.
            // For example, "1.5\n2.25\n" gains "3.25\n", and an empty or unparsable last entry
            // gives "1.00".
            double lastValue = LastValue(curText); 
            string valueToAdd = string.Format(CultureInfo.CurrentCulture, "{0:F2}", lastValue + 1);

            // Text that already ends in a line break gets the value appended directly; otherwise a
            // line break is added first. Every added entry ends in "\n".
            if (curText.Length == 0 || curText[curText.Length - 1] == '\r' || curText[curText.Length - 1] == '\n')
            {
                curText = curText + valueToAdd + "\n";
            }
            else
            {
                curText = curText + Environment.NewLine + valueToAdd + "\n";
            }

            _DoubleCollectionValues.Text = curText;
            _DoubleCollectionValues.Focus();
        }

        /// <summary>
        /// Called when a value is removed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Contains the arguments.</param>
        private void OnRemove(object sender, RoutedEventArgs e)
        {
            string curText = _DoubleCollectionValues.Text;

            // Uses the same separators as DoubleCollectionToStringConverter.ConvertBack, so tokens
            // here match the values that converter produces.
            string[] values = curText.Split(new[] { ' ', '\t', '\r', '\n' });

            int lastIndex = values.Length - 1;
            // Skip trailing empty tokens so lastIndex lands on the last real entry. It is -1 when
            // the text is blank.
            while (lastIndex >= 0 && string.IsNullOrEmpty(values[lastIndex]))
            {
                lastIndex--;
            }

            StringBuilder updatedValues = new StringBuilder();
            // Stops before lastIndex, which drops the last entry, and rewrites the rest one per
            // line without empty tokens. For example, "1 2\n3\n" becomes "1\n2\n".
            for (int i = 0; i < lastIndex; i++)
            {
                if (!string.IsNullOrEmpty(values[i]))
                {
                    updatedValues.Append(values[i] + "\n");
                }
            }

            _DoubleCollectionValues.Text = updatedValues.ToString();
            _DoubleCollectionValues.Focus();
        }
        
        /// <summary>
        /// Returns the last value in a white-space delimited string.
        /// </summary>
        /// <param name="doubleCollection">The white-space delimited string.</param>
        /// <returns>The double.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private double LastValue(string doubleCollection)
        {
            // Split() with no arguments splits on any white space. Only one trailing empty token
            // is skipped, so text ending in two white-space characters yields 0.
            string[] tokens = doubleCollection.Split();
            if (tokens.Length > 0)
            {
                string value = tokens[tokens.Length - 1];
                if (string.IsNullOrEmpty(value) && tokens.Length > 1)
                {
                    value = tokens[tokens.Length - 2];
                }

                double result = 0;
                if (double.TryParse(value, out result))
                {
                    return result;
                }
            }

            return 0;
        }
    }
}
