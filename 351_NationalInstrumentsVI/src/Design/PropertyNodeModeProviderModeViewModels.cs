using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ActivePropertyViewModelBase provides framework for the
    /// DataTemplates for the ActiveProperty's ComboBox.ItemContainerStyle
    /// </summary>
    public class ActivePropertyViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Mouse-Over action for this ViewModel
        /// </summary>
        public Action<ActivePropertyViewModelBase, bool> MouseOverAction { get; set; }

        /// <summary>
        /// MouseOverCommand is bound to by the MouseOverBehavior.
        /// Please see <see cref="MouseOverBehavior"/> for more info.
        /// </summary>
        public ICommand MouseOverCommand
        {
            get
            {
                // A new RelayCommand is built on every read, so bindings get distinct instances;
                // it captures this object, not the action, so a later change to MouseOverAction is
                // still seen.
                return new RelayCommand(
                    delegate(object parameter) { DelegateHelpers.InvokeIfNotNull(MouseOverAction, this, (bool)parameter); });
            }
        }

        /// <summary>
        /// Notifies observers (typically a view through a binding) when the value of a property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Calls any subscriber to the PropertyChanged event with the appropriate parameter
        /// </summary>
        /// <param name="propertyName">The name of the property that is being updated</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the event to the null-conditional call avoids a race if the last handler
            // detaches between check and invoke.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Provides view specific information of ActiveProperty FilterMenuItems
    /// </summary>
    public class PropertyNodeFilterMenuItemViewModel : ActivePropertyViewModelBase
    {
        /// <summary>
        /// Backing field so the setter can skip notification when the text is unchanged.
        /// </summary>
        private string _text;
        /// <summary>
        /// Created lazily by MenuItems, so items that never get submenus allocate no collection.
        /// </summary>
        private ObservableCollection<PropertyNodeFilterMenuItemViewModel> _menuItems;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="text">Display name</param>
        /// <param name="id">Filter Identifier</param>
        /// <param name="command">Command to be bound to clicking the menu item</param>
        public PropertyNodeFilterMenuItemViewModel(string text, string id, ICommand command)
        {
            Identifier = id;
            Command = command;
            // Set on the field, not through Text, so construction raises no PropertyChanged.
            _text = text;
        }

        /// <summary>
        /// Filter Identifier
        /// </summary>
        public string Identifier { get; private set; }

        /// <summary>
        /// Command to be bound to clicking the menu item
        /// </summary>
        public ICommand Command { get; private set; }

        /// <summary>
        /// This determines whether to suppress the menu close behavior when moving the mouse over this submenu. 
        /// This needs to be set on any items that open a menu or a submenu, otherwise moving the mouse from the
        /// parent item into the submenu will immediately close the submenu.
        /// </summary>
        public bool IsSubmenuOpen { get; set; }

        /// <summary>
        /// Display name
        /// </summary>
        public string Text
        {
            get
            {
               return _text;
            }
            set
            {
                // Raising only on a real change keeps bindings from refreshing needlessly.
                if (_text != value)
                {
                    _text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// This will add the ability to display submenus on this menu item.
        /// </summary>
        public ObservableCollection<PropertyNodeFilterMenuItemViewModel> MenuItems
        {
            get
            {
                // The getter never returns null; the first read creates an empty collection and
                // later reads return the same one.
                return _menuItems ?? (_menuItems = new ObservableCollection<PropertyNodeFilterMenuItemViewModel>());
            }
        }
    }

    /// <summary>
    /// Provides view specific information of ActiveProperty SubItem modes.
    /// SubItem modes are exclusive to a single property and are directly represented in the ActiveProperty.ComboBox.
    /// </summary>
    public class ActivePropertyModeViewModel : ActivePropertyViewModelBase
    {
        private bool _isEnabled;
        private string _text;
        private string _selectionBoxText;
        
        /// <summary>
        /// ActivePropertyModeViewModel constructor
        /// </summary>
        /// <param name="mode"><see cref="ActivePropertyMode"/> for this ViewModel</param>
        /// <param name="enabled">Whether this SubItem is enabled</param>
        public ActivePropertyModeViewModel(ActivePropertyMode mode, bool enabled)
        {
            Mode = mode;
            // Field set directly so the constructor raises no IsEnabled change.
            _isEnabled = enabled;
        }

        /// <summary>
        /// The <see cref="ActivePropertyMode"/> this ViewModel represents
        /// </summary>
        public ActivePropertyMode Mode { get; private set; }

        /// <summary>
        /// Whether this SubItem is enabled
        /// </summary>
        public bool IsEnabled 
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                // Only a real change raises IsEnabled, so repeated sets of the same value stay
                // silent.
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Name displayed in the ActiveProperty. Text is displayed in the ComboBox.DropDown.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // Ordinal string comparison; a null to empty change still counts as a change and
                // is raised.
                if (value != _text)
                {
                    _text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// Name displayed in the ActiveProperty.SelectionBox
        /// </summary>
        public string SelectionBoxText
        {
            get
            {
                return _selectionBoxText;
            }
            set
            {
                // Kept separate from Text because the selection box and the drop-down show
                // different names.
                if (value != _selectionBoxText)
                {
                    _selectionBoxText = value;
                    OnPropertyChanged("SelectionBoxText");
                }
            }
        }
    }

    /// <summary>
    /// Provides view specific information of ActiveProperty sub items.
    /// Sub items are separate nodes, such as strings in the Build Array function.
    /// </summary>
    public class SubItemViewModel : ActivePropertyViewModelBase
    {
        private bool _isSelected;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="subItem">SubItem represented by this ViewModel</param>
        /// <param name="selected">Whether it's selected</param>
        public SubItemViewModel(string subItem, bool selected)
        {
            SubItem = subItem;
            // Written to the field so construction raises no IsSelected change.
            _isSelected = selected;
        }

        /// <summary>
        /// Whether this item is selected.
        /// From a UI point of view, this is used as the same way as a ToggleButton.
        /// This is because SubItems are toggled on/off by selecting them.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Toggling raises IsSelected once per real flip, which keeps a ToggleButton-style
                // binding in step.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// This <see cref="SubItem"/>'s identifier
        /// </summary>
        public string SubItem { get; private set; }
    }
}
