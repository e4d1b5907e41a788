namespace NationalInstruments.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media;

	using Core;
	using Internal;

	/// <summary>
	///     A LabVIEW-styled control that expose the toggle buttons and the combo boxes for the default interactions for interactive graphs.
	/// </summary>
	/// <seealso cref="Primitives.IInteractiveGraph.DefaultInteraction" />
	[TemplatePart(Name = "PART_ButtonContainer", Type = typeof(Panel))]
	[TemplatePart(Name = "PART_NoneButton", Type = typeof(ToggleButton))]
	[TemplatePart(Name = "PART_PanButton", Type = typeof(ToggleButton))]
	[TemplatePart(Name = "PART_PanHorizontalButton", Type = typeof(ToggleButton))]
	[TemplatePart(Name = "PART_PanVerticalButton", Type = typeof(ToggleButton))]
	[TemplatePart(Name = "PART_ZoomInButton", Type = typeof(ToggleButton))]
	[TemplatePart(Name = "PART_ZoomOutButton", Type = typeof(ToggleButton))]
	[TemplatePart(Name = "PART_ZoomButton", Type = typeof(ToggleButton))]
	[TemplatePart(Name = "PART_ZoomHorizontalButton", Type = typeof(ToggleButton))]
	[TemplatePart(Name = "PART_ZoomVerticalButton", Type = typeof(ToggleButton))]
	[TemplatePart(Name = "PART_ZoomToFitButton", Type = typeof(Button))]
	[TemplatePart(Name = "PART_PanTools", Type = typeof(ComboBox))]
	[TemplatePart(Name = "PART_ZoomTools", Type = typeof(ComboBox))]
    public partial class LVGraphInteractionPalette : Control
    {
        // Fields
        public static readonly DependencyProperty GraphProperty = DependencyProperty.Register(
            "Graph",
            typeof(Primitives.IInteractiveGraph),
            typeof(LVGraphInteractionPalette),
            new PropertyMetadata(null, GraphChangedShim));

        // The current button checked by the user among the zoom, pan and zoom to fit buttons
        private ToggleButton _currentToolButton;

        // To determine if the mouse left button was clicked inside the LV graph interaction palette
        private bool _mouseDown;

        /// <summary>
        /// Holds the tool toggle buttons taken from the template. Each Initialize*Button call
        /// removes the previous template's button and adds the new one, so after several template
        /// applications this list still holds only the current parts, plus null entries when a part
        /// is missing from the template.
        /// </summary>
        private readonly List<ToggleButton> _toolButtons = new List<ToggleButton>();

        private Panel _privateBackingFieldForProperty_ButtonContainer;
        private ToggleButton _privateBackingFieldForProperty_NoneButton;
        private ToggleButton _privateBackingFieldForProperty_PanButton;
        private ToggleButton _privateBackingFieldForProperty_PanHorizontalButton;
        private ToggleButton _privateBackingFieldForProperty_PanVerticalButton;
        private ToggleButton _privateBackingFieldForProperty_ZoomInButton;
        private ToggleButton _privateBackingFieldForProperty_ZoomOutButton;
        private ToggleButton _privateBackingFieldForProperty_ZoomButton;
        private ToggleButton _privateBackingFieldForProperty_ZoomHorizontalButton;
        private ToggleButton _privateBackingFieldForProperty_ZoomVerticalButton;
        private Button _privateBackingFieldForProperty_ZoomToFitButton;
        private ComboBox _privateBackingFieldForProperty_PanTools;
        private ComboBox _privateBackingFieldForProperty_ZoomTools;

        /// <summary>
        /// Handlers are attached at the control level, so checked, unchecked and click events that
        /// bubble up from any template part reach this palette without wiring each part separately.
        /// </summary>
        public LVGraphInteractionPalette()
        {
            InitializeInstance();
        }

        private void InitializeInstance()
        {
            AddHandler(PreviewMouseLeftButtonDownEvent, new RoutedEventHandler(OnMouseLeftButtonDownPreview));
            AddHandler(PreviewMouseLeftButtonUpEvent, new RoutedEventHandler(OnMouseLeftButtonUpPreview));
            // ButtonBase.ClickEvent is also raised by every toggle button, so the handler must
            // filter those out and react only to plain buttons.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnZoomToFitButtonClicked));
            AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(OnToolButtonChecked));
            AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(OnToolButtonUnChecked));

            // Initialize the zoom tools state once the control has been loaded.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Runs the digital-graph default again once the template is loaded, because the Graph may
        /// have been set before the zoom combo box existed.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            InitializeZoomToolsState();
        }

        // Listens to tunneling left mouse button up event, and updates the default interaction in the graph accordingly
        private void OnMouseLeftButtonUpPreview(object sender, RoutedEventArgs e)
        {
            // Only a press that began inside this palette counts; a release that arrives after a
            // press elsewhere is ignored.
            if (!_mouseDown)
            {
                return;
            }

            _mouseDown = false;

            // Start from the element that was clicked
            var element = e.OriginalSource as DependencyObject;

            // Find the parent toggle button that was activated, if any
            ToggleButton toggleButton = null;

            // Find the parent combobox that was activated, if any
            ComboBox comboBox = null;

            // Walks up from the clicked element toward this control. The first toggle button found
            // wins, and a combo box on the way is also kept, so a click inside a drop-down item
            // yields both the item and its combo box.
            while (element != null && element != this)
            {
                // Check if the parent is the toggle button that was checked
                if (toggleButton == null)
                {
                    toggleButton = element as ToggleButton;
                }

                // If parent is not a toggle button and instead is a combobox, useful for the case of user clicking on the drop down arrow directly
                if (toggleButton == null && element is ComboBox)
                {
                    // A click on the drop-down arrow has no toggle button ancestor, so the combo
                    // box's selected item stands in as the clicked tool.
                    toggleButton = ((ComboBox)element).SelectedItem as ToggleButton;
                }

                // If parent is a combobox, that means the user either clicked on the drop down arrow or the pan/zoom combobox text
                if (element is ComboBox)
                {
                    comboBox = (ComboBox)element;
                }

                element = VisualTreeHelper.GetParent(element);
            }

            // If the toggle button checked by the user is not a pan or a zoom button, ignore it
            if (!_toolButtons.Contains(toggleButton))
            {
                toggleButton = null;
            }

            // If exactly one of a tool button or a combo box was found, update the drop down menus
            var fOpen = (toggleButton == null) != (comboBox == null);
            if (fOpen)
            {
                if (comboBox == ZoomTools)
                {
                    ZoomTools.IsDropDownOpen = !ZoomTools.IsDropDownOpen;
                }
                else if (comboBox == PanTools)
                {
                    PanTools.IsDropDownOpen = !PanTools.IsDropDownOpen;
                }
                else
                {
                    // Both lists are closed so that a button picked outside them does not leave a
                    // stale drop-down open.
                    ZoomTools.IsDropDownOpen = false;
                    PanTools.IsDropDownOpen = false;
                }
            }

            // Otherwise, if the pan or zoom button was checked by the user
            if (toggleButton == null || toggleButton == NoneButton)
            {
                // The none button takes no further action here; its Checked handler has already
                // updated the graph.
                return;
            }

            // Update the default interaction
            var graph = Graph;
            if (graph != null)
            {
                // The button's Content is cast directly. A tool button whose Content is not a
                // GraphInteraction would throw here, unlike in the Checked handler, which tests
                // first.
                graph.DefaultInteraction = (GraphInteraction)toggleButton.Content;
            }

            // Handled
            e.Handled = true;

            // Update the selected combo box item after the default interaction in the graph gets changed
            if (PanTools.Items.Contains(toggleButton))
            {
                // Putting the chosen tool into its combo box makes the list show the tool that is
                // now active.
                PanTools.SelectedItem = toggleButton;
                return;
            }

            ZoomTools.SelectedItem = toggleButton;
        }

        /// <summary>
        /// Remembers if the left mouse button was clicked on in this LV Graph interaction palette.
        /// </summary>
        /// <param name="sender">The sender of the mouse event.</param>
        /// <param name="e">The routed event args.</param>
        private void OnMouseLeftButtonDownPreview(object sender, RoutedEventArgs e)
        {
            // Cleared again by the matching release, so at most one press-release pair is tracked
            // at a time.
            _mouseDown = true;
        }

        // On button click
        private void OnToolButtonChecked(object sender, RoutedEventArgs e)
        {
            var toggleButton = e.OriginalSource.AssertType<ToggleButton>();
            var newItem = toggleButton.Content as GraphInteraction;

            // A toggle button with no GraphInteraction content cannot act as a tool, so it is
            // unchecked at once.
            if (newItem == null)
            {
                toggleButton.IsChecked = false;
                return;
            }

            // The none button is turned off when another button gets checked while it is the current tool button
            var turnOffNoneButton = _currentToolButton != null &&
                                    _currentToolButton != toggleButton &&
                                    NoneButton == _currentToolButton;

            _currentToolButton = toggleButton;
            var graph = Graph;
            if (graph != null)
            {
                graph.DefaultInteraction = newItem;
            }

            // If the turn off none button flag is on
            if (turnOffNoneButton)
            {
                // Done after the graph update. The Unchecked handler that follows sees that the
                // none button is no longer current and leaves it unchecked.
                NoneButton.IsChecked = false;
            }
        }

        // On Button Unchecked
        private void OnToolButtonUnChecked(object sender, RoutedEventArgs e)
        {
            var toggleButton = e.OriginalSource.AssertType<ToggleButton>();

            // Determine the graph interaction object associated with the unchecked toggle button
            var oldItem = toggleButton.Content as GraphInteraction;

            if (oldItem == null)
            {
                return;
            }

            var graph = Graph;

            // Keep the current tool button checked while it still matches the default interaction of the graph.
            if (toggleButton == _currentToolButton &&
                graph != null &&
                oldItem.Name.Equals(graph.DefaultInteraction.Name))
            {
                // Reset the current checked item
                _currentToolButton.IsChecked = true;
            }
        }

        // On zoom to fit button clicked, perform zoom to fit
        private void OnZoomToFitButtonClicked(object sender, RoutedEventArgs e)
        {
            var graph = Graph;
            // Toggle button clicks also arrive through ClickEvent and are skipped; with no graph
            // there is nothing to fit.
            if (e.OriginalSource is ToggleButton || graph == null)
            {
                return;
            }

            graph.ZoomToFit();

            // Specifically not handling the event here, since that would cause it to not propagate to other listeners that may care about the event
        }

        // Called when the Graph property changes.
        // Zoom tools are initialized by default to zoom horizontal.
        private void OnGraphChanged()
        {
            InitializeZoomToolsState();
        }

        /// <summary>
        /// Inits the state of the zoom buttons. Zoom buttons are initialized by default to zoom horizontal.
        /// </summary>
        private void InitializeZoomToolsState()
        {
            // Only digital graphs get the horizontal-zoom default; any other graph keeps the
            // current zoom selection and image.
            if (!(Graph is DigitalGraph))
            {
                return;
            }

            // By default, select "zoom horizontal" button for the digital graph
            if (ZoomTools != null)
            {
                var selectedIndex = ZoomTools.Items.IndexOf(ZoomHorizontalButton);
                // IndexOf returns -1 when the horizontal zoom button is missing from the list, and
                // then the selected index is left unchanged.
                if (selectedIndex >= 0)
                {
                    Controls.GraphRenderProperties.SetSelectedZoomIndex(this, selectedIndex);
                }
            }

            var zoomHorizontalImage = Controls.GraphRenderProperties.GetZoomHorizontalImage(this);
            if (zoomHorizontalImage != null)
            {
                // The zoom combo box image is switched to match the horizontal zoom selection.
                Controls.GraphRenderProperties.SetZoomDefaultImage(this, zoomHorizontalImage);
            }
        }

        /// <summary>
        /// Gets all the local render datas that are to be rendered.
        /// </summary>
        /// <returns>The list of the render datas to be rendered in the backstage layout render pass.</returns>
        private List<NineGridData> GetRenderDataForLayout()
        {
            // Images are added in drawing order: background first, then the tool images, with the
            // pressed-button image last. Images that are not set are skipped.
            var toRender = new List<NineGridData>();
            var backgroundImage = Controls.CommonRenderProperties.GetBackgroundImage(this);
            if (backgroundImage == null)
            {
            }
            else
            {
                // Entries that are not NineGridData become null in the list.
                backgroundImage.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }

            var noneImage = Controls.GraphRenderProperties.GetNoneImage(this);
            if (noneImage == null)
            {
            }
            else
            {
                noneImage.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }

            var panDefaultImage = Controls.GraphRenderProperties.GetPanDefaultImage(this);
            if (panDefaultImage == null)
            {
            }
            else
            {
                panDefaultImage.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }

            var panToggleImage = Controls.GraphRenderProperties.GetPanToggleImage(this);
            if (panToggleImage == null)
            {
            }
            else
            {
                panToggleImage.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }

            var zoomDefaultImage = Controls.GraphRenderProperties.GetZoomDefaultImage(this);
            if (zoomDefaultImage == null)
            {
            }
            else
            {
                zoomDefaultImage.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }

            var zoomToggleImage = Controls.GraphRenderProperties.GetZoomToggleImage(this);
            if (zoomToggleImage == null)
            {
            }
            else
            {
                zoomToggleImage.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }

            var zoomToFitImage = Controls.GraphRenderProperties.GetZoomToFitImage(this);
            if (zoomToFitImage == null)
            {
            }
            else
            {
                zoomToFitImage.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }

            var defaultPressedButtonImage = Controls.GraphRenderProperties.GetDefaultPressedButtonImage(this);
            if (defaultPressedButtonImage == null)
            {
            }
            else
            {
                defaultPressedButtonImage.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }

            return toRender;
        }

        /// <summary>
        /// Renders all the non primitive data on the interfaces.
        /// </summary>
        /// <param name="drawingContext">The context in which the render calls will be rendered to.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Drawing is done here only when the fast template is in use; otherwise the template's
            // visuals do the drawing and nothing is drawn here.
            if (!Controls.CommonRenderProperties.ShouldRenderFastTemplate(this))
            {
                return;
            }

            GuidelineLayout.BeginLayout(
                this.GetRenderDataForLayout(),
                GuidelineCollection.GetHorizontalGuidelines(this),
                GuidelineCollection.GetVerticalGuidelines(this),
                this.RenderSize)
                .RenderAll(this, drawingContext);
        }
    }
}
