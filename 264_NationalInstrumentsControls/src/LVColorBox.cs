using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.LabVIEW.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A color button, that opens a popup.
    /// </summary>
    [TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
    [TemplatePart(Name = "PART_PopupButton", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "PART_ColorPicker", Type = typeof(ColorPicker))]
    [TemplatePart(Name = "PART_ColorBox", Type = typeof(Rectangle))]
    [TemplatePart(Name = "PART_LayoutRoot", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_NonInteractiveRectangle", Type= typeof(Rectangle))]
    [DefaultProperty("Brush")]
    public class LVColorBox : Control, IInteractiveTemplateOwner
    {
        /// <summary>
        /// Allows the Isolated LabVIEW DataValueReference color box to display incompatible FP data.
        /// </summary>
        /// <remarks>
        /// Since this is only going to be used in DataValueReference mode, we could just use SetIsEditable, but that may conflict with actual editability.
        /// For consistency we should set IsReadOnly and not use DataReference mode to set a boolean that is only used in one case.
        /// </remarks>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(LVColorBox), new FrameworkPropertyMetadata(
                                                                false,
                                                                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the IsPopupOpen dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register(
            "IsPopupOpen",
            typeof(bool),
            typeof(LVColorBox),
            new PropertyMetadata(false));

        /// <summary>
        /// The dependency property for the Label string.
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(LVColorBox), new PropertyMetadata(null));

        /// <summary>
        /// Whether the full gradient picker should be shown.
        /// </summary>
        public static readonly DependencyProperty ShowGradientPickerProperty = DependencyProperty.Register(
            "ShowGradientPicker",
            typeof(bool),
            typeof(LVColorBox),
            new PropertyMetadata(true));

        /// <summary>
        /// Shows the CustomColors part of the color picker.
        /// </summary>
        public static readonly DependencyProperty ShowCustomColorsProperty = DependencyProperty.Register(
            "ShowCustomColors",
            typeof(bool),
            typeof(LVColorBox),
            new PropertyMetadata(true));

        /// <summary>
        /// The colors to show in the CustomColors area.
        /// </summary>
        public static readonly DependencyProperty CustomColorsProperty = DependencyProperty.Register(
            "CustomColors",
            typeof(IEnumerable<Color>),
            typeof(LVColorBox),
            new PropertyMetadata((IEnumerable<Color>)ColorPicker.CustomColorsProperty.DefaultMetadata.DefaultValue));

        /// <summary>
        /// The dependency property for the Brush.
        /// </summary>
        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register(
            "Brush",
            typeof(Brush),
            typeof(LVColorBox),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender, BrushChangedShim, BrushCoerce));

        /// <summary>
        /// Custom Colors Title String.
        /// </summary>
        public static readonly DependencyProperty CustomColorsTitleProperty = DependencyProperty.Register(
            "CustomColorsTitle",
            typeof(string),
            typeof(LVColorBox),
            new PropertyMetadata(LocalizedStrings.ColorPicker_DataTypePalette));

        /// <summary>
        /// This flag is set only for the duration of PopupOnOpened. It marks picker notifications
        /// that come from seeding the picker rather than from a user choice.
        /// </summary>
        private readonly ScopedFlag _isPoppingUp = new ScopedFlag("The popup is opening.");

        /// <summary>
        /// This value is combined with live state in CanSwitchToFastTemplateNow. Setting it to true
        /// does not by itself allow a switch.
        /// </summary>
        private bool _canSwitchToFastTemplateNow = true;

        /// <summary>
        /// Initializes static members of the <see cref="LVColorBox" /> class.
        /// </summary>
        static LVColorBox()
        {
            // The control picks up its style by its own type key, so derived types that do not
            // override this metadata inherit LVColorBox's template.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(LVColorBox),
                new FrameworkPropertyMetadata(typeof(LVColorBox)));
        }

        /// <summary>
        /// Raised when the Brush changes.
        /// </summary>
        public event EventHandler BrushChanged;

        /// <summary>
        ///     Called when the property changes.  If you override please call base.
        /// </summary>
        protected virtual void OnBrushChanged()
        {
            // The BrushChanged event is raised only after the template has supplied PART_ColorBox.
            // Brush changes made before OnApplyTemplate raise no event.
            if (ColorBox != null)
            {
                OnBrushChanged(EventArgs.Empty);
            }
        }

        private static object BrushCoerce(DependencyObject d, object baseValue)
        {
            // A null Brush is coerced to Transparent, so Brush never returns null after coercion.
            // Its alpha of zero then makes the render data include the none line.
            return (baseValue as Brush) ?? Brushes.Transparent;
        }

        /// <summary>
        /// The Color version of the Brush. This is useful for data binding that targets a color.
        /// </summary>
        public Color Color => (Brush as SolidColorBrush)?.Color ?? Colors.Black;

        /// <summary>
        /// Called when the popup's selected brush changes or is invalidated (on solid/gradient button click). This notification will come even if you pick the same
        /// color again as the target brush changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        /// <remarks>Warning!! This method is invoked from the OnMouseMove message loop. Do not cause code that causes the control to get deleted to execute,</remarks>
        public virtual void OnSelectedBrushChangedFromColorPicker(object sender, EventArgs e)
        {
            // This is set and unset asynchronously, so rely on the next message loop to ignore this event.
            if (!_isPoppingUp.IsSet)
            {
                // Close the popup when a selection is made via arrow keys
                IsPopupOpen = false;
                // A copy is stored so the Brush does not share an instance with the picker, which
                // can keep changing its selected brush after the popup closes.
                Brush = ColorPicker.SelectedBrush.CloneCurrentValue();
            }
        }

        /// <summary>
        /// Whether the templateOwner can switch to the IFastControl template now. Put into the interface so the non-templated part that hosts the control can use it.
        /// Only returns true if mouse is not over the dialog, the popup is not open, and the ColorPicker's ShowDialog is not open.
        /// </summary>
        public bool CanSwitchToFastTemplateNow
        {
            // The stored flag alone is not enough. Switching is refused while the mouse is over
            // the control, the popup is open, or the picker's dialog is open, since switching then
            // would tear down a template the user is still working with. A missing ColorPicker
            // counts as having no open dialog.
            get { return _canSwitchToFastTemplateNow && !IsMouseOver && !IsPopupOpen && (ColorPicker == null || !ColorPicker.IsDialogOpened); }
            set { _canSwitchToFastTemplateNow = value; }
        }

        /// <summary>
        ///     When overridden in a derived class, measures the size in layout
        ///     required for child elements and determines a size for the
        ///     <see cref="T:System.Windows.FrameworkElement" />-derived class.
        /// </summary>
        /// <param name="constraint">
        ///     The available size that parent elements can give to the child
        ///     elements.
        /// </param>
        /// <returns>
        ///     The size that this element determines it needs during layout,
        ///     based on its calculations of the allocated sizes for child elements.
        /// </returns>
        protected override Size MeasureOverride(Size constraint)
        {
            if (NonInteractiveRectangle == null)
            {
                return base.MeasureOverride(constraint);
            }

            // Nine-grid layout only runs when the template provides PART_NonInteractiveRectangle.
            // Otherwise the normal template measure is used. Arrange and render make the same
            // check.
            return GuidelineLayout.BeginLayout(
                GetRenderDataForLayout(),
                NonInteractiveRectangle.ToEnumerable(),
                GuidelineCollection.GetHorizontalGuidelines(this),
                GuidelineCollection.GetVerticalGuidelines(this),
                constraint).MeasureAll();
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and
        /// determines a size for a <see cref="T:System.Windows.FrameworkElement"/> derived class.
        /// </summary>
        /// <param name="arrangeBounds">
        /// The final area within the parent that this object should use to
        /// arrange itself and its children.
        /// </param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            if (NonInteractiveRectangle == null)
            {
                return base.ArrangeOverride(arrangeBounds);
            }

            GuidelineLayout.BeginLayout(
                GetRenderDataForLayout(),
                NonInteractiveRectangle.ToEnumerable(),
                GuidelineCollection.GetHorizontalGuidelines(this),
                GuidelineCollection.GetVerticalGuidelines(this),
                arrangeBounds).ArrangeAll();

            // The whole offered size is returned rather than a size computed by the guideline
            // layout.
            return arrangeBounds;
        }

        /// <summary>
        ///     When overridden in a derived class, participates in rendering
        ///     operations that are directed by the layout system. The rendering
        ///     instructions for this element are not used directly when this
        ///     method is invoked, and are instead preserved for later asynchronous
        ///     use by layout and drawing.
        /// </summary>
        /// <param name="drawingContext">
        ///     The drawing instructions for a specific element. This context is
        ///     provided to the layout system.
        /// </param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (NonInteractiveRectangle != null)
            {
                GuidelineLayout.BeginLayout(
                    GetRenderDataForLayout(),
                    NonInteractiveRectangle.ToEnumerable(),
                    GuidelineCollection.GetHorizontalGuidelines(this),
                    GuidelineCollection.GetVerticalGuidelines(this),
                    RenderSize).RenderAll(this, drawingContext);
            }

            // The base render is called after the nine-grid drawing is emitted.
            base.OnRender(drawingContext);
        }

        private IEnumerable<NineGridData> GetRenderDataForLayout()
        {
            var renderData = new List<NineGridData>();
            var backgroundRenderData = CommonRenderProperties.GetBackgroundImage(this);
            if (backgroundRenderData != null)
            {
                // Items that are not NineGridData are added as null entries rather than skipped.
                backgroundRenderData.DataSource.ForEach(x => renderData.Add(x as NineGridData));
            }

            var noneLineRenderData = LVColorBoxRenderProperties.GetNoneLine(this);
            // The none line is drawn only for a fully transparent brush, for example the
            // Transparent value that a null Brush is coerced to.
            if (noneLineRenderData != null && BrushToAlphaChannelConverter.GetAlphaChannelFromBrush(Brush) == 0)
            {
                noneLineRenderData.DataSource.ForEach(x => renderData.Add(x as NineGridData));
            }

            var dropDownArrowRenderData = LVColorBoxRenderProperties.GetDropDownButtonBackgroundImage(this);
            // In read-only mode the drop-down arrow is left out of the render data, so no
            // affordance for opening the picker is drawn.
            if (dropDownArrowRenderData != null && !IsReadOnly)
            {
                dropDownArrowRenderData.DataSource.ForEach(x => renderData.Add(x as NineGridData));
            }

            return renderData;
        }

        /// <summary>
        ///     When overridden in a derived class, is invoked whenever application
        ///     code or internal processes (such as a rebuilding layout pass) call
        ///     <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method
        ///     is called just before a UI element displays in an application. For
        ///     more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Each part is read into its field in the same call that hands the previous value to
            // the initializer, so handlers come off the part being replaced before they go onto
            // the new one. If the new template lacks the part, the field becomes null but the old
            // part keeps its handlers.
            InitializePopup(_privateBackingFieldForProperty_Popup, _privateBackingFieldForProperty_Popup = GetTemplateChild("PART_Popup") as Popup);
            InitializePopupButton(_privateBackingFieldForProperty_PopupButton, _privateBackingFieldForProperty_PopupButton = GetTemplateChild("PART_PopupButton") as ToggleButton);
            InitializeColorPicker(_privateBackingFieldForProperty_ColorPicker, _privateBackingFieldForProperty_ColorPicker = GetTemplateChild("PART_ColorPicker") as ColorPicker);
            _privateBackingFieldForProperty_ColorBox = GetTemplateChild("PART_ColorBox") as Rectangle;
            InitializeLayoutRoot(_privateBackingFieldForProperty_LayoutRoot,_privateBackingFieldForProperty_LayoutRoot = GetTemplateChild("PART_LayoutRoot") as Grid);
            _privateBackingFieldForProperty_NonInteractiveRectangle = GetTemplateChild("PART_NonInteractiveRectangle") as Rectangle;
        }

        /// <summary>
        ///     Invoked when the mouse wheel is turned before the event is routed.
        /// </summary>
        /// <param name="e">The event data.</param>
        /// <remarks>Raising PreviewMouseWheel and MouseWheel manually does not fulfill the expected routing semantics, since we are turning the configurable wheel algorithm off when the popup is open.</remarks>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            // While the popup is open, the wheel moves keyboard focus between the picker's items:
            // a positive delta moves focus up and a negative one moves it down. Handling the event
            // keeps the wheel from scrolling any ancestor.
            if (IsPopupOpen)
            {
                // I can't move focus to my children because hittest visible is set to none on them, so pull up and move focus from that point.
                (Keyboard.FocusedElement as FrameworkElement)?.MoveFocus(new TraversalRequest(e.Delta > 0 ? FocusNavigationDirection.Up : FocusNavigationDirection.Down));

                // Prevent this event from bubbling up, but do not rely on handled because the user could be looking at handled.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Raises the KeyDown attached event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // We need the popup to be shut row the second the person releases any key.
            if (Popup.StaysOpen)
            {
                // As soon as any key goes down, StaysOpen is turned off, so keyboard interaction
                // no longer keeps the popup pinned open when focus or the mouse moves away.
                Popup.StaysOpen = false;
            }
        }

        private void LayoutRootOnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A left-button release anywhere in the layout root opens the popup. Read-only mode is
            // not checked here.
            IsPopupOpen = true;
        }

        private void PopupOnOpened(object sender, EventArgs e)
        {
            // The flag stays set while the picker is seeded, so the SelectedBrushChanged raised by
            // assigning SelectedBrush here is ignored instead of closing the popup and writing the
            // brush back.
            using (_isPoppingUp.SetFlag())
            {
                // The picker gets its own copy, so edits made inside the popup never change this
                // control's Brush until a selection is committed.
                ColorPicker.SelectedBrush = Brush?.CloneCurrentValue();
                ColorPicker.UpdateColorLists();
                Keyboard.Focus(ColorPicker);
                // Capturing the mouse on the popup routes clicks outside it to the popup, so it
                // can close on an outside click.
                Popup.CaptureMouse();
            }
        }

        /// <summary>
        /// Called when popup is closed.
        /// </summary>
        protected virtual void PopupOnClosed(object sender, EventArgs e)
        {
        }

        private void PopupOnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the popup. Any other key leaves IsPopupOpen unchanged and never opens
            // it.
            IsPopupOpen = (e.Key != Key.Escape) && IsPopupOpen;
        }

        private void PopupButtonOnMouseEnter(object sender, MouseEventArgs e)
        {
            // StaysOpen is true only while the pointer is over the button, so a click on the
            // button does not count as an outside click that closes the popup before it toggles.
            Popup.StaysOpen = true;
        }

        private void PopupButtonOnMouseLeave(object sender, MouseEventArgs e)
        {
            Popup.StaysOpen = false;
        }

        private void PopupButtonOnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click toggles the popup once. Marking it handled keeps the button's own
            // double-click processing from toggling it again.
            IsPopupOpen = !IsPopupOpen;
            e.Handled = true;
        }

        private static void BrushChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVColorBox) d).OnBrushChanged();
        }

        /// <summary>
        /// Raises the BrushChanged event when the Brush for a color box changes, passing in its event arguments.
        /// This method allows subclasses to perform additional computations on a brush change.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        protected virtual void OnBrushChanged(EventArgs e)
        {
            // A null e is rejected before any handler runs.
            DalneLix.NotNull(DalneLix.GuardParam(e, nameof (e)));
            // The handler is copied to a local first, so a subscriber removing itself between the
            // null check and the call cannot cause a null invocation.
            EventHandler brushChangedBuffer = BrushChanged;
            if (brushChangedBuffer != null)
            {
                brushChangedBuffer(this, e);
            }
        }

        /// <summary>
        /// Whether the popup is open or not.
        /// </summary>
        public bool IsPopupOpen
        {
            get { return (bool) GetValue(IsPopupOpenProperty); }
            set { SetValue(IsPopupOpenProperty, value); }
        }

        /// <summary>
        /// Used to determine whether the color box is read-only or not.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Set this to Show the gradient portion of the color picker.
        /// </summary>
        public bool ShowGradientPicker
        {
            get { return (bool) GetValue(ShowGradientPickerProperty); }
            set { SetValue(ShowGradientPickerProperty, value); }
        }

        /// <summary>
        /// Shows the part of the color picker that has QuickSwatches.
        /// </summary>
        public bool ShowCustomColors
        {
            get { return (bool) GetValue(ShowCustomColorsProperty); }
            set { SetValue(ShowCustomColorsProperty, value); }
        }

        /// <summary>
        /// Displays a label to the side of the color box.
        /// </summary>
        public string Label
        {
            get { return (string) GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// The properties to show in the part of the color picker that has custom colors.
        /// </summary>
        public IEnumerable<Color> CustomColors
        {
            get { return (IEnumerable<Color>)GetValue(CustomColorsProperty); }
            set { SetValue(CustomColorsProperty, value); }
        }

        /// <summary>
        /// The Brush for the ColorBox.
        /// </summary>
        public Brush Brush
        {
            get { return (Brush) GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <summary>
        /// The custom color collection title string.
        /// </summary>
        public string CustomColorsTitle
        {
            get { return (string)GetValue(CustomColorsTitleProperty); }
            set { SetValue(CustomColorsTitleProperty, value); }
        }

        private Popup _privateBackingFieldForProperty_Popup;

        private ToggleButton _privateBackingFieldForProperty_PopupButton;

        private ColorPicker _privateBackingFieldForProperty_ColorPicker;

        private Rectangle _privateBackingFieldForProperty_ColorBox;

        private Grid _privateBackingFieldForProperty_LayoutRoot;

        private Rectangle _privateBackingFieldForProperty_NonInteractiveRectangle;

        private Popup Popup => _privateBackingFieldForProperty_Popup;

        private ToggleButton PopupButton => _privateBackingFieldForProperty_PopupButton;

        private ColorPicker ColorPicker => _privateBackingFieldForProperty_ColorPicker;

        private Rectangle ColorBox => _privateBackingFieldForProperty_ColorBox;

        private Grid LayoutRoot => _privateBackingFieldForProperty_LayoutRoot;

        private Rectangle NonInteractiveRectangle => _privateBackingFieldForProperty_NonInteractiveRectangle;

        #region Event listener info for 'Popup'
        private void InitializePopup(Popup oldPopup, Popup newPopup)
        {
            // If the template has no popup, the old popup keeps its handlers. The other
            // initializers behave the same way.
            if (newPopup == null)
            {
                return;
            }

            // Detach event listeners from object that is no longer in use.
            if (oldPopup != null)
            {
                oldPopup.KeyDown -= PopupOnKeyDown;
                oldPopup.Opened -= PopupOnOpened;
                oldPopup.Closed -= PopupOnClosed;
            }

            // Attach event listeners to new object
            newPopup.KeyDown += PopupOnKeyDown;
            newPopup.Opened += PopupOnOpened;
            newPopup.Closed += PopupOnClosed;
        }
        #endregion

        #region Event listener info for 'PopupButton'
        private void InitializePopupButton(ToggleButton oldPopupButton, ToggleButton newPopupButton)
        {
            if (newPopupButton == null)
            {
                return;
            }

            // Detach event listeners from object that is no longer in use.
            if (oldPopupButton != null)
            {
                oldPopupButton.MouseEnter -= PopupButtonOnMouseEnter;
                oldPopupButton.MouseLeave -= PopupButtonOnMouseLeave;
                oldPopupButton.PreviewMouseDoubleClick -= PopupButtonOnPreviewMouseDoubleClick;
            }

            // Attach event listeners to new object
            newPopupButton.MouseEnter += PopupButtonOnMouseEnter;
            newPopupButton.MouseLeave += PopupButtonOnMouseLeave;
            newPopupButton.PreviewMouseDoubleClick += PopupButtonOnPreviewMouseDoubleClick;
        }
        #endregion

        #region Event listener info for 'ColorPicker'
        private void InitializeColorPicker(ColorPicker oldColorPicker, ColorPicker newColorPicker)
        {
            if (newColorPicker == null)
            {
                return;
            }

            // Detach event listeners from object that is no longer in use.
            if (oldColorPicker != null)
            {
                oldColorPicker.SelectedBrushChanged -= OnSelectedBrushChangedFromColorPicker;
            }

            // Attach event listeners to new object
            newColorPicker.DataContext = this;
            newColorPicker.SelectedBrushChanged += OnSelectedBrushChangedFromColorPicker;
            // An empty or null CustomColors list leaves the picker's own default colors in place,
            // rather than blanking the custom area. Changing CustomColors later does not reach the
            // picker until the template is applied again.
            if (CustomColors != null && CustomColors.Any())
            {
                newColorPicker.CustomColors = CustomColors;
            }

            // An empty title likewise keeps the picker's default title.
            if (!string.IsNullOrEmpty(CustomColorsTitle))
            {
                newColorPicker.CustomColorsTitle = CustomColorsTitle;
            }
        }
        #endregion

        #region Event listener info for 'LayoutRoot'
        private void InitializeLayoutRoot(Grid oldLayoutRoot, Grid newLayoutRoot)
        {
            if (newLayoutRoot == null)
            {
                return;
            }

            // Detach event listeners from object that is no longer in use.
            if (oldLayoutRoot != null)
            {
                oldLayoutRoot.MouseLeftButtonUp -= LayoutRootOnMouseLeftButtonUp;
            }

            // Attach event listeners to new object
            newLayoutRoot.MouseLeftButtonUp += LayoutRootOnMouseLeftButtonUp;
        }
        #endregion
    }
}
