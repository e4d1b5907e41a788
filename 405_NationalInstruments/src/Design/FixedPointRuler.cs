/*
 * A WPF control shows a fixed-point type as a selection over a bit ruler inside a horizontal
 * ScrollViewer. The selection's pixel left edge and width stay in step with IntegerBits,
 * FractionalBits, WordLength and IsSigned, which are bound two-way to a FixedPointRulerViewModel.
 * Mouse drags on the selection, drags of either edge thumb and typed shortcut text all end in
 * UpdateSelection, which turns pixels back into bit counts through the ruler canvas. Changes to
 * the dependency properties flow the other way and reposition the selection. Dragging near a
 * viewport edge sets scroll speeds on the view model, and its change notifications drive a timer
 * that scrolls the viewer and moves the selection together.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Represents the fixed-point ruler control.
    /// </summary>
    [TemplatePart(Name = "PART_RulerCanvas", Type = typeof(FixedPointRulerCanvas))]
    [TemplatePart(Name = "PART_RulerSelection", Type = typeof(FixedPointRulerSelection))]
    [TemplatePart(Name = "PART_ScrollViewer", Type = typeof(System.Windows.Controls.ScrollViewer))]
    [TemplatePart(Name = "PART_LeftThumb", Type = typeof(System.Windows.Controls.Primitives.Thumb))]
    [TemplatePart(Name = "PART_RightThumb", Type = typeof(System.Windows.Controls.Primitives.Thumb))]
    [TemplatePart(Name = "PART_ConfigurationTextGrid", Type = typeof(System.Windows.Controls.Grid))]
    [TemplatePart(Name = "PART_ConfigurationTextBox", Type = typeof(System.Windows.Controls.TextBox))]
    public class FixedPointRuler : System.Windows.Controls.Control, INotifyPropertyChanged
    {
        /// <summary>
        /// Prefix for contextual-help ids of dialog elements; OnApplyTemplate appends
        /// "SignedOption" to it.
        /// </summary>
        private static readonly string _fixedPointConfiguratorId;

        private FixedPointRulerCanvas _rulerCanvas;
        private FixedPointRulerSelection _selection;
        private System.Windows.Controls.ScrollViewer _scrollViewer;
        private System.Windows.Controls.Primitives.Thumb _leftThumb;
        private System.Windows.Controls.Primitives.Thumb _rightThumb;
        private System.Windows.Controls.TextBox _configurationTextBox;
        private System.Windows.Controls.Grid _configurationTextGrid;

        /// <summary>
        /// MoveSelectionOutOfAutoScrollRegion keeps the selection (4 + 1) bits away from either
        /// viewport edge, so a finished drag never rests inside the slow-scroll band.
        /// </summary>
        private const ushort AutoScrollSlowBitThreshold = 4;
        /// <summary>
        /// Amounts are pixels scrolled per timer tick. With the 100 ms tick, slow moves 50 px per
        /// second, medium 150 and fast 1250.
        /// </summary>
        private const double AutoScrollSlowAmount = 5;

        private const ushort AutoScrollMediumBitThreshold = 2;
        private const double AutoScrollMediumAmount = 15;

        private const double AutoScrollFastAmount = 125;
        private const int AutoScrollDelayInMilliseconds = 100;
        /// <summary>
        /// Created in the constructor but only started by StartScrolling. _autoScrollAmount is
        /// signed: a positive amount lowers the horizontal offset and a negative amount raises it.
        /// </summary>
        private PlatformDispatcherTimer _autoScrollTimer;
        private double _autoScrollAmount;

        public const double ConfigurationTextHeight = 25;

        /// <summary>
        /// Registers the four configuration properties with one shared change callback and
        /// overrides the default style key, so the control gets the template whose parts
        /// OnApplyTemplate looks up.
        /// </summary>
        static FixedPointRuler()
        {
            _fixedPointConfiguratorId = "NI.FixedPointConfigurationCommands:" + "FixedPointConfiguratorOperatorDialog" + ".";

            // The default is cast to uint so the stored value matches the (uint) cast in the
            // WordLength getter.
            WordLengthProperty = PlatformDependencyProperty.Register("WordLength", typeof(FixedPointRuler), (uint) 0, OnConfigurationPropertyChanged);
            IntegerBitsProperty = PlatformDependencyProperty.Register("IntegerBits", typeof(FixedPointRuler), 0, OnConfigurationPropertyChanged);
            FractionalBitsProperty = PlatformDependencyProperty.Register("FractionalBits", typeof(FixedPointRuler), 0, OnConfigurationPropertyChanged);
            IsSignedProperty = PlatformDependencyProperty.Register("IsSigned", typeof(FixedPointRuler), true, OnConfigurationPropertyChanged);
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FixedPointRuler), new FrameworkPropertyMetadata(typeof(FixedPointRuler)));
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="FixedPointRuler"/> class.
        /// </summary>
        public FixedPointRuler()
        {
            // Placing the selection needs layout sizes, so the first Loaded event calls
            // InitializeSelection. The handler then unhooks itself.
            Loaded += OnLoaded;
            _autoScrollTimer = new PlatformDispatcherTimer(new TimeSpan(0, 0, 0, 0, AutoScrollDelayInMilliseconds), OnAutoScrollElapsed);
        }

        /// <summary>
        /// Gets and sets the view model.
        /// </summary>
        public FixedPointRulerViewModel ViewModel
        {
            // Direct cast: a DataContext of another type throws InvalidCastException, and a null
            // DataContext returns null.
            get
            {
                return (FixedPointRulerViewModel)DataContext;
            }
            set
            {
                // The old view model is read before it is replaced, so UpdateBindings can unhook
                // its PropertyChanged handler.
                FixedPointRulerViewModel oldViewModel = DataContext as FixedPointRulerViewModel;
                NationalInstruments.Core.DataContext.SetDataContext(this, value);
                UpdateBindings(oldViewModel, value);
            }
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Attaches an info tip to the signed check box under the help id built from the static
            // prefix.
            InfoTipProvider.SetupInfoTipForDialogElement((System.Windows.Controls.CheckBox)GetTemplateChild("PART_SignedOption"),
                LocalizedStrings.FixedPointRulerDialog_SignedOption,
                _fixedPointConfiguratorId + "SignedOption");

            _rulerCanvas = GetTemplateChild("PART_RulerCanvas") as FixedPointRulerCanvas;
            _scrollViewer = GetTemplateChild("PART_ScrollViewer") as System.Windows.Controls.ScrollViewer;
            _selection = GetTemplateChild("PART_RulerSelection") as FixedPointRulerSelection;
            // These four handlers together implement drag-to-move of the selection with mouse
            // capture.
            _selection.MouseLeftButtonDown += SelectionOnMouseLeftButtonDown;
            _selection.MouseMove += SelectionOnMouseMove;
            _selection.MouseLeftButtonUp += SelectionOnMouseLeftButtonUp;
            _selection.LostMouseCapture += SelectionOnLostMouseCapture;
            // The selection sits just below the ruler's baseline.
            Canvas.SetTop(_selection, _rulerCanvas.BaselineHeight);


            _leftThumb = GetTemplateChild("PART_LeftThumb") as System.Windows.Controls.Primitives.Thumb;
            _leftThumb.DragStarted += LeftThumbOnDragStarted;
            _leftThumb.DragDelta += LeftThumbOnDragDelta;
            _leftThumb.DragCompleted += LeftThumbOnDragCompleted;
            // Puts each thumb's bottom 3 px above the line at baseline + 30, where the
            // configuration text grid starts. For example, baseline 20 and thumb height 10 give 20
            // + 30 - 10 - 3 = 37.
            double thumbTop = _rulerCanvas.BaselineHeight + 30 - _leftThumb.Height - 3;
            Canvas.SetTop(_leftThumb, thumbTop);

            _rightThumb = GetTemplateChild("PART_RightThumb") as System.Windows.Controls.Primitives.Thumb;
            _rightThumb.DragStarted += RightThumbOnDragStarted;
            _rightThumb.DragDelta += RightThumbOnDragDelta;
            _rightThumb.DragCompleted += RightThumbOnDragCompleted;
            Canvas.SetTop(_rightThumb, thumbTop);

            _configurationTextGrid = GetTemplateChild("PART_ConfigurationTextGrid") as System.Windows.Controls.Grid;
            Canvas.SetTop(_configurationTextGrid, _rulerCanvas.BaselineHeight + 30);

            _configurationTextBox = GetTemplateChild("PART_ConfigurationTextBox") as System.Windows.Controls.TextBox;
            // Focus gain starts edit mode and focus loss commits it. Return commits too.
            _configurationTextBox.GotKeyboardFocus += HandleConfigurationTextBoxGotKeyboardFocus;
            _configurationTextBox.LostKeyboardFocus += HandleConfigurationTextBoxLostKeyboardFocus;
            _configurationTextBox.KeyDown += HandleConfigurationTextBoxKeyDown;
            // A preview handler, so it runs before the text box processes the click.
            _configurationTextBox.PreviewMouseLeftButtonDown += HandleConfigurationTextLeftButtonDown;
        }

        /// <summary>
        /// The first click on an unfocused box only focuses it and marks the event handled. This
        /// keeps the click from placing the caret and undoing the SelectAll done in the focus
        /// handler.
        /// </summary>
        private void HandleConfigurationTextLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var textBox = sender as System.Windows.Controls.TextBox;
            if (textBox != null && !textBox.IsKeyboardFocusWithin)
            {
                textBox.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Entering edit mode replaces the text with the short form built from the current integer
        /// and fractional bits, all selected so typing overwrites it.
        /// </summary>
        private void HandleConfigurationTextBoxGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var textBox = sender as System.Windows.Controls.TextBox;
            if (textBox != null)
            {
                // The flag is set before ConfigurationText is written. OnViewModelPropertyChanged
                // then sees IsUserModifyingType as true and skips reparsing. The flag also makes
                // UpdateSelection a no-op while the edit lasts.
                ViewModel.IsEditingConfigurationText = true;
                ViewModel.ConfigurationText = FixedPointHelpers.GetTypeDescriptionShortcut(IntegerBits, FractionalBits);
                textBox.SelectAll();
            }
        }

        private void HandleConfigurationTextBoxLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            CommitConfigurationTextEditing();
        }

        /// <summary>
        /// Acts only while editing, so repeated calls are harmless. Drags, scrolls and Return call
        /// it first, so pending typed text is applied before any gesture changes the type.
        /// </summary>
        private void CommitConfigurationTextEditing()
        {
            if (ViewModel.IsEditingConfigurationText)
            {
                // The flag is cleared before ExpandConfigurationText so its UpdateSelection calls
                // are not blocked. Keyboard.ClearFocus raises LostKeyboardFocus, which re-enters
                // this method, finds the flag false and returns.
                ViewModel.IsEditingConfigurationText = false;
                ExpandConfigurationText();

                if (_configurationTextBox.IsKeyboardFocusWithin)
                {
                    Keyboard.ClearFocus();
                }
            }
        }

        /// <summary>
        /// Only Return is consumed; all other keys reach the text box.
        /// </summary>
        private void HandleConfigurationTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                CommitConfigurationTextEditing();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the short form only if it parses and the view model's indexer returns null for
        /// ConfigurationText. In both branches the text is then replaced by the full description of
        /// the current type, so rejected input is simply overwritten.
        /// </summary>
        private void ExpandConfigurationText()
        {
            uint wordLength;
            int integerBits;
            int fractionalBits;
            bool isParsed = FixedPointHelpers.TryParseTypeDescriptionShortcut(_configurationTextBox.Text, out wordLength, out integerBits, out fractionalBits);
            if (isParsed && ViewModel["ConfigurationText"] == null)
            {
                // Each setter goes through the two-way binding into FixedPointViewModel and also
                // fires OnConfigurationPropertyChanged. That handler re-lays out the selection
                // from the properties.
                WordLength = wordLength;
                IntegerBits = integerBits;
                FractionalBits = fractionalBits;
                // Generated after the three setters, so the description reflects the newly applied
                // type.
                ViewModel.ConfigurationText = FixedPointHelpers.GetTypeDescription(ViewModel.FixedPointViewModel.FixedPointType);
            }
            else
            {
                ViewModel.ConfigurationText = FixedPointHelpers.GetTypeDescription(ViewModel.FixedPointViewModel.FixedPointType);
            }

            // Recomputes the selection from the new bits and centers it before the view model is
            // told of the change.
            InitializeSelection();
            ViewModel.NotifyUserChangedType();
        }

        /// <summary>
        /// Binds the four dependency properties two-way to FixedPointViewModel paths on the new
        /// view model. From then on, changes in either direction reach UpdateSelection through
        /// OnConfigurationPropertyChanged.
        /// </summary>
        private void UpdateBindings(FixedPointRulerViewModel oldViewModel, FixedPointRulerViewModel newViewModel)
        {
            if (oldViewModel != null)
            {
                oldViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            }

            if (newViewModel != null)
            {
                SetBinding(IntegerBitsProperty, new Binding("FixedPointViewModel.IntegerBits") { Source = newViewModel, Mode = BindingMode.TwoWay });
                SetBinding(FractionalBitsProperty, new Binding("FixedPointViewModel.FractionalBits") { Source = newViewModel, Mode = BindingMode.TwoWay });
                SetBinding(WordLengthProperty, new Binding("FixedPointViewModel.WordLength") { Source = newViewModel, Mode = BindingMode.TwoWay });
                SetBinding(IsSignedProperty, new Binding("FixedPointViewModel.IsSigned") { Source = newViewModel, Mode = BindingMode.TwoWay });
                newViewModel.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        /// <summary>
        /// Routes view-model notifications. Speed changes start or stop timed scrolling, and a new
        /// PixelsPerBit re-lays out and recenters. A guard-bit change moves the selection out of
        /// the auto-scroll band. A ConfigurationText change made outside a user gesture is reparsed
        /// and centered; during a gesture the control itself is the source of the text.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            string propertyName = propertyChangedEventArgs.PropertyName;
            if (propertyName == "LeftSpeed")
            {
                ScrollLeft(ViewModel.LeftSpeed);
            }
            else if (propertyName == "RightSpeed")
            {
                ScrollRight(ViewModel.RightSpeed);
            }
            else if (propertyName == "PixelsPerBit")
            {
                InitializeSelection();
            }
            else if (propertyName == "FixedPointGuardBits")
            {
                MoveSelectionOutOfAutoScrollRegion();
            }
            else if (propertyName == "ConfigurationText" && !IsUserModifyingType)
            {
                ParseConfiguration();
                CenterSelection();
            }
        }

        /// <summary>
        /// True during a mouse drag of the selection, a drag of either thumb, a text edit, or
        /// view-model speed stepping.
        /// </summary>
        private bool IsUserModifyingType
        {
            get
            {
                return _mouseCaptured || _rightThumb.IsDragging || _leftThumb.IsDragging ||
                    ViewModel.IsEditingConfigurationText || ViewModel.IsUsingSpeedStep;   
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            Loaded -= OnLoaded;
            InitializeSelection();
        }

        /// <summary>
        /// A positive amount moves the view toward offset 0. ScrollRight passes the negated amount
        /// to move toward the canvas end.
        /// </summary>
        private void ScrollLeft(FixedPointRulerScrollingSpeed speed)
        {
            if (ViewModel.AllowMovement)
            {
                double amount = GetScrollAmountFromSpeed(speed);
                StartScrolling(amount);
            }
        }

        private void ScrollRight(FixedPointRulerScrollingSpeed speed)
        {
            if (ViewModel.AllowMovement)
            {
                double amount = GetScrollAmountFromSpeed(speed);
                StartScrolling(-amount);
            }
        }

        /// <summary>
        /// A speed of None maps to 0, which stops the timer and snaps the selection. Otherwise the
        /// timer keeps running, and a new amount only changes the step the next tick uses.
        /// </summary>
        private void StartScrolling(double amount)
        {
            CommitConfigurationTextEditing();

            _autoScrollAmount = amount;
            if (_autoScrollAmount != 0)
            {
                if (!_autoScrollTimer.IsEnabled)
                {
                    _autoScrollTimer.Start();
                }
            }
            else
            {
                StopScrolling();
            }
        }

        /// <summary>
        /// Resets both speeds and snaps the selection's left edge to a whole bit.
        /// </summary>
        private void StopScrolling()
        {
            if (_autoScrollTimer.IsEnabled)
            {
                _autoScrollTimer.Stop();
            }

            ViewModel.LeftSpeed = FixedPointRulerScrollingSpeed.None;
            ViewModel.RightSpeed = FixedPointRulerScrollingSpeed.None;

            SnapSelectionToClosestBit();
        }

        /// <summary>
        /// Tiers by distance in bits, with PixelsPerBit 10 as the example. Distances of 1 px or
        /// less, including negative ones when the pointer pushes past the edge, give Fast. Under 20
        /// px gives Medium, under 40 px gives Slow, and exactly 40 px gives None. The caller only
        /// asks when the distance is at most 4 bits.
        /// </summary>
        private FixedPointRulerScrollingSpeed GetScrollSpeedFromDistance(double distanceFromEdge)
        {
            if (distanceFromEdge <= 1.0)
            {
                return FixedPointRulerScrollingSpeed.Fast;
            }

            if (distanceFromEdge < (2 * ViewModel.PixelsPerBit))
            {
                return FixedPointRulerScrollingSpeed.Medium;
            }

            if (distanceFromEdge < (4 * ViewModel.PixelsPerBit))
            {
                return FixedPointRulerScrollingSpeed.Slow;
            }

            return FixedPointRulerScrollingSpeed.None;
        }

        private double GetScrollAmountFromSpeed(FixedPointRulerScrollingSpeed speed)
        {
            switch (speed)
            {
                case FixedPointRulerScrollingSpeed.Fast:
                    return AutoScrollFastAmount;
                case FixedPointRulerScrollingSpeed.Medium:
                    return AutoScrollMediumAmount;
                case FixedPointRulerScrollingSpeed.Slow:
                    return AutoScrollSlowAmount;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Clamps each step so the offset stays between 0 and canvas width minus viewport width.
        /// For example, offset 30 with amount 125 becomes 30 and scrolls to 0. With width 1000,
        /// viewport 300, offset 650 and amount -125, the amount becomes -50 and scrolls to 700.
        /// </summary>
        private void OnAutoScrollElapsed(object sender, EventArgs e)
        {
            double amount = _autoScrollAmount;

            if (amount > 0 && _scrollViewer.HorizontalOffset - amount < 0)
            {
                amount = _scrollViewer.HorizontalOffset;
            }
            else if (amount < 0 && _scrollViewer.HorizontalOffset + _scrollViewer.ViewportWidth - amount > _rulerCanvas.ActualWidth)
            {
                amount = (_rulerCanvas.ActualWidth - _scrollViewer.HorizontalOffset - _scrollViewer.ViewportWidth) * -1;
            }

            _scrollViewer.ScrollToHorizontalOffset(_scrollViewer.HorizontalOffset - amount);

            // The selection and the drag anchor shift by the same amount the view scrolled. The
            // selection keeps its place on screen while covering new bits, and the next mouse move
            // measures its delta from the adjusted anchor.
            double selectionLeft = Canvas.GetLeft(_selection);
            selectionLeft -= amount;
            _canvasX -= amount;
            UpdateSelection(selectionLeft, _selection.Width);

            ViewModel.NotifyUserChangedType();
        }

        /// <summary>
        /// _mouseCaptured is true from a permitted button-down until release or loss of capture.
        /// _canvasX is the last pointer X in ruler-canvas coordinates and serves as the drag
        /// anchor.
        /// </summary>
        private bool _mouseCaptured;
        private double _canvasX;
        private void SelectionOnMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var uiElement = sender as UIElement;
            if (ViewModel.AllowMovement)
            {
                // Capture keeps MouseMove arriving while the pointer is outside the selection.
                // Without AllowMovement no drag starts at all.
                Mouse.Capture(uiElement);
                _mouseCaptured = true;
                CommitConfigurationTextEditing();
                _canvasX = mouseButtonEventArgs.GetPosition(_rulerCanvas).X;
            }
        }
        /// <summary>
        /// Moves the selection by the pointer's travel since the anchor and clamps it inside the
        /// visible viewport. leftDistance and rightDistance are measured before clamping, so they
        /// go negative when the pointer pushes past an edge, and that yields Fast scrolling.
        /// </summary>
        private void SelectionOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            if (_mouseCaptured)
            {
                double mousePositionX = mouseEventArgs.GetPosition(_rulerCanvas).X;
                double scrollPosX = mouseEventArgs.GetPosition(_scrollViewer).X;

                double selectionLeft = Canvas.GetLeft(_selection);
                double realLeft = selectionLeft + mousePositionX - _canvasX;
                double leftDistance = realLeft - _scrollViewer.HorizontalOffset;
                double rightDistance = (_scrollViewer.HorizontalOffset + _scrollViewer.ViewportWidth) - realLeft - _selection.Width;

                if (leftDistance < 0)
                {
                    realLeft = realLeft - leftDistance;
                }

                if (rightDistance < 0)
                {
                    realLeft = (_scrollViewer.HorizontalOffset + _scrollViewer.ViewportWidth) - _selection.Width;
                }

                selectionLeft = realLeft;
                UpdateSelection(selectionLeft, _selection.Width);

                // The anchor only follows the pointer while it is horizontally inside the viewer.
                // Beyond the edge, each move recomputes the same overshoot and the selection stays
                // pinned at the clamped edge.
                if (scrollPosX >= 0 && scrollPosX <= _scrollViewer.ActualWidth)
                {
                    _canvasX = mousePositionX;
                }

                // (2 * PixelsPerBit) * 2 is four bits, the outer limit of the Slow band. The left
                // edge is checked first, so only one speed is set per move.
                if (leftDistance <= (2 * ViewModel.PixelsPerBit) * 2)
                {
                    ViewModel.LeftSpeed = GetScrollSpeedFromDistance(leftDistance);
                }
                else if (rightDistance <= (2 * ViewModel.PixelsPerBit) * 2)
                {
                    ViewModel.RightSpeed = GetScrollSpeedFromDistance(rightDistance);
                }
                else
                {
                    ViewModel.LeftSpeed = FixedPointRulerScrollingSpeed.None;
                    ViewModel.RightSpeed = FixedPointRulerScrollingSpeed.None;
                }

                ViewModel.NotifyUserChangedType();
            }
        }

        private void SelectionOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            if (_mouseCaptured)
            {
                // Releasing capture raises LostMouseCapture, whose handler stops any auto-scroll
                // and resets both speeds.
                Mouse.Capture(null);
                _mouseCaptured = false;

                SnapSelectionToClosestBit();
                MoveSelectionOutOfAutoScrollRegion();
            }
        }

        /// <summary>
        /// Rounds the left edge to a whole number of bits. With PixelsPerBit 10, 137 becomes 140,
        /// and 135 also becomes 140 because midpoints round away from zero.
        /// </summary>
        private void SnapSelectionToClosestBit()
        {
            double selectionLeft = Canvas.GetLeft(_selection);
            selectionLeft = RoundToNearestPixel(selectionLeft);
            UpdateSelection(selectionLeft, _selection.Width);
        }

        /// <summary>
        /// Scrolls so the selection ends at least five bits from either viewport edge. With
        /// PixelsPerBit 10 the threshold is 50. At offset 200 and selection left 220 the left
        /// distance is 20, so the view scrolls to 170 and the distance becomes 50.
        /// </summary>
        private void MoveSelectionOutOfAutoScrollRegion()
        {
            double selectionLeft = Canvas.GetLeft(_selection);
            double leftDistance = selectionLeft - _scrollViewer.HorizontalOffset;
            double rightDistance = (_scrollViewer.HorizontalOffset + _scrollViewer.ViewportWidth) - selectionLeft - _selection.Width;
            double slowThreshold = (AutoScrollSlowBitThreshold + 1) * ViewModel.PixelsPerBit;

            if (leftDistance < slowThreshold)
            {
                double newLeft = _scrollViewer.HorizontalOffset - slowThreshold + leftDistance;
                _scrollViewer.ScrollToHorizontalOffset(newLeft);
            }
            else if (rightDistance < slowThreshold)
            {
                double newLeft = _scrollViewer.HorizontalOffset + slowThreshold - rightDistance;
                _scrollViewer.ScrollToHorizontalOffset(newLeft);
            }
        }

        /// <summary>
        /// Also covers capture taken away by something other than the button-up, so a drag never
        /// leaves the timer running.
        /// </summary>
        private void SelectionOnLostMouseCapture(object sender, EventArgs e)
        {
            _mouseCaptured = false;
            StopScrolling();
        }

        private void RightThumbOnDragStarted(object sender, DragStartedEventArgs dragStartedEventArgs)
        {
            CommitConfigurationTextEditing();
        }

        /// <summary>
        /// The left edge stays put and the width follows the drag, clamped to the view model's
        /// word-length range.
        /// </summary>
        private void RightThumbOnDragDelta(object sender, DragDeltaEventArgs dragDeltaEventArgs)
        {
            double selectionLeft = Canvas.GetLeft(_selection);
            double selectionWidth = _selection.Width + dragDeltaEventArgs.HorizontalChange;
            selectionWidth = EnforceSizeLimits(selectionWidth);
            UpdateSelection(selectionLeft, selectionWidth);

            ViewModel.NotifyUserChangedType();
        }

        private void RightThumbOnDragCompleted(object sender, DragCompletedEventArgs dragCompletedEventArgs)
        {
            double selectionLeft = Canvas.GetLeft(_selection);
            // Rounds the width to whole bits and clamps again, since rounding can cross a limit.
            double selectionWidth = RoundToNearestPixel(_selection.Width);
            selectionWidth = EnforceSizeLimits(selectionWidth);
            UpdateSelection(selectionLeft, selectionWidth);

            MoveSelectionOutOfAutoScrollRegion();
        }

        /// <summary>
        /// Right edge in canvas pixels, recorded when a left-thumb drag starts. It stays fixed
        /// while the left edge moves.
        /// </summary>
        private double _dragFixedPoint;
        private void LeftThumbOnDragStarted(object sender, DragStartedEventArgs dragStartedEventArgs)
        {
            CommitConfigurationTextEditing();
            double selectionLeft = Canvas.GetLeft(_selection);
            _dragFixedPoint = selectionLeft + _selection.Width;
        }

        /// <summary>
        /// The width is clamped first and then the left edge is derived from it, so the right edge
        /// never moves. With PixelsPerBit 10 and a 64-bit maximum, a fixed point of 800 and a
        /// requested left of 100 give a width of 700, clamped to 640, so the left edge lands at
        /// 160.
        /// </summary>
        private void LeftThumbOnDragDelta(object sender, DragDeltaEventArgs dragDeltaEventArgs)
        {
            double newSelectionLeft = Canvas.GetLeft(_selection) + dragDeltaEventArgs.HorizontalChange;
            double newSelectionWidth = _dragFixedPoint - newSelectionLeft;
            newSelectionWidth = EnforceSizeLimits(newSelectionWidth);
            newSelectionLeft = _dragFixedPoint - newSelectionWidth;
            UpdateSelection(newSelectionLeft, newSelectionWidth);

            ViewModel.NotifyUserChangedType();
        }

        private void LeftThumbOnDragCompleted(object sender, DragCompletedEventArgs dragCompletedEventArgs)
        {
            double newSelectionLeft = Canvas.GetLeft(_selection);
            double selectionLeft = RoundToNearestPixel(newSelectionLeft);
            double selectionWidth = _dragFixedPoint - selectionLeft;
            selectionWidth = EnforceSizeLimits(selectionWidth);
            selectionLeft = _dragFixedPoint - selectionWidth;
            UpdateSelection(selectionLeft, selectionWidth);

            MoveSelectionOutOfAutoScrollRegion();
        }

        /// <summary>
        /// Rounds to the nearest multiple of PixelsPerBit, not to a device pixel, with midpoints
        /// away from zero.
        /// </summary>
        private double RoundToNearestPixel(double x)
        {
            return Math.Round(x / ViewModel.PixelsPerBit, MidpointRounding.AwayFromZero) * ViewModel.PixelsPerBit;
        }

        /// <summary>
        /// Compares in bits and returns the width unchanged when it lies within the view model's
        /// minimum and maximum word length.
        /// </summary>
        private double EnforceSizeLimits(double width)
        {
            double wordLength = width / ViewModel.PixelsPerBit;
            if (wordLength > ViewModel.MaximumWordLength)
            {
                width = ViewModel.MaximumWordLength * ViewModel.PixelsPerBit;
            }
            else if (wordLength < ViewModel.MinimumWordLength)
            {
                width = ViewModel.MinimumWordLength * ViewModel.PixelsPerBit;
            }

            return width;
        }

        public uint WordLength
        {
            get
            {
                return (uint)GetValue(WordLengthProperty);
            }
            set
            {
                SetValue(WordLengthProperty, value);
            }
        }
        public static readonly PlatformDependencyProperty WordLengthProperty;

        public double WordLengthPixels
        {
            get
            {
                return WordLength * ViewModel.PixelsPerBit;
            }
        }

        public int IntegerBits
        {
            get
            {
                return (int)GetValue(IntegerBitsProperty);
            }
            set
            {
                SetValue(IntegerBitsProperty, value);
            }
        }
        public static readonly PlatformDependencyProperty IntegerBitsProperty;

        public int FractionalBits
        {
            get
            {
                return (int)GetValue(FractionalBitsProperty);
            }
            set
            {
                SetValue(FractionalBitsProperty, value);
            }
        }
        public static readonly PlatformDependencyProperty FractionalBitsProperty;

        public bool IsSigned
        {
            get
            {
                return (bool)GetValue(IsSignedProperty);
            }
            set
            {
                SetValue(IsSignedProperty, value);
            }
        }
        public static readonly PlatformDependencyProperty IsSignedProperty;

        /// <summary>
        /// Before the template is applied _rulerCanvas is null and changes are ignored. OnLoaded
        /// lays out the selection later.
        /// </summary>
        private static void OnConfigurationPropertyChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            var fixedPointRuler = source.Visual as FixedPointRuler;
            if (fixedPointRuler != null)
            {
                fixedPointRuler.OnConfigurationPropertyChanged();
            }
        }

        private void OnConfigurationPropertyChanged()
        {
            if (_rulerCanvas != null)
            {
                UpdateSelection();
            }
        }



        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Places the selection from the bit properties, then scrolls to center it.
        /// </summary>
        private void InitializeSelection()
        {
            UpdateSelection();
            CenterSelection();
        }

        /// <summary>
        /// Left edge from IntegerBits and width from WordLength. Passing false keeps FractionalBits
        /// and WordLength from being recomputed out of pixel geometry.
        /// </summary>
        private void UpdateSelection()
        {
            double left = _rulerCanvas.ConvertIntegerBitsToPixels(IntegerBits);
            UpdateSelection(left, WordLengthPixels, false);
        }

        /// <summary>
        /// Used by user gestures, where the pixel geometry is authoritative and bit counts are
        /// derived from it.
        /// </summary>
        private void UpdateSelection(double left, double width)
        {
            UpdateSelection(left, width, true);
        }

        /// <summary>
        /// Re-entrancy guard. Setting a bit property inside the update fires
        /// OnConfigurationPropertyChanged, and this flag turns the nested UpdateSelection into a
        /// no-op so it cannot overwrite the geometry being applied.
        /// </summary>
        private bool _isUpdatingSelection = false;
        private void UpdateSelection(double left, double width, bool allowComponentChanges)
        {
            if (!_isUpdatingSelection && !ViewModel.IsEditingConfigurationText)
            {
                _isUpdatingSelection = true;

                double stackPanelLeft;
                // distanceFromCenter is the scroll offset that would center the selection, the
                // same formula CenterSelection uses. If it is negative, the grid aligns with the
                // selection's left edge. If centering would scroll past the canvas end, the grid
                // is right-aligned to the selection's right edge.
                double distanceFromCenter = left - (_scrollViewer.ActualWidth - _selection.Width) / 2d;
                if (distanceFromCenter < 0)
                {
                    stackPanelLeft = left;
                }
                else if (distanceFromCenter + _scrollViewer.ViewportWidth > _rulerCanvas.ActualWidth)
                {
                    stackPanelLeft = left + width - _configurationTextGrid.Width;
                }
                else
                {
                    // A selection narrower than the grid's MinWidth gets the grid centered over
                    // it. With MinWidth 100, width 40 and left 500, the grid goes to 470.
                    if (width < _configurationTextGrid.MinWidth)
                    {
                        stackPanelLeft = left - (_configurationTextGrid.MinWidth - width) / 2d;
                    }
                    else
                    {
                        stackPanelLeft = left;
                    }
                }

                Canvas.SetLeft(_configurationTextGrid, stackPanelLeft);

                double selectionLeft = Canvas.GetLeft(_selection);
                // IntegerBits is only recomputed when the left edge actually moved.
                if (left != selectionLeft)
                {
                    Canvas.SetLeft(_selection, left);
                    int integerBits = _rulerCanvas.ConvertPixelsToIntegerBits(left);
                    if (IntegerBits != integerBits)
                    {
                        IntegerBits = integerBits;
                    }
                }

                // A pure move keeps the word length and shifts the binary point. With PixelsPerBit
                // 10, width 160 is 16 bits, so with IntegerBits 5 the fractional bits become 11.
                if (allowComponentChanges && width == _selection.Width)
                {
                    FractionalBits = (int)(width / ViewModel.PixelsPerBit - IntegerBits);
                }
                else
                {
                    // On a resize, the grid never gets narrower than its MinWidth. With component
                    // changes allowed, fractional bits come from the right edge's position and the
                    // word length is the sum of both counts.
                    _selection.Width = width;
                    _configurationTextGrid.Width = width < _configurationTextGrid.MinWidth ? _configurationTextGrid.MinWidth : width;

                    if (allowComponentChanges)
                    {
                        int fractionalBits = _rulerCanvas.ConvertPixelsToFractionalBits(left + width);
                        if (FractionalBits != fractionalBits)
                        {
                            FractionalBits = fractionalBits;
                        }

                        uint wordLength = (uint)(IntegerBits + FractionalBits);
                        if (WordLength != wordLength)
                        {
                            WordLength = wordLength;
                        }
                    }
                }

                // Both thumbs are centered on the selection's edges.
                Canvas.SetLeft(_leftThumb, left - (_leftThumb.Width / 2));
                Canvas.SetLeft(_rightThumb, left + width - (_rightThumb.Width / 2));

                _isUpdatingSelection = false;
            }
        }

        /// <summary>
        /// Parses the full description from the text box. Only the three bit counts are applied,
        /// and each setter re-lays out the selection through OnConfigurationPropertyChanged.
        /// </summary>
        private void ParseConfiguration()
        {
            bool isSigned;
            bool autoAdjustSelection;
            uint wordLength;
            int integerBits;
            int fractionalBits;
            bool isParsed = FixedPointHelpers.TryParseTypeDescription(_configurationTextBox.Text, out isSigned, out autoAdjustSelection, out wordLength, out integerBits, out fractionalBits);
            if (isParsed)
            {
                IntegerBits = integerBits;
                FractionalBits = fractionalBits;
                WordLength = wordLength;
            }
        }

        /// <summary>
        /// Skipped during user gestures. It scrolls so the selection sits mid-viewport, clamped
        /// between 0 and canvas width minus viewport width. For example, viewer width 400,
        /// selection width 100 and left 1000 give offset 850.
        /// </summary>
        private void CenterSelection()
        {
            if (!IsUserModifyingType)
            {
                double selectionLeft = _rulerCanvas.ConvertIntegerBitsToPixels(IntegerBits);
                double newScrollOffset = selectionLeft - (_scrollViewer.ActualWidth - _selection.Width) / 2d;
                if (newScrollOffset < 0)
                {
                    newScrollOffset = 0;
                }

                if (newScrollOffset + _scrollViewer.ViewportWidth > _rulerCanvas.ActualWidth)
                {
                    newScrollOffset = _rulerCanvas.ActualWidth - _scrollViewer.ViewportWidth;
                }

                _scrollViewer.ScrollToHorizontalOffset(newScrollOffset);
            }
        }
    }
}
