/*
 * Draws up to 64 ellipses on the template's PART_BubbleCanvas and loops each one on a repeating
 * storyboard that scales it up from nothing while moving it from a random height to the top of the
 * canvas. Loading, canvas resizing and most property changes do not rebuild the bubbles at once:
 * they call RestartBubbles, which starts a one-second DispatcherTimer, and its tick reaches
 * BubbleStart through the lazily created listener, which cancels the timer, removes the current
 * set and builds a new one. The instance shares a clamped copy of BubbleCount in _bubbleCount, the
 * parallel _bubbles and _storyboards arrays, and the pending timer in _oneTime. Nothing is drawn
 * until OnApplyTemplate has found the canvas, because StartBubbles and StopBubbles both return
 * early without it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a custom control that visualizes bubbles rising to the surface.
    /// </summary>
    [DefaultProperty("BubbleCount")]
    [TemplatePart(Name = "PART_BubbleCanvas", Type = typeof(Canvas))]
    public class Bubbles : Control
    {
        /// <summary>
        /// Upper bound on the bubble count, enforced both by BubbleCountCoerce and again in
        /// OnBubbleCountChanged, so a request for 100 bubbles yields 64.
        /// </summary>
        private const int MaxBubbles = 64;
        /// <summary>
        /// Canvas opacity while bubbles are off or the count is zero, against RunningOpacity while
        /// they animate.
        /// </summary>
        private const double StoppedOpacity = .1;
        private const double RunningOpacity = .6;
        private const double DefaultBubbleSize = 10.0;
        private const string DefaultName = "Bubble";
        /// <summary>
        /// Default for BubbleGrowTime, in milliseconds.
        /// </summary>
        private const int GrowTime = 500;
        /// <summary>
        /// Default for BubbleRiseTime, in milliseconds: the time a bubble takes to rise the full
        /// canvas height.
        /// </summary>
        private const int MaxRiseTime = 2000;
        private const int PopTime = 200;

        /// <summary>
        /// Identifies the BubbleCount dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleCountProperty = DependencyProperty.Register(
            "BubbleCount",
            typeof(int),
            typeof(Bubbles),
            new PropertyMetadata(10, BubbleCountChangedShim));

        /// <summary> 
        /// Identifies the BubbleSize dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleSizeProperty = DependencyProperty.Register(
            "BubbleSize",
            typeof(double),
            typeof(Bubbles),
            new PropertyMetadata(DefaultBubbleSize, BubbleSizeChangedShim));

        /// <summary>
        /// Identifies the BubbleGrowTime dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleGrowTimeProperty = DependencyProperty.Register(
            "BubbleGrowTime",
            typeof(int),
            typeof(Bubbles),
            new PropertyMetadata(GrowTime, BubbleGrowTimeChangedShim));

        /// <summary>
        /// Identifies the BubbleRiseTime dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleRiseTimeProperty = DependencyProperty.Register(
            "BubbleRiseTime",
            typeof(int),
            typeof(Bubbles),
            new PropertyMetadata(MaxRiseTime, BubbleRiseTimeChangedShim));

        /// <summary>
        /// Identifies the DisplayBubbles dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayBubblesProperty = DependencyProperty.Register(
            "DisplayBubbles",
            typeof(bool),
            typeof(Bubbles),
            new PropertyMetadata(true, DisplayBubblesChangedShim));

        /// <summary>
        /// Identifies the BubbleBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleBrushProperty = DependencyProperty.Register(
            "BubbleBrush",
            typeof(Brush),
            typeof(Bubbles),
            new PropertyMetadata(null, BubbleBrushChangedShim));

        /// <summary>
        /// Filled on first read of DispatcherTimerTickListener, so one listener bound to
        /// BubbleStart serves every timer this control creates.
        /// </summary>
        private IWeakEventListener<DispatcherTimer> _privateBackingFieldForProperty_DispatcherTimerTickListener;
        private Canvas _privateBackingFieldForProperty_BubbleCanvas;
        
        /// <summary>
        /// The getter creates the listener on first use, so RestartBubbles and StopBubblesTimer can
        /// add and remove timers without checking for null.
        /// </summary>
        private IWeakEventListener<DispatcherTimer> DispatcherTimerTickListener
        {
            get
            {
                if (_privateBackingFieldForProperty_DispatcherTimerTickListener == null)
                {
                    DispatcherTimerTickListener = WeakEvent.CreateDispatcherTimerTickListener(BubbleStart);
                }
                return _privateBackingFieldForProperty_DispatcherTimerTickListener;
            }
            set
            {
                if (!object.Equals(_privateBackingFieldForProperty_DispatcherTimerTickListener, value))
                {
                    _privateBackingFieldForProperty_DispatcherTimerTickListener = value;
                }
            }
        }

        /// <summary>
        /// Read-only; only OnApplyTemplate assigns the backing field, so this is null before the
        /// template is applied or when the template has no Canvas named PART_BubbleCanvas.
        /// </summary>
        private Canvas BubbleCanvas
        {
            get
            {
                return _privateBackingFieldForProperty_BubbleCanvas;
            }
        }

        /// <summary>
        /// Clamped working copy of BubbleCount in the range 0 to 64; it sizes the arrays in
        /// StartBubbles and stays 0 until OnBubbleCountChanged first runs.
        /// </summary>
        private int _bubbleCount = 0;
        /// <summary>
        /// Parallel to _storyboards: entry i of that array animates entry i of this one, and
        /// StopBubbles walks both with one index.
        /// </summary>
        private Ellipse[] _bubbles;
        /// <summary>
        /// Set to null by StopBubbles, so a null or empty array means no set is running. Entries
        /// can be null where AnimateBubble gave up on a canvas with no height.
        /// </summary>
        private Storyboard[] _storyboards;

        /// <summary>
        /// The fixed seed is replaced in StartBubbles, before any number is drawn, by one taken
        /// from Environment.TickCount.
        /// </summary>
        private Random _randObj = new Random(3145256);

        /// <summary>
        /// Static, so names stay distinct across all instances ("Bubble0", "Bubble1", and so on);
        /// it is never reset.
        /// </summary>
        private static int _nextBubbleValue;
        /// <summary>
        /// Non-null while a restart is pending; RestartBubbles will not start a second timer while
        /// this is set.
        /// </summary>
        private DispatcherTimer _oneTime = null;

        /// <summary>
        /// Initializes static members of the <see cref="Bubbles"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static Bubbles()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Bubbles"/> class.
        /// </summary>
        public Bubbles()
        {
            // Points the theme lookup at the Bubbles style, whose template is expected to supply
            // PART_BubbleCanvas.
            DefaultStyleKey = typeof(Bubbles);
            InitializeInstance();
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Keeps the previous canvas so its SizeChanged handler can be moved to the new one.
            var oldBubbleCanvas = BubbleCanvas;
            _privateBackingFieldForProperty_BubbleCanvas = GetTemplateChild("PART_BubbleCanvas") as Canvas;
            InitializeBubbleCanvas(oldBubbleCanvas, BubbleCanvas);
            // Runs only after the canvas is known, because the handlers it calls do nothing
            // without it.
            InitializeTemplateParts();
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the number of bubbles.
        /// </summary>
        [Category("Value")]
        public int BubbleCount
        {
            get
            {
                return (int)GetValue(BubbleCountProperty);
            }

            set
            {
                SetValue(BubbleCountProperty, value);
            }
        }

        private static void BubbleCountChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Bubbles bubbles = (Bubbles)d;
            object newValue = e.NewValue;
            // If coercion changes the value, SetValue is called again, which re-enters this shim
            // with the coerced value, and only that second pass reaches OnBubbleCountChanged. For
            // example, -5 is replaced by 0 and the handler runs once, with 0.
            object coercedValue = BubbleCountCoerce(d, newValue);
            if (!object.Equals(coercedValue, newValue))
            {
                bubbles.SetValue(BubbleCountProperty, coercedValue);
            }
            else
            {
                bubbles.OnBubbleCountChanged((int)e.OldValue, (int)e.NewValue);
            }
        }

        /// <summary>
        /// Gets or sets the diameter of a single bubble.
        /// </summary>
        [Category("Appearance")]
        public double BubbleSize
        {
            get
            {
                return (double)GetValue(BubbleSizeProperty);
            }

            set
            {
                SetValue(BubbleSizeProperty, value);
            }
        }

        /// <summary>
        /// Uses the same re-entrant coercion as BubbleCountChangedShim; a negative size is stored
        /// as 0.0 before any restart is scheduled.
        /// </summary>
        private static void BubbleSizeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Bubbles bubbles = (Bubbles)d;
            object newValue = e.NewValue;
            object coercedValue = BubbleSizeCoerce(d, newValue);
            if (!object.Equals(coercedValue, newValue))
            {
                bubbles.SetValue(BubbleSizeProperty, coercedValue);
            }
            else
            {
                bubbles.OnBubbleSizeChanged();
            }
        }

        /// <summary>
        /// Gets or sets the amount of time required for a bubble to grow to its <see cref="Bubbles.BubbleSize"/> in milliseconds.
        /// </summary>
        [Category("Behavior")]
        public int BubbleGrowTime
        {
            get
            {
                return (int)GetValue(BubbleGrowTimeProperty);
            }

            set
            {
                SetValue(BubbleGrowTimeProperty, value);
            }
        }

        /// <summary>
        /// Uses the same re-entrant coercion pattern; a negative grow time becomes 0 before
        /// OnBubbleGrowTimeChanged runs.
        /// </summary>
        private static void BubbleGrowTimeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Bubbles bubbles = (Bubbles)d;
            object newValue = e.NewValue;
            object coercedValue = BubbleGrowTimeCoerce(d, newValue);
            if (!object.Equals(coercedValue, newValue))
            {
                bubbles.SetValue(BubbleGrowTimeProperty, coercedValue);
            }
            else
            {
                bubbles.OnBubbleGrowTimeChanged();
            }
        }

        /// <summary>
        /// Gets or sets the amount of time required for a bubble to travel to the surface in milliseconds.
        /// </summary>
        [Category("Behavior")]
        public int BubbleRiseTime
        {
            get
            {
                return (int)GetValue(BubbleRiseTimeProperty);
            }

            set
            {
                SetValue(BubbleRiseTimeProperty, value);
            }
        }

        /// <summary>
        /// Uses the same re-entrant coercion pattern; a negative rise time becomes 0 before
        /// OnBubbleRiseTimeChanged runs.
        /// </summary>
        private static void BubbleRiseTimeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Bubbles bubbles = (Bubbles)d;
            object newValue = e.NewValue;
            object coercedValue = BubbleRiseTimeCoerce(d, newValue);
            if (!object.Equals(coercedValue, newValue))
            {
                bubbles.SetValue(BubbleRiseTimeProperty, coercedValue);
            }
            else
            {
                bubbles.OnBubbleRiseTimeChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display bubbles.
        /// </summary>
        [Category("Appearance")]
        public bool DisplayBubbles
        {
            get
            {
                return (bool)GetValue(DisplayBubblesProperty);
            }

            set
            {
                SetValue(DisplayBubblesProperty, value);
            }
        }

        /// <summary>
        /// A bool needs no coercion, so the handler is called directly.
        /// </summary>
        private static void DisplayBubblesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Bubbles bubbles = (Bubbles)d;
            bubbles.OnDisplayBubblesChanged();
        }

        /// <summary>
        /// Gets or sets the fill of an individual bubble.
        /// </summary>
        [Category("Appearance")]
        public Brush BubbleBrush
        {
            get
            {
                return (Brush)GetValue(BubbleBrushProperty);
            }

            set
            {
                SetValue(BubbleBrushProperty, value);
            }
        }

        private static void BubbleBrushChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Bubbles bubbles = (Bubbles)d;
            // The handler is detached from the old brush (false) and attached to the new one
            // (true), so only the current brush's inner changes reach
            // BubbleBrushSubpropertyChanged_SL.
            FreezableExtensions.SafeSubpropertyChanged(e.OldValue, bubbles.BubbleBrushSubpropertyChanged_SL, false);
            FreezableExtensions.SafeSubpropertyChanged(e.NewValue, bubbles.BubbleBrushSubpropertyChanged_SL, true);
            bubbles.OnBubbleBrushChanged();
        }

        /// <summary>
        /// Routes an inner change of the current brush to the same path as replacing the brush, so
        /// the bubbles are rebuilt with its new state.
        /// </summary>
        void BubbleBrushSubpropertyChanged_SL(object sender, EventArgs e)
        {
            OnBubbleBrushChanged();
        }

        #endregion

        private void InitializeInstance()
        {
            // Loaded schedules a rebuild and Unloaded tears everything down, so bubbles animate
            // only while the control is in the tree.
            Loaded += Bubbles_Loaded;
            Unloaded += Bubbles_Unloaded;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeBubbleCanvas(Canvas oldBubbleCanvas, Canvas newBubbleCanvas)
        {
            // Detaching from the old canvas keeps a replaced template part from still scheduling
            // restarts on resize.
            if (oldBubbleCanvas != null)
            {
                oldBubbleCanvas.SizeChanged -= Bubbles_SizeChanged;
            }
            if (newBubbleCanvas != null)
            {
                newBubbleCanvas.SizeChanged += Bubbles_SizeChanged;
            }
        }

        // Calls to [...]Changed for each UI DP to set the UI initial state.  
        private void InitializeTemplateParts()
        {
            // The order matters on first application: _bubbleCount is still 0 here, so
            // OnDisplayBubblesChanged sets the dim opacity and StartBubbles returns early. The
            // next call then copies BubbleCount (default 10) into _bubbleCount, sets the running
            // opacity and schedules the first build.
            OnDisplayBubblesChanged();
            OnBubbleCountChanged(0, BubbleCount);
        }

        /// <summary>
        /// Implements the <see cref="Bubbles.DisplayBubbles" /> property's changed handler.
        /// </summary>
        public void OnDisplayBubblesChanged()
        {
            // Turning display on calls StartBubbles at once rather than through the timer; turning
            // it off stops a running set only if one exists.
            if (DisplayBubbles)
            {
                StartBubbles();
            }
            else if (_storyboards != null && _storyboards.Length > 0)
            {
                StopBubbles();
            }
            if (BubbleCanvas != null)
            {
                // The canvas is dimmed when display is off or there are no bubbles, and brightened
                // otherwise.
                if (!DisplayBubbles || _bubbleCount == 0)
                {
                    BubbleCanvas.Opacity = StoppedOpacity;
                }
                else
                {
                    BubbleCanvas.Opacity = RunningOpacity;
                }
            }
        }

        /// <summary>
        /// Implements the <see cref="Bubbles.BubbleCount" /> property's changed handler.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "oldValue", Justification = "Called from generated code")]
        public void OnBubbleCountChanged(int oldValue, int newValue)
        {
            // The clamp is repeated here because this method is public and can be called with
            // unchecked values: OnBubbleCountChanged(0, 100) stores 64, and -3 stores 0.
            _bubbleCount = newValue;
            if (_bubbleCount > MaxBubbles)
            {
                _bubbleCount = MaxBubbles;
            }
            if (_bubbleCount < 0)
            {
                _bubbleCount = 0;
            }
            // Without a canvas, or with display off, only the count is recorded; a later
            // StartBubbles uses it.
            if (BubbleCanvas != null && DisplayBubbles)
            {
                if (_bubbleCount == 0)
                {
                    BubbleCanvas.Opacity = StoppedOpacity;
                    // Zero bubbles: the set is removed now, and the RestartBubbles below does
                    // nothing because it requires a nonzero count.
                    StopBubbles();
                }
                else
                {
                    BubbleCanvas.Opacity = RunningOpacity;
                }
                // A nonzero count is applied only when the timer fires, about a second later.
                RestartBubbles();
            }
        }

        /// <summary>
        /// Implements the <see cref="Bubbles.BubbleSize" /> property's changed handler.
        /// </summary>
        public void OnBubbleSizeChanged()
        {
            // Size, fill and both durations are fixed into each ellipse and storyboard when it is
            // created, so this handler and the three after it can only schedule a rebuild.
            if (DisplayBubbles)
            {
                RestartBubbles();
            }
        }

        /// <summary>
        /// Implements the <see cref="Bubbles.BubbleBrush" /> property's changed handler.
        /// </summary>
        public void OnBubbleBrushChanged()
        {
            if (DisplayBubbles)
            {
                RestartBubbles();
            }
        }

        /// <summary>
        /// Implements the <see cref="Bubbles.BubbleGrowTime" /> property's changed handler.
        /// </summary>
        public void OnBubbleGrowTimeChanged()
        {
            if (DisplayBubbles)
            {
                RestartBubbles();
            }
        }

        /// <summary>
        /// Implements the <see cref="Bubbles.BubbleRiseTime" /> property's changed handler.
        /// </summary>
        public void OnBubbleRiseTimeChanged()
        {
            if (DisplayBubbles)
            {
                RestartBubbles();
            }
        }

        /// <summary>
        /// Implements the WPF-only bubble pop time changed handler.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "WPF Only")]
        public void OnBubblePopTimeChanged()
        {
        }

        // The control has been loaded.  
        private void Bubbles_Loaded(object sender, RoutedEventArgs e)
        {
            // Schedules a build instead of starting directly, so the canvas has a second to get
            // its layout size.
            RestartBubbles();
        }

        // The control has been unloaded.  
        private void Bubbles_Unloaded(object sender, RoutedEventArgs e)
        {
            // The pending timer is cancelled first, so no tick can rebuild bubbles after the
            // control has left the tree.
            StopBubblesTimer();
            StopBubbles();
        }

        private void BubbleStart(object sender, EventArgs e)
        {
            // StopBubblesTimer returns true only when a timer was pending, so a tick after the
            // timer has been cleared does nothing, and each timer fires at most once.
            if (StopBubblesTimer())
            {
                if (_storyboards != null && _storyboards.Length > 0)
                {
                    // The old set is removed before the new one is built, so ellipses do not pile
                    // up on the canvas.
                    StopBubbles();
                }
                StartBubbles();
            }
        }

        // BubbleCanvas has been resized.  
        private void Bubbles_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Positions and rise times depend on ActualWidth and ActualHeight, so a resize
            // schedules a rebuild. The clip set below keeps bubbles from drawing outside the new
            // bounds.
            RestartBubbles();
            if (BubbleCanvas != null)
            {
                RectangleGeometry geometry = new RectangleGeometry();
                geometry.Rect = new Rect(0, 0, e.NewSize.Width, e.NewSize.Height);
                BubbleCanvas.Clip = geometry;
            }
        }

        /// <summary>
        /// The ellipse starts collapsed at Top 0, and AnimateBubble makes it visible. Its vertical
        /// position comes only from the TranslateTransform added there.
        /// </summary>
        private Ellipse CreateBubble(double x)
        {
            Ellipse bubble = new Ellipse();

            bubble.Name = DefaultName + _nextBubbleValue++;
            bubble.Visibility = Visibility.Collapsed;
            bubble.Width = bubble.Height = BubbleSize;
            bubble.Fill = BubbleBrush;
            if (BubbleCanvas != null)
            {
                BubbleCanvas.Children.Add(bubble);
                // Keeps the bubble inside the canvas horizontally: with width 200 and size 10, x =
                // 2 becomes 5 and x = 197 becomes 190. The left bound is half a diameter and the
                // right bound a full one, and neither applies without a canvas.
                if (x < bubble.Width / 2)
                {
                    x = bubble.Width / 2;
                }
                if (x > BubbleCanvas.ActualWidth - bubble.Width)
                {
                    x = BubbleCanvas.ActualWidth - bubble.Width;
                }
            }
            Canvas.SetLeft(bubble, x);
            Canvas.SetTop(bubble, 0);
            return bubble;
        }

        private Storyboard AnimateBubble(Ellipse bubble, double y)
        {
            TransformGroup transformGroup = null;
            Storyboard storyboard = new Storyboard();

            // Returns null before touching any transform, leaving the bubble collapsed;
            // StopBubbles skips null storyboards but still removes the bubble.
            if (BubbleCanvas == null || BubbleCanvas.ActualHeight == 0)
            {
                return null;
            }
            // A start point within one diameter of the bottom is moved up by one diameter: with
            // height 100 and size 10, y = 95 becomes 85, while y = 88 stays. The clamp below
            // catches results below 0 when the canvas is shorter than a bubble.
            if (y > BubbleCanvas.ActualHeight - bubble.Width)
            {
                y -= bubble.Width;
            }
            if (y < 0)
            {
                y = 0;
            }
            // The scale is added first and the translate second, and the property paths below
            // address them as Children[0] and Children[1], so this order must not change.
            transformGroup = new TransformGroup();
            bubble.RenderTransform = transformGroup;
            ScaleTransform scaleTransform = new ScaleTransform();
            // Scaling about the centre makes the bubble grow from its middle instead of its
            // top-left corner.
            scaleTransform.CenterX = bubble.Width / 2;
            scaleTransform.CenterY = bubble.Height / 2;
            scaleTransform.ScaleX = 1;
            scaleTransform.ScaleY = 1;
            transformGroup.Children.Add(scaleTransform);

            DoubleAnimation scaleAnimateX = new DoubleAnimation();
            scaleAnimateX.From = 0;
            scaleAnimateX.To = 1;
            // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so the
            // default of 500 gives half a second; a value of 0 shows the bubble at full size at
            // once.
            scaleAnimateX.Duration = new TimeSpan(0, 0, 0, 0, BubbleGrowTime);
            storyboard.Children.Add(scaleAnimateX);
            Storyboard.SetTarget(scaleAnimateX, bubble);
            Storyboard.SetTargetProperty(scaleAnimateX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)"));

            DoubleAnimation scaleAnimateY = new DoubleAnimation();
            scaleAnimateY.From = 0;
            scaleAnimateY.To = 1;
            scaleAnimateY.Duration = new TimeSpan(0, 0, 0, 0, BubbleGrowTime);
            storyboard.Children.Add(scaleAnimateY);
            Storyboard.SetTarget(scaleAnimateY, bubble);
            Storyboard.SetTargetProperty(scaleAnimateY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)"));

            TranslateTransform translateTransform = new TranslateTransform();
            transformGroup.Children.Add(translateTransform);
            // Rise time is proportional to distance: with a rise time of 2000, a height of 100 and
            // y = 85, the bubble takes 1700 ms. A bubble starting at y = 0 gets a zero duration.
            int time = (int)(BubbleRiseTime * y / BubbleCanvas.ActualHeight);
            DoubleAnimation translateAnimate = new DoubleAnimation();
            translateAnimate.From = y;
            translateAnimate.To = 0;
            translateAnimate.Duration = new TimeSpan(0, 0, 0, 0, time);
            storyboard.Children.Add(translateAnimate);
            Storyboard.SetTarget(translateAnimate, bubble);
            Storyboard.SetTargetProperty(translateAnimate, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[1].(TranslateTransform.Y)"));

            // A storyboard lasts as long as its longest child, so on each repeat the grow and the
            // rise restart together from the same x and y.
            storyboard.RepeatBehavior = RepeatBehavior.Forever;
            storyboard.AutoReverse = false;
            // The bubble is shown only just before the animation begins, so it never appears
            // unscaled at its resting spot.
            bubble.Visibility = Visibility.Visible;
            storyboard.Begin();
            return storyboard;
        }

        private void StartBubbles()
        {
            // All three conditions are needed: the arrays are sized from _bubbleCount, and
            // positions come from the canvas size.
            if (_bubbleCount == 0 || BubbleCanvas == null || !DisplayBubbles)
            {
                return;
            }
            // Reseeding from the tick count gives each rebuild a different layout. x is drawn from
            // [0, width) and y from [0, height), and both are then clamped by CreateBubble and
            // AnimateBubble.
            _randObj = new Random(Environment.TickCount);
            _bubbles = new Ellipse[_bubbleCount];
            for (int i = 0; i < _bubbleCount; i++)
            {
                // Every ellipse is created and added to the canvas before any animation starts, so
                // each one exists before its storyboard is built.
                _bubbles[i] = CreateBubble(BubbleCanvas.ActualWidth * _randObj.NextDouble());
            }
            _storyboards = new Storyboard[_bubbleCount];
            for (int i = 0; i < _bubbleCount; i++)
            {
                _storyboards[i] = AnimateBubble(_bubbles[i], BubbleCanvas.ActualHeight * _randObj.NextDouble());
            }
        }

        private void StopBubbles()
        {
            // With no canvas nothing is removed, and _storyboards stays as it was.
            if (_storyboards != null && BubbleCanvas != null)
            {
                for (int i = 0, l = _storyboards.Length; i < l; i++)
                {
                    if (_storyboards[i] != null)
                    {
                        _storyboards[i].Stop();
                    }
                    // Relies on _bubbles having the same length as _storyboards, which
                    // StartBubbles ensures by sizing both from the same _bubbleCount.
                    _bubbles[i].Visibility = Visibility.Collapsed;
                    BubbleCanvas.Children.Remove(_bubbles[i]);
                }
                // Only _storyboards is cleared; _bubbles keeps references to the removed ellipses
                // until the next StartBubbles replaces the array.
                _storyboards = null;
            }
        }

        private void RestartBubbles()
        {
            // Calls made while a timer is pending are merged into a single rebuild, one second
            // after the first call.
            if (_bubbleCount != 0 && _oneTime == null)
            {
                _oneTime = new DispatcherTimer();
                _oneTime.Interval = TimeSpan.FromSeconds(1);
                // Adding the timer to the shared listener is what routes its Tick to BubbleStart.
                DispatcherTimerTickListener.Add(_oneTime);
                _oneTime.Start();
            }
        }

        /// <summary>
        /// Returns whether a restart was pending, which BubbleStart uses to ignore ticks that are
        /// no longer wanted.
        /// </summary>
        private bool StopBubblesTimer()
        {
            if (_oneTime != null)
            {
                _oneTime.Stop();
                DispatcherTimerTickListener.Remove(_oneTime);
                _oneTime = null;
                return true;
            }

            return false;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Required parameters for callback")]
        private static object BubbleCountCoerce(DependencyObject sender, object value)
        {
            // Clamps to the range 0 to MaxBubbles, so -1 becomes 0 and 65 becomes 64.
            int bubbleCount = (int)value;
            
            if (bubbleCount < 0)
            {
                bubbleCount = 0;
            }
            else if (bubbleCount > MaxBubbles)
            {
                bubbleCount = MaxBubbles;
            }

            return bubbleCount;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Required parameters for callback")]
        private static object BubbleSizeCoerce(DependencyObject sender, object value)
        {
            // Only negatives are raised to 0.0; NaN fails the comparison and passes through
            // unchanged.
            double size = (double)value;

            if (size < 0.0)
            {
                size = 0.0;
            }

            return size;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Required parameters for callback")]
        private static object BubbleRiseTimeCoerce(DependencyObject sender, object value)
        {
            // Negative milliseconds become 0, which gives a zero rise duration in AnimateBubble.
            int time = (int)value;

            if (time < 0)
            {
                time = 0;
            }

            return time;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Required parameters for callback")]
        private static object BubbleGrowTimeCoerce(DependencyObject sender, object value)
        {
            // Negative milliseconds become 0, which makes bubbles appear at full size with no
            // growth.
            int time = (int)value;

            if (time < 0)
            {
                time = 0;
            }

            return time;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Required parameters for callback")]
        private static object BubblePopTimeCoerce(DependencyObject sender, object value)
        {
            int time = (int)value;

            if (time < 0)
            {
                time = 0;
            }

            return time;
        }
    }
}
