using NationalInstruments.Core;

// Written new (declared in no part): the view model of a palette's list of items, from its users (the docked palette,
// palette control and context palette view models: the category shown, whether it is the docked palette's, and whether
// the items show as a list or as a grid of icons, which sets the palette's height).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The list view of a palette: a service of the palette's view model (found through its QueryService).
    /// </summary>
    public interface IPaletteListView
    {
        /// <summary>Gets or sets the category whose items are shown.</summary>
        IPaletteItemViewModel SelectedCategory { get; set; }

        /// <summary>Gets or sets whether the items show as a list (with names) rather than a grid of icons.</summary>
        bool IsListView { get; set; }
    }

    /// <summary>
    /// The view model of the list of a palette category's items.
    /// </summary>
    public class PaletteListView : ViewModelBase, IPaletteListView
    {
        private IPaletteItemViewModel _selectedCategory;
        private bool _isListView;
        private bool _isForDockedPalette;

        /// <inheritdoc />
        public IPaletteItemViewModel SelectedCategory
        {
            get { return _selectedCategory; }
            set
            {
                if (_selectedCategory != value)
                {
                    _selectedCategory = value;
                    NotifyPropertyChanged(nameof(SelectedCategory));
                }
            }
        }

        /// <inheritdoc />
        public bool IsListView
        {
            get { return _isListView; }
            set
            {
                if (_isListView != value)
                {
                    _isListView = value;
                    NotifyPropertyChanged(nameof(IsListView));
                }
            }
        }

        /// <summary>Gets or sets whether the list belongs to the docked palette (rather than a context palette).</summary>
        public bool IsForDockedPalette
        {
            get { return _isForDockedPalette; }
            set
            {
                if (_isForDockedPalette != value)
                {
                    _isForDockedPalette = value;
                    NotifyPropertyChanged(nameof(IsForDockedPalette));
                }
            }
        }

        /// <summary>Switches between the list and the grid of icons.</summary>
        public void ToggleListView()
        {
            IsListView = !IsListView;
        }
    }
}
