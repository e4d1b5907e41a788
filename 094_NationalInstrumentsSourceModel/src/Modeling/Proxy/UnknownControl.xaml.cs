using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A UserControl which displayes text representing an unknown object.
    /// </summary>
    public partial class UnknownControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownControl"/> class.
        /// </summary>
        public UnknownControl()
        {
            // InitializeComponent loads the paired markup, which declares no content of its own.
            InitializeComponent();
        }
    }
}
