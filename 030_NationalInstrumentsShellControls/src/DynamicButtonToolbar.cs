using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Displays a series of <see cref="DropDownButtonItem"/> instances
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Toolbar", Justification = "TODO")]
    public partial class DynamicButtonToolbar : UserControl
    {
        private readonly DynamicButtonToolbarViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicButtonToolbar"/> class.
        /// </summary>
        public DynamicButtonToolbar()
        {
            InitializeComponent();
            // The view model is created after InitializeComponent. Both properties below forward
            // to it, so it must exist before any of them is set.
            _viewModel = new DynamicButtonToolbarViewModel();

            // Bindings in the XAML resolve against the view model, not against this control.
            DataContext = _viewModel;
        }

        /// <summary>
        /// Gets or sets the orientation to use when laying out toolbar arrangement.
        /// </summary>
        public Orientation Orientation
        {
            get { return _viewModel.Orientation; }
            set { _viewModel.Orientation = value; }
        }

        /// <summary>
        /// Gets or sets the collection of items representing the button collection
        /// to show.
        /// </summary>
        public System.Collections.Generic.IEnumerable<RibbonCommandInstance> ButtonItems
        {
            get { return _viewModel.ButtonItems; }
            // Plain CLR properties, not dependency properties, so they cannot be binding targets
            // in XAML. Setting ButtonItems copies the items into the view model's collection.
            set { _viewModel.ButtonItems = value; }
        }
    }
}
