using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
    /// <summary>
    /// Wraps one DependencyObject. Parent and Children build new wrappers on every access, so
    /// compare wrappers with IsElement, not by reference.
    /// </summary>
    public class VisualTreeElementViewModel : DependencyObject, ITreeElementViewModel
    {
        /// <summary>
        /// Being a dependency property, assigning CollectedStats notifies bindings. ComputeStats
        /// replaces the whole collection instead of editing it.
        /// </summary>
        public static readonly DependencyProperty CollectedStatsProperty =
            DependencyProperty.Register("CollectedStats",
                typeof(ObservableCollection<TreeElementViewModelStats>),
                typeof(ITreeElementViewModel), null);

        /// <summary>
        /// These labels are added in ComputeStats in the order of the VisualStats members that
        /// index them.
        /// </summary>
        private const string TreeSize = "Tree Size:";
        private const string NoncollapsedTreeSize = "Non-collapsed Tree Size:";
        private const string NumberOfPanels = "# Panels:";
        private const string NumberOfControls = "# Controls:";
        private const string NumberOfShapes = "# Shapes:";

        private DependencyObject _element;

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
             "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element"></param>
        public VisualTreeElementViewModel(DependencyObject element)
        {
            _element = element;
        }

        /// <summary>
        /// Gets the element.
        /// </summary>
        public object Element
        {
            get { return _element; }
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        public ITreeElementViewModel Parent
        {
            get
            {
                if (_element == null)
                {
                    return null;
                }

                // At the root GetParent returns null, and so does this.
                var parent = VisualTreeHelper.GetParent(_element);
                return parent == null ? null : new VisualTreeElementViewModel(parent);
            }
        }

        /// <summary>
        /// Gets the children.
        /// </summary>
        public ObservableCollection<ITreeElementViewModel> Children
        {
            get
            {
                var children = new ObservableCollection<ITreeElementViewModel>();
                if (_element != null)
                {
                    // The list is rebuilt on every read and reflects the live tree at that moment.
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(_element); i++)
                    {
                        children.Add(new VisualTreeElementViewModel
                           (VisualTreeHelper.GetChild(_element, i)));
                    }
                }

                return children;
            }
        }

        /// <summary>
        /// Determines whether the specified element query is
        /// certain object. Used for quick comparisons to specific
        /// elements
        /// </summary>
        /// <param name="elementQuery"></param>
        /// <returns>
        /// 	<c>true</c> if the specified element query is element; otherwise, <c>false</c>.
        /// </returns>
        public bool IsElement(object elementQuery)
        {
            // Reference equality: true only for the same instance, or when both are null.
            return _element == elementQuery;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                var name = string.Empty;
                if (_element != null)
                {
                    string variableName = _element.GetType().Name;
                    var element = _element as FrameworkElement;
                    if (element != null && !string.IsNullOrEmpty(element.Name))
                    {
                        // For a Grid named LayoutRoot this gives "Grid (LayoutRoot)". An unnamed
                        // Grid gives just "Grid".
                        name = string.Format(CultureInfo.InvariantCulture, "{0} ({1})",
                            variableName, element.Name);
                    }
                    else
                    {
                        name = variableName;
                    }
                }

                return name;
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the given property name.
        /// </summary>
        /// <param name="name"></param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
             Justification = "TODO")]
        private void NotifyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Compute the statistics of the tree
        /// </summary>
        /// <param name="parent">The parent dependency object.</param>
        /// <param name="stats">The stats.</param>
        /// <param name="collapsedTree">if set to <c>true</c> [collapsed tree].</param>
        private void ComputeStatsHelper(DependencyObject parent,
            ObservableCollection<TreeElementViewModelStats> stats, bool collapsedTree = false)
        {
            var shouldCollapse = false;
            var element = parent as FrameworkElement;
            // Any visibility other than Visible marks this node, and through the flag passed down,
            // all of its descendants as collapsed.
            if (element != null && element.Visibility != Visibility.Visible)
            {
                shouldCollapse = true;
            }

            // Once true it stays true for the whole subtree, even where a descendant is itself
            // Visible.
            collapsedTree |= shouldCollapse;

            // Indexes by enum value, which relies on the order of the list built in ComputeStats.
            stats[(int)VisualStats.Tree_Size].Value++;

            if (!collapsedTree)
            {
                stats[(int)VisualStats.Noncollapsed_Tree_size].Value++;
            }

            // The kind counters are independent of each other, so their sum need not equal Tree
            // Size.
            if (parent is Panel)
            {
                stats[(int)VisualStats.Panels].Value++;
            }

            if (parent is Control)
            {
                stats[(int)VisualStats.Controls].Value++;
            }

            if (parent is Shape)
            {
                stats[(int)VisualStats.Shapes].Value++;
            }
            //Compute the statists across the children.
            var children = UIHelpers.GetChildren(parent);
            // Recursion depth equals tree depth.
            foreach (DependencyObject child in children)
            {
                ComputeStatsHelper(child, stats, collapsedTree);
            }
        }

        /// <summary>
        /// Computes the stats of the tree.
        /// </summary>
        public void ComputeStats()
        {
            // The order must match VisualStats (0 Tree Size through 4 Shapes). Example: a Grid
            // holding a Rectangle and a collapsed StackPanel with one Rectangle gives Tree Size 4,
            // Non-collapsed 2, Panels 2, Shapes 2.
            ObservableCollection<TreeElementViewModelStats> stats = new ObservableCollection<TreeElementViewModelStats>
            {
                new TreeElementViewModelStats(TreeSize, 0),
                new TreeElementViewModelStats(NoncollapsedTreeSize, 0),
                new TreeElementViewModelStats(NumberOfPanels, 0),
                new TreeElementViewModelStats(NumberOfControls, 0),
                new TreeElementViewModelStats(NumberOfShapes, 0)
            };

            // With no element all counts stay zero, but CollectedStats is still replaced.
            if (_element != null)
            {
                ComputeStatsHelper(_element, stats);
            }

            CollectedStats = stats;
        }

        /// <summary>
        /// Gets or sets the collected stats.
        /// </summary>
        /// <value>The collected stats.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
             Justification = "TODO")]
        public ObservableCollection<TreeElementViewModelStats> CollectedStats
        {
            get { return (ObservableCollection<TreeElementViewModelStats>)GetValue(CollectedStatsProperty); }
            set { SetValue(CollectedStatsProperty, value); }
        }

        /// <summary>
        /// Gets the visual.
        /// </summary>
        public FrameworkElement Visual
        {
            // Throws InvalidCastException when the element is a DependencyObject that is not a
            // FrameworkElement. Returns null when the element is null.
            get { return (FrameworkElement)_element; }
        }

        /// <summary>
        /// Returns the given visual unchanged.
        /// </summary>
        /// <param name="visual"></param>
        public FrameworkElement TryGetMoreAccurateVisual(FrameworkElement visual)
        {
            return visual;
        }

        /// <summary>
        /// Creates a view model for the active editor when asked by name,
        /// otherwise for the given visual
        /// </summary>
        /// <param name="name"></param>
        /// <param name="visual"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
             Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration",
             MessageId = "1#", Justification = "TODO")]
        public ITreeElementViewModel CreateNewViewModel(string name, object visual)
        {
            // Matches the "Active Editor" bookmark name. In that case the visual argument is
            // ignored.
            if (name == "Active Editor")
            {
                return new VisualTreeElementViewModel(GetActiveEditor());
            }
            // Anything that is not a FrameworkElement, including null, yields null.
            if (visual != null && visual is FrameworkElement)
            {
                return new VisualTreeElementViewModel(visual as FrameworkElement);
            }
            return null;
        }

        /// <summary>
        /// Gets the root.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
             Justification = "TODO")]
        public static ITreeElementViewModel GetRoot()
        {
            return new VisualTreeElementViewModel(UIHelpers.RootVisual);
        }

        /// <summary>
        /// Gets the studio window.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
             Justification = "TODO")]
        private static StudioWindow GetStudioWindow()
        {
            StudioWindow studioWindow = null;
            // Lookup order is the root itself, then the edit site's active root visual, then a
            // named lookup. Returns null when all three fail.
            var parent = UIHelpers.RootVisual as FrameworkElement;
            if (parent is StudioWindow)
            {
                studioWindow = parent as StudioWindow;
            }

            // If we are inside the design space, try to get it through the active doc.
            if (studioWindow == null)
            {
                studioWindow = DocumentEditSite.GetEditSite(parent).UserInterface.ActiveRootVisual as StudioWindow;
            }

            // Otherwise, look it up by name.
            if (studioWindow == null)
            {
                studioWindow = parent.FindName("_studioWindow") as StudioWindow;
            }

            return studioWindow;
        }

        /// <summary>
        /// Generates the bookmarks.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<TreeBookmark> GenerateBookmarks()
        {
            var bookmarks = new ObservableCollection<TreeBookmark>
            {
                new TreeBookmark("Root", () => UIHelpers.RootVisual,
                                 () => new VisualTreeElementViewModel
                                           (UIHelpers.RootVisual))
            };

            // In non-design mode, the studio window and UIHelpers.RootVisual are the same.
            if (UIHelpers.RootVisual != GetStudioWindow())
            {
                bookmarks.Add(new TreeBookmark("StudioWindow", () => GetStudioWindow(),
                                () => new VisualTreeElementViewModel(GetStudioWindow())));
            }

            bookmarks.Add(new TreeBookmark("Ribbon", () => GetStudioWindow().Ribbon,
                                () => new VisualTreeElementViewModel(GetStudioWindow().Ribbon)));

            bookmarks.Add(new TreeBookmark("Active Editor", () => GetActiveEditor(),
                                () => new VisualTreeElementViewModel(GetActiveEditor())));

            return bookmarks;
        }

        /// <summary>
        /// Gets the active editor.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
             Justification = "TODO")]
        private FrameworkElement GetActiveEditor()
        {
            DocumentEditSite site = DocumentEditSite.GetEditSite(UIHelpers.RootVisual);
            return site.UserInterface.ActiveDocumentEditor;
        }

        /// <summary>
        /// Helper function to decide to whether or not a certain treeelement
        /// Contains the substring being searched for
        /// </summary>
        /// <param name="model"></param>
        /// <param name="substring"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
             Justification = "TODO")]
        private bool TypeOrNameContains(FrameworkElement model, string substring)
        {
            // Builds the same text as Name, so search matches what the tree shows. For example,
            // "grid" matches "Grid (LayoutRoot)".
            string name = string.IsNullOrEmpty(model.Name)
                              ? model.GetType().Name
                              : string.Format(CultureInfo.CurrentCulture, "{0} ({1})",
                                              model.GetType().Name, model.Name);
            // Case-insensitive under the current culture.
            return name.ToLower(CultureInfo.CurrentCulture)
                       .Contains(substring.ToLower(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Searches for tree element.
        /// </summary>
        /// <param name="substring">The substring.</param>
        /// <returns></returns>
        public ObservableCollection<ITreeElementViewModel> SearchForTreeElement(string substring)
        {
            var results = new ObservableCollection<ITreeElementViewModel>();
            var root = (FrameworkElement)UIHelpers.RootVisual;

            // With no root visual the result is empty.
            if (root != null)
            {
                if (TypeOrNameContains(root, substring))
                {
                    results.Add(new VisualTreeElementViewModel(root));
                }

                // The root is tested separately because the recursive helper tests only children.
                // Results come out in depth-first pre-order.
                SearchForTreeElementRecursively(results, root, substring);
            }

            return results;
        }

        /// <summary>
        /// Searches for tree element recursively, and populates result set
        /// </summary>
        /// <param name="results"></param>
        /// <param name="root"></param>
        /// <param name="substring"></param>
        private void SearchForTreeElementRecursively(
            ObservableCollection<ITreeElementViewModel> results,
            FrameworkElement root, string substring)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(root); i++)
            {
                // Children that are not FrameworkElements are neither matched nor descended into,
                // so their whole subtrees are skipped.
                var child = VisualTreeHelper.GetChild(root, i) as FrameworkElement;
                if (child != null && TypeOrNameContains(child, substring))
                {
                    results.Add(new VisualTreeElementViewModel(child));
                }
                if (child != null)
                {
                    SearchForTreeElementRecursively(results, child, substring);
                }
            }
        }
    }
}
