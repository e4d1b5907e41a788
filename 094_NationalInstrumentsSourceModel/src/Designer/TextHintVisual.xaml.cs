using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A miscellaneous visual for displaying an explanation or description of something in the designer.
    /// For example, the explanation of why a node can't be moved or inserted.
    /// </summary>
    public partial class TextHintVisual : Grid
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="TextHintVisual"/> class.
        /// </summary>
        public TextHintVisual()
        {
            // InitializeComponent must run before Hint is used, because it creates the _text block
            // that Hint reads and writes.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the text displayed in the visual.
        /// </summary>
        public string Hint
        {
            get { return _text.Text; }
            // The hint is held only by the TextBlock, so setting null leaves the visual showing no
            // text.
            set { _text.Text = value; }
        }
    }
}
