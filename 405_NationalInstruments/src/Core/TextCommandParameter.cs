namespace NationalInstruments.Core
{
    // Written new (no part holds it): the parameter of the commands shown as text (the configuration pane's name and
    // type boxes, the menu editor's item name), with the members their callers use.

    /// <summary>
    /// A command parameter that carries a text, and whether the text is shown in italics (a placeholder such as the
    /// count of several selected items rather than a name).
    /// </summary>
    public partial class TextCommandParameter : ValueCommandParameter
    {
        private bool _italicize;
        private System.Windows.FontWeight _fontWeight = System.Windows.FontWeights.Normal;
        private System.Windows.Media.Brush _brush;

        /// <summary>Initializes a new instance of the <see cref="TextCommandParameter"/> class.</summary>
        public TextCommandParameter()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="TextCommandParameter"/> class from a command.</summary>
        /// <param name="baseCommand">The command the parameter presents.</param>
        public TextCommandParameter(ICommandEx baseCommand)
            : base(baseCommand)
        {
        }

        /// <summary>Gets or sets the text: a typed view of <see cref="ValueCommandParameter.Value"/>.</summary>
        public string Text
        {
            get { return Value as string; }
            set { Value = value; }
        }

        /// <summary>Gets or sets whether the text is shown in italics.</summary>
        public bool Italicize
        {
            get
            {
                return _italicize;
            }

            set
            {
                if (_italicize != value)
                {
                    _italicize = value;
                    OnPropertyChanged(nameof(Italicize));
                }
            }
        }

        /// <summary>Gets or sets the weight the text is shown with (normal by default).</summary>
        public System.Windows.FontWeight FontWeight
        {
            get
            {
                return _fontWeight;
            }

            set
            {
                if (_fontWeight != value)
                {
                    _fontWeight = value;
                    OnPropertyChanged(nameof(FontWeight));
                }
            }
        }

        /// <summary>Gets or sets the brush the text is drawn with, or null for the default one.</summary>
        public System.Windows.Media.Brush Brush
        {
            get
            {
                return _brush;
            }

            set
            {
                if (_brush != value)
                {
                    _brush = value;
                    OnPropertyChanged(nameof(Brush));
                }
            }
        }

        /// <summary>Gets the text of a parameter that is a <see cref="TextCommandParameter"/>, else null.</summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The text.</returns>
        public static string GetText(ICommandParameter parameter)
        {
            return (parameter as TextCommandParameter)?.Text;
        }

        /// <summary>Sets the text of a parameter that is a <see cref="TextCommandParameter"/>; other parameters are left alone.</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="text">The text.</param>
        public static void SetText(ICommandParameter parameter, string text)
        {
            if (parameter is TextCommandParameter textParameter)
            {
                textParameter.Text = text;
            }
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Value))
            {
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <inheritdoc />
        protected override void Initialize(ICommandParameter commandParameter)
        {
            base.Initialize(commandParameter);
            if (commandParameter is TextCommandParameter textParameter)
            {
                Text = textParameter.Text;
                Italicize = textParameter.Italicize;
                FontWeight = textParameter.FontWeight;
            }
        }

        /// <inheritdoc />
        public override void Reset()
        {
            base.Reset();
            Text = null;
            Italicize = false;
            FontWeight = System.Windows.FontWeights.Normal;
        }
    }
}
