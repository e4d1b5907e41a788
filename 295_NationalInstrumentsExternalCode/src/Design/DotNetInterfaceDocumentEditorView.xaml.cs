/*
 * Code-behind for the .NET interface editor view. The constructor hooks Loaded and Unloaded, which
 * attach and detach an application-wide input hook and a handler for application deactivation.
 * Initialize points the source table control at the view model's table view model and binds the
 * view model to the designer's edit panel. The assembly button either opens a modal selection
 * dialog, when a feature toggle is on, or opens a popup listing GAC assemblies in a filtered tree.
 * Choosing an assembly in the popup writes its name to the view model. The popup closes after a
 * selection, on a mouse press or wheel over the root view, or when the application deactivates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Design;
using System.Windows.Media;
using NationalInstruments.Shell;
using System.Collections.ObjectModel;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Interaction logic for DotNetInterfaceDocumentEditorView.xaml
    /// </summary>
    public partial class DotNetInterfaceDocumentEditorView : DocumentEditControl
    {
        /// <summary>
        /// Fixed popup height in WPF device-independent units. The width is not fixed: it follows
        /// the assembly text block when the popup opens.
        /// </summary>
        private static double _assemblySelectionPopupHeight = 450.0;

        /// <summary>
        /// Unique ID for this edit control instance.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string",
            Justification = "Unique identifier IDs are string based")]
        public const string UniqueId = "NationalInstruments.ExternalCode.Design.DotNetInterfaceDocumentEditor";

        /// <summary>
        /// Type name that is used for the control ID.
        /// </summary>
        public static readonly string TypeName = "NationalInstruments.ExternalCode.Design.DotNetInterfaceDocumentEditor";

        /// <summary>
        /// Gac assembly popup
        /// </summary>
        internal PopupControl GacAssemblySelectionPopup { get; private set; }

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DotNetInterfaceDocumentEditorView"/> class.
        /// </summary>
        public DotNetInterfaceDocumentEditorView()
        {
            InitializeComponent();
            // Zoom is turned off for this editor.
            ZoomEnabled = false;
            // The global handlers are attached on Loaded and removed on Unloaded, so the
            // application-wide events hold on to the view only while it is loaded.
            Loaded += DotNetInterfaceEditorLoadHandler;
            Unloaded += DotNetInterfaceEditorUnloadHandler;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the view model (DataContext) for this editor.
        /// </summary>
        public DotNetInterfaceViewModel DotNetInterfaceViewModel => DataContext as DotNetInterfaceViewModel;

        /// <summary>
        /// The designer edit control
        /// </summary>
        public override DesignerEditControl Designer => _designer;

        #endregion

        internal TextBlock AssemblyTextBlock => _assemblyFullNameTextBlock;

        internal ShellButton AssemblySelectButton => _assemblySelectionButton;

        #region Protected Members

        /// <summary>
        /// Initialize
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The direct cast requires DataContext to be a DotNetInterfaceViewModel, or it throws.
            // The table control gets only the table view model, not the whole view model.
            SctControl.DataContext = ((DotNetInterfaceViewModel)DataContext).TableViewModel;
            DotNetInterfaceViewModel?.BindToView(Designer.EditPanel);
        }

        #endregion

        #region Overrides of DesignerEditControl

        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            // The default tool is an automatic tool built from the operate and placement tools.
            return new AutoToolViewModel(new Collection<IDesignerToolViewModel>(
                new IDesignerToolViewModel[]
                {
                    new OperateToolViewModel(), new PlacementViewModel()
                }));
        }

        #endregion

        /// <summary>
        /// False before the first popup is created, because the property is still null then.
        /// </summary>
        internal bool IsSelectionPopupOpen => GacAssemblySelectionPopup != null && GacAssemblySelectionPopup.IsOpen;

        private void AssemblySelectButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // The feature toggle decides which way assemblies are chosen: a modal dialog tied to
            // the definition's referencing envoy, or the popup that lists GAC assemblies.
            if (Restricted.FeatureToggles.ExternalCodeFeatureToggles.IsCallDotNetAssembliesOutsideGacEnabled)
            {
                ShowAssemblySelectionDialog();
            }
            else
            {
                ShowGacAssemblySelectionPopup();
            }
        }

        internal void ShowAssemblySelectionDialog()
        {
            var envoy = DotNetInterfaceViewModel.Definition.ReferencingEnvoy;
            var dialog = new AssemblySelectionDialog(DotNetInterfaceViewModel.Definition.ReferencingEnvoy);
            // ShowModal blocks until the dialog closes, with this view as its owner.
            dialog.ShowModal(this);
        }

        internal void ShowGacAssemblySelectionPopup()
        {
            // While a popup is open, further clicks do nothing. Once it has closed, the next click
            // creates a new popup to replace the old one.
            if (!IsSelectionPopupOpen)
            {
                GacAssemblySelectionPopup = new PopupControl();
                GacAssemblySelectionPopup.Height = _assemblySelectionPopupHeight;
                // Matching the text block's current width lines the popup up under the assembly
                // name, placed below the button and aligned to the left.
                GacAssemblySelectionPopup.Width = AssemblyTextBlock.ActualWidth;
                FilteredTreeView filteredTreeView = CreateGacAssemblyFilteredTreeView();
                GacAssemblySelectionPopup.ShowPopup(filteredTreeView, AssemblySelectButton, Placement.BelowLeftAligned);
                // With StaysOpen on, the popup does not close by itself. Closing is handled by a
                // selection, the input hook and application deactivation.
                GacAssemblySelectionPopup.StaysOpen = true;
                // Focus moves to the search box so the user can start filtering by typing straight
                // away.
                filteredTreeView.FocusOnSearchBox();
            }
        }

        private FilteredTreeView CreateGacAssemblyFilteredTreeView()
        {
            // Single data-only selection lets one assembly be picked, and search results are shown
            // as a flat list.
            FilteredTreeView filteredTreeView = new FilteredTreeView
            {
                ItemsSource = DotNetInterfaceViewModel.DniAssemblies,
                OpacityForReadonlyItem = 1.0,
                ItemSelectionMode = FilteredTreeView.FilteredTreeViewItemSelectionMode.DataOnly,
                SelectionMode = FilteredTreeView.FilteredTreeViewSelectionMode.Single,
                SearchResultsDisplayMode = FilteredTreeView.FilteredTreeViewSearchDisplayMode.Flattened,
                ExpandCollapseControlEnabled = false
            };
            filteredTreeView.SelectionChanged += OnFilteredTreeViewSelectionChanged;
            return filteredTreeView;
        }

        private void OnFilteredTreeViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a selected DotNetAssemblyFilteredTreeViewItem changes the assembly name, using
            // its display text. The popup is closed in every case.
            if ((sender as FilteredTreeView)?.SelectedItems?[0] is DotNetAssemblyFilteredTreeViewItem selectedItem)
            {
                this.DotNetInterfaceViewModel.FullyQualifiedAssemblyName = selectedItem.DisplayContent;
            }
            CloseGacAssemblySelectionPopup();
        }

        private void DotNetInterfaceEditorLoadHandler(Object o, RoutedEventArgs e)
        {
            // PreNotifyInput sees every input event in the application before it is routed, which
            // lets the popup close on clicks outside it.
            InputManager.Current.PreNotifyInput += OnInputManagerPreNotifyInput;
            Application.Current.Deactivated += HandleClose;
        }

        private void DotNetInterfaceEditorUnloadHandler(Object o, RoutedEventArgs e)
        {
            InputManager.Current.PreNotifyInput -= OnInputManagerPreNotifyInput;
            // Application.Current may be null at this point, so the deactivation handler is
            // removed only when it exists.
            if (Application.Current != null)
            {
                Application.Current.Deactivated -= HandleClose;
            }
        }

        private void OnInputManagerPreNotifyInput(object sender, NotifyInputEventArgs e)
        {
            var routedEvent = e.StagingItem.Input.RoutedEvent;
            // Only mouse presses and wheel movements are checked; other input leaves the popup
            // open.
            if (Equals(routedEvent, Mouse.PreviewMouseDownEvent) || Equals(routedEvent, Mouse.PreviewMouseWheelEvent))
            {
                // The popup closes only when the mouse is over the edit site's root visual. If
                // there is no edit site, or its root visual is not a FrameworkElement, nothing
                // happens.
                if (DocumentEditSite.GetEditSite(this)?.RootVisual.Visual is FrameworkElement rootView && rootView.IsMouseOver)
                {
                    CloseGacAssemblySelectionPopup();
                }
            }
        }

        /// <summary>
        /// Switching away from the application closes the popup, because StaysOpen stops it from
        /// closing itself.
        /// </summary>
        private void HandleClose(object sender, EventArgs e)
        {
            CloseGacAssemblySelectionPopup();
        }

        private void CloseGacAssemblySelectionPopup()
        {
            // ClosePopup is called only on an open popup. The popup object stays referenced, so
            // IsSelectionPopupOpen then returns false.
            if (IsSelectionPopupOpen)
            {
                GacAssemblySelectionPopup.ClosePopup();
            }
        }
    }
}
