using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Design.ContextPalette
{
    /// <summary>
    /// Drives a palette view that browses branches and keeps a breadcrumb trail back toward the
    /// root.
    /// </summary>
    public class ContextPaletteControlViewModel : ViewModelBase
    {
        private IPaletteItemViewModel _current;
        
        /// <summary>
        /// The <see cref="ContextPaletteControlViewModel"/> constructor.
        /// </summary>
        public ContextPaletteControlViewModel()
        {
            BreadcrumbTrail = new ObservableCollection<IPaletteItemViewModel>();

            Navigate = new RelayCommand(
                (object x) =>
                {
                    var vm = x as IPaletteItemViewModel;
                    // Leaf items and non-palette arguments are ignored, so navigation only lands
                    // on branches.
                    if (vm != null && vm.IsBranch)
                    {
                        // navigate to the node pressed and generate the breadcrumb trail
                        Current = vm;
                        // The trail is rebuilt from the target each time rather than appended, so
                        // jumping several levels stays consistent.
                        BreadcrumbTrail.Clear();
                        // Trail order is nearest parent first, so index zero is always the
                        // immediate parent.
                        BreadcrumbTrail.AddRange(GetBreadcrumbTrailFromVm(vm));
                        if (AlternateRoot != null)
                        {
                            // The alternate root goes last, after the real ancestors, as the
                            // farthest crumb.
                            BreadcrumbTrail.Add(AlternateRoot);
                        }
                    }
                });

            GoToParent = new RelayCommand(
                (object x) =>
                {
                    // Index zero is the nearest parent; an empty trail means the current item has
                    // no recorded parent.
                    var firstElement = BreadcrumbTrail.FirstOrDefault();
                    if (firstElement != null)
                    {
                        // if there is a parent navigate to that and update the trail
                        Navigate.Execute(firstElement);
                    }
                    else
                    {
                        // navigate to the root
                        Current = Root;
                    }
                });
        }

        internal IPaletteItemViewModel Root { get; set; }

        internal IPaletteItemViewModel AlternateRoot { get; set; }

        public ObservableCollection<IPaletteItemViewModel> BreadcrumbTrail { get; private set; }

        public const string CurrentPropertyName = nameof(Current);
        public IPaletteItemViewModel Current
        {
            get { return _current; }
            internal set
            {
                // Equal assignments raise no notifications.
                if (_current != value)
                {
                    _current = value;
                    NotifyPropertyChanged(CurrentPropertyName);
                    // IsAtRoot depends on Current, so it is re-announced with every change.
                    NotifyPropertyChanged(IsAtRootPropertyName);
                }
            }
        }

        public bool IsAtRoot
        {
            // Compares by reference against Root; a null Current equals a null Root.
            get { return Current == Root; }
        }

        public RelayCommand Navigate { get; private set; }

        private PaletteListView _listView = new PaletteListView();

        /// <summary>Gets or sets the list view of the current category's items (the designer's context palette sets its
        /// height by whether it shows a list or a grid).</summary>
        public PaletteListView ListView
        {
            get { return _listView; }
            set
            {
                if (_listView != value)
                {
                    _listView = value;
                    NotifyPropertyChanged(nameof(ListView));
                }
            }
        }

        public RelayCommand GoToParent { get; private set; }

        public const string IsAtRootPropertyName = nameof(IsAtRoot);

        private static IEnumerable<IPaletteItemViewModel> GetBreadcrumbTrailFromVm(IPaletteItemViewModel viewModel)
        {
            // Stops at an item with no parent, so the root item itself is never yielded.
            while (viewModel != null && viewModel.Parent != null)
            {
                //return the parent first since the enumeration starts 1 away from the root vm.
                yield return viewModel.Parent;
                viewModel = viewModel.Parent;
            }
        }
    }
}
