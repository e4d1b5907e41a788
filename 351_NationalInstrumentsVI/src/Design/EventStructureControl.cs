/*
 * Provides the designer control for an event structure: it draws the structure, shows the selected
 * event diagram's pattern, index and tooltip in the selector, and opens a popup for choosing event
 * sources when the selector text is clicked. OnApplyTemplate finds the template parts and hooks
 * the click, and UpdatePattern refreshes their text. ShowEventSourcePopup builds a fresh
 * configuration view model and source tree, then anchors the popup under SelectorText. The popup
 * is closed by application deactivation or by a mouse press or wheel over the editor root. Those
 * hooks are attached on Loaded and detached on Unloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Case editing is turned off and the base selector-width update is suppressed, so the selector
    /// is laid out only by the settings in OnApplyTemplate.
    /// </summary>
    public sealed class EventStructureControl : StackedStructureControl
    {
        #region Event Source Configuration Public Properties

        /// <summary>
        /// These three expose template parts and stay null until OnApplyTemplate finds parts with
        /// these names.
        /// </summary>
        internal System.Windows.Controls.TextBlock ToolTipText => _tooltipText;

        internal System.Windows.Controls.TextBlock SelectedDiagramIndex => _selectedDiagramIndex;

        internal System.Windows.Controls.Grid SelectorTextGrid => _selectorTextGrid;

        #endregion Event Source Configuration Public Properties

        #region Event Source Configuration Member Variables

        private TextBlock _selectedDiagramIndex;
        private Grid _selectorTextGrid;
        private TextBlock _tooltipText;
        /// <summary>
        /// Replaced each time the popup is built, so it belongs to the popup shown most recently.
        /// </summary>
        private EventStructureConfigurationViewModel _eventStructureConfigurationViewModel;

        #endregion Event Source Configuration Member Variables

        #region Event Source Configuration Internal Properties

        /// <summary>
        /// A new popup is created on each open; after closing, the old instance stays here until
        /// the next open replaces it.
        /// </summary>
        internal NationalInstruments.Controls.Shell.PopupControl EventSourceConfigurationPopup { get; private set; }

        /// <summary>
        /// False both before the first popup exists and after the current one has closed, which
        /// lets a closed popup be replaced.
        /// </summary>
        internal bool IsConfigurationPopupOpen => (EventSourceConfigurationPopup != null) && ((Popup)EventSourceConfigurationPopup).IsOpen;
        #endregion Event Source Configuration Internal Properties


        #region Event Source Configuration Static Methods
        /// <summary>
        /// Attached flag with a default of true. It is set on the selector grid each time the mouse
        /// enters, and is false while the designer's edit control is read-only.
        /// </summary>
        public static readonly DependencyProperty AllowConfigurationProperty =
        DependencyProperty.RegisterAttached("AllowConfiguration", typeof(bool),
        typeof(EventStructureControl), new PropertyMetadata(true));


        public static bool GetAllowConfiguration(DependencyObject visual)
        {
            return (bool)visual.GetValue(AllowConfigurationProperty);
        }

        public static void SetAllowConfiguration(DependencyObject visual, bool value)
        {
            visual.SetValue(AllowConfigurationProperty, value);
        }
        #endregion Event Source Configuration Static Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="EventStructureControl"/> class.
        /// </summary>
        public EventStructureControl()
            : base()
        {
            // The style is looked up by the base StackedStructureControl key; the "as" cast leaves
            // Style null if the resource is missing or is not a Style.
            this.Style =
                this.TryFindResource(new ComponentResourceKey(typeof(StackedStructureControl), "StackedStructureWithFlyoutControlStyle")) as Style;

            // The global hooks are attached here rather than in the constructor so that unloading
            // can remove them. Otherwise InputManager and Application would keep calling into a
            // control that was taken off screen.
            this.Loaded += new RoutedEventHandler(EventStructureControlLoadHandler);
            this.Unloaded += new RoutedEventHandler(EventStructureControlUnloadHandler);
        }

        /// <summary>
        /// Called when the Visual needs to be rendered.
        /// </summary>
        /// <param name="drawingContext">The 2D drawing instructions.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // The view model's render data is drawn over the base rendering; when there is no view
            // model, null is passed along.
            RenderData.Render(this, drawingContext, ViewModel?.RenderData, RenderSize);
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (UserSelector != null)
            {
                UserSelector.HorizontalAlignment = HorizontalAlignment.Stretch;
                // The selector is stretched with 20-pixel side margins, given automatic width and
                // made fully opaque, since UpdateSelectorWidth no longer sizes it.
                UserSelector.Margin = new Thickness(20, 0, 20, 0);

                // Note: NaN = autosizing
                UserSelector.Width = double.NaN;
                UserSelector.Opacity = 1;
            }

            // GetTemplateChild returns null for an absent part, which is why each field is
            // null-checked before use. A part with the right name but a different type makes these
            // casts throw.
            _selectedDiagramIndex = (TextBlock)GetTemplateChild("PART_SelectedDiagramIndex");
            _selectorTextGrid = (Grid)GetTemplateChild("PART_SelectorTextGrid");
            _tooltipText = (TextBlock)GetTemplateChild("PART_TooltipText");

            // Adding this here so that we can get the mouse over text on the selector grid.
            if (_selectorTextGrid != null)
            {
                // Turns off runtime hit testing for the grid through DebuggingToolViewModel before
                // the mouse handlers are attached.
                DebuggingToolViewModel.SetIsRuntimeHitTestVisible(_selectorTextGrid, false);
                _selectorTextGrid.MouseEnter += OnMouseEnterSelectorTextGrid;

                // A click on the selector text shows the configuration popup instead of expanding the selector combobox.
                _selectorTextGrid.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            }
        }

        #region Event Source Configuration Internal Methods

        /// <summary>
        /// Expects the view model to be an EventStructureViewModel whose selected diagram is an
        /// EventDiagram, and the view's visual to be an EventStructureConfigurationControl;
        /// otherwise a cast throws. Events already attached to the diagram become the initial
        /// selection, with attached entries whose DiagramEvent is null skipped.
        /// </summary>
        internal EventStructureConfigurationControl CreateEventSourceTreeView()
        {
            DocumentEditSite editSite = this.GetEditSite();
            var eventStructure = ((EventStructureViewModel)ViewModel).EventStructure;
            var controlSources = eventStructure.FindAllEventSources();
            var eventDiagram = (EventDiagram)eventStructure.SelectedDiagram;
            _eventStructureConfigurationViewModel = new EventStructureConfigurationViewModel(editSite, eventDiagram);
            _eventStructureConfigurationViewModel.ItemsSource.AddRange(CreateTreeViewItemsOfEventSources(controlSources));
            var previousSelectedEventSources = eventDiagram.AttachedEvents.Select(a => a.DiagramEvent).Where(de => de != null);
            _eventStructureConfigurationViewModel.InitializePreviousSelectedEventSources(previousSelectedEventSources);
            return (EventStructureConfigurationControl)_eventStructureConfigurationViewModel.View.Visual;
        }

        /// <summary>
        /// Control sources are grouped under a single header item, and all other sources stay at
        /// the top level. For example, a control "Stop" and a non-control source "Timeout" give two
        /// top-level items: the controls header holding "Stop", and "Timeout". Top-level items are
        /// sorted by name, ignoring case under the current culture.
        /// </summary>
        internal List<EventSourceTreeViewItem> CreateTreeViewItemsOfEventSources(IEnumerable<IProvideDiagramEvents> eventSources)
        {
            var treeViewItems = new List<EventSourceTreeViewItem>();
            var controlSources = eventSources.Where(es => es.IsEventSourceType<IControlModel>());

            // With no control sources, no header is added at all.
            if (controlSources.Any())
            {
                var topLevelControlsItem = CreateControlsEventSourceTreeItemHeader();

                CreateEventSourceControlTreeItems(controlSources).ForEach(l => topLevelControlsItem.ChildItems.Add(l));

                treeViewItems.Add(topLevelControlsItem);
            }

            // Except relies on default equality to remove the control sources; the order it yields
            // does not matter because Sort follows.
            treeViewItems.AddRange(eventSources.Except(controlSources).Select(CreateEventSourceTreeItem));
            treeViewItems.Sort(CompareByEventSourceTreeItemName);
            return treeViewItems;
        }

        internal void ShowEventSourcePopup()
        {
            // While a popup is open, further clicks do nothing, so only one configuration tree
            // exists at a time.
            if (!IsConfigurationPopupOpen)
            {
                EventSourceConfigurationPopup = new NationalInstruments.Controls.Shell.PopupControl();
                EventSourceConfigurationPopup.PreviewKeyDown += OnPreviewKeyDown;
                var eventSourceTreeView = CreateEventSourceTreeView();

                // StaysOpen is set so that outside clicks do not close the popup by themselves.
                // Closing is left to HandleClose and OnInputManagerPreNotifyInput.
                EventSourceConfigurationPopup.ShowPopup(eventSourceTreeView, SelectorText, NationalInstruments.Core.Placement.BottomLeft);
                EventSourceConfigurationPopup.StaysOpen = true;
            }
        }
        #endregion Event Source Configuration Internal Methods

        #region Overrides
        protected override bool EnableCaseEditing => false;

        protected override void UpdateSelectorWidth()
        {
        }

        protected override void UpdatePattern()
        {
            // Nothing is refreshed until a transaction manager exists and the template has
            // provided SelectorText. Nothing is refreshed during a text edit either, so typed text
            // is not overwritten.
            if ((Model.TransactionManager == null) || (SelectorText == null))
            {
                return;
            }

            if (InTextEdit)
            {
                return;
            }

            SelectorText.Inlines.Clear();
            InTextEdit = false;
            var eventDiagram = (EventDiagram)Model.SelectedDiagram;
            var run = new Run { Text = eventDiagram.Pattern };
            SelectorText.Inlines.Add(run);

            if (SelectorTextGrid != null)
            {
                // HasInvalidEvents marks both the selector text grid and the combo box, so either
                // view shows the invalid state.
                SetIsInvalid(SelectorTextGrid, eventDiagram.HasInvalidEvents);
            }

            SetIsInvalid(ComboBox, eventDiagram.HasInvalidEvents);

            if (_selectedDiagramIndex != null)
            {
                _selectedDiagramIndex.Inlines.Clear();
                // Invariant culture keeps the index digits the same in every locale, for example 3
                // is shown as "3".
                var selectedDiagramIndexRun = new Run { Text = Model.SelectedIndex.ToString(CultureInfo.InvariantCulture) };
                _selectedDiagramIndex.Inlines.Add(selectedDiagramIndexRun);
            }

            if (_tooltipText != null)
            {
                _tooltipText.Inlines.Clear();
                var tooltipRun = new Run { Text = ((EventDiagram)Model.SelectedDiagram).Tooltip };
                _tooltipText.Inlines.Add(tooltipRun);
            }
        }
        #endregion Overrides
        #region Event Handlers

        private void EventStructureControlLoadHandler(object o, RoutedEventArgs e)
        {
            InputManager.Current.PreNotifyInput += OnInputManagerPreNotifyInput;

            // Deactivating the application closes the popup, which StaysOpen would otherwise keep
            // showing over other windows.
            Application.Current.Deactivated += HandleClose;
        }

        private void EventStructureControlUnloadHandler(object o, RoutedEventArgs e)
        {
            InputManager.Current.PreNotifyInput -= OnInputManagerPreNotifyInput;
            // Application.Current can be null at shutdown, so it is checked before unhooking; the
            // load handler does not check it.
            if (Application.Current != null)
            {
                Application.Current.Deactivated -= HandleClose;
            }
        }

        #endregion Event Handlers

        #region Event Source Configuration Private Methods

        internal void CloseEventSourcePopup()
        {
            // Does nothing when no popup exists or it is already closed, so the close handlers can
            // call it freely.
            if (IsConfigurationPopupOpen)
            {
                EventSourceConfigurationPopup.ClosePopup();
            }
        }

        private EventSourceTreeViewItem CreateControlsEventSourceTreeItemHeader()
        {
            // The header has the localized control-category name and no EventSource, and is marked
            // IsSelectionStateUnchangeable.
            return new EventSourceTreeViewItem()
            {
                DisplayContent = LocalizedStrings.PanelControl_CategoryName,
                IsSelectionStateUnchangeable = true,
            };
        }

        private EventSourceTreeViewItem CreateEventSourceTreeItem(IProvideDiagramEvents source)
        {
            return new EventSourceTreeViewItem()
            {
                DisplayContent = source.EventSourceName,
                EventSource = source,
            };
        }

        /// <summary>
        /// When the container-children feature toggle is on, each source that is a VisualModel gets
        /// child items for its children that provide at least one diagram event. The method
        /// recurses, so the depth follows the nesting of the controls. Each level is sorted by name
        /// on its own.
        /// </summary>
        private List<EventSourceTreeViewItem> CreateEventSourceControlTreeItems(IEnumerable<IProvideDiagramEvents> controlSources)
        {
            List<EventSourceTreeViewItem> treeItems = new List<EventSourceTreeViewItem>();

            foreach (var igSource in controlSources)
            {
                var item = CreateEventSourceTreeItem(igSource);
                treeItems.Add(item);

                if (VIFeatureToggles.IsEventConfigurationForContainerControlsChildrenEnabled)
                {
                    var visualModel = igSource.AsEventSourceType<VisualModel>();
                    if (visualModel != null)
                    {
                        var children = visualModel.GetChildren().OfType<IProvideDiagramEvents>()
                                                        .Where(e => e.DiagramEvents != null && e.DiagramEvents.Any()).ToList();
                        if (!children.IsEmpty())
                        {
                            foreach (var eventSourceTreeViewItem in CreateEventSourceControlTreeItems(children))
                            {
                                item.ChildItems.Add(eventSourceTreeViewItem);
                            }
                        }
                    }
                }
            }
            treeItems.Sort(CompareByEventSourceTreeItemName);
            return treeItems;
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowEventSourcePopup();
            // Marking the press handled stops the combo box beneath from opening its drop-down.
            e.Handled = true;
        }

        private void OnMouseEnterSelectorTextGrid(object sender, MouseEventArgs e)
        {
            var grid = (Grid)sender;
            // The check runs on every mouse enter, so a change to read-only takes effect on the
            // next hover; with no designer found, configuration stays allowed.
            var designer = DesignerEditControl.GetDesigner(this);
            if (designer != null && designer.EditControl.IsReadOnly)
            {
                SetAllowConfiguration(grid, false);
            }
            else
            {
                SetAllowConfiguration(grid, true);
            }
        }

        private void HandleClose(object sender, EventArgs e)
        {
            CloseEventSourcePopup();
        }

        private void OnInputManagerPreNotifyInput(object sender, NotifyInputEventArgs e)
        {
            // PreNotifyInput sees all application input before it is routed. Only preview mouse
            // presses and wheel turns are checked, and the popup is closed when the pointer is
            // over the editor's root visual. A WPF popup's content sits in its own window, so
            // input over the popup itself leaves it open.
            RoutedEvent routedEvent = e.StagingItem.Input.RoutedEvent;
            if (routedEvent == Mouse.PreviewMouseDownEvent || routedEvent == Mouse.PreviewMouseWheelEvent)
            {
                var visual = DocumentEditSite.GetEditSite(this)?.RootVisual;
                var rootElement = visual?.Visual as FrameworkElement;
                if (rootElement != null && rootElement.IsMouseOver)
                {
                    CloseEventSourcePopup();
                }
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Z and Ctrl+Y are marked handled inside the popup, so undo and redo are not
            // routed any further while the configuration tree has focus.
            if (KeyboardHelpers.IsCtrlKeyDown() && (e.Key == Key.Z || e.Key == Key.Y))
            {
                e.Handled = true;
            }
        }

        private static int CompareByEventSourceTreeItemName(EventSourceTreeViewItem firstItem, EventSourceTreeViewItem secondItem)
        {
            // Sorting uses the current culture and ignores case, so "abort" and "Abort" rank
            // together.
            return string.Compare(firstItem.DisplayContent, secondItem.DisplayContent, StringComparison.CurrentCultureIgnoreCase);
        }
        #endregion Event Source Configuration Private Methods
    }
}
