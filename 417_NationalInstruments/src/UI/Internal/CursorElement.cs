namespace NationalInstruments.UI.Internal
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using NationalInstruments;
    using NationalInstruments.Design;
    using NationalInstruments.Restricted;
    using NationalInstruments.UI;
    using Cursor = System.Windows.Forms.Cursor;
    using PropertyChangedEventArgs = NationalInstruments.Restricted.PropertyChangedEventArgs;

    /// <summary>
    /// Base class for cursors.
    /// </summary>
    internal class CursorElement : ControlElement, ILegendItemSource, IInteractionItem
    {
        private Size pointSize;
        private PointStyle pointStyle;
        private Color color;
        private LineStyle lineStyle;
        private CursorSnapMode snapMode;
        private CursorSnapMode serializedSnapMode;
        private Pen pen;
        private Image pointImage;
        private float lineWidth; 
        private DragType dragType;
        private float horizontalCrosshairLength;
        private float verticalCrosshairLength;
        private CursorCrosshairMode horizontalCrosshairMode, verticalCrosshairMode;
        private PointAlignment labelAlignment;
        private Color labelBackColor, labelForeColor;
        private bool labelVisible;
        private bool notInUIComposition;

        internal enum DragType
        {
            None,
            Vertical,
            Horizontal,
            Center
        }

        #region Public

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorElement"/>
        /// class with its <see cref="ControlElement.Owner"/> set to the specified object.
        /// </summary>
        /// <param name="instance">The instance to be set as the <see cref="ControlElement.Owner"/> 
        /// of this <see cref="CursorElement"/>.</param>
        public CursorElement(object instance)
            : base(instance)
        {
            this.pointSize = DefaultPointSize;
            this.pointStyle = DefaultPointStyle;
            this.color = DefaultColor;
            this.lineStyle = DefaultLineStyle;
            this.horizontalCrosshairMode = DefaultHorizontalCrosshairMode;
            this.verticalCrosshairMode = DefaultVerticalCrosshairMode;
            // Both fields start equal, so EndInit does nothing when no snap mode was deserialized.
            this.snapMode = this.serializedSnapMode = DefaultSnapMode;
            this.horizontalCrosshairLength = DefaultHorizontalCrosshairLength;
            this.verticalCrosshairLength = DefaultVerticalCrosshairLength;
            this.lineWidth = DefaultLineWidth;
            this.DrawPhases = DrawPhases.Foreground;
            this.labelAlignment = DefaultLabelAlignment;
            this.labelBackColor = DefaultLabelBackColor;
            this.labelForeColor = DefaultLabelForeColor;
            this.labelVisible = DefaultIsLabelVisible;
            this.notInUIComposition = false;
            
            UpdatePen();
            UpdatePointImage();           
        }

        #endregion Public

        #region Cursor Properties

        /// <summary>
        /// Gets or sets the size of the point marker on the cursor.
        /// </summary>
        /// <value>The point size.</value>
        [NIDescription("CursorElementPointSizeDescr")]
        [NICategory("CursorElementCategory")]
        [NIDisplayName("CursorElementPointSizeDispName")]
        public Size PointSize
        {
            get => this.pointSize;

            set
            {
                if (!this.pointSize.Equals(value))
                {
                    this.pointSize = value;
                    UpdatePointImage();
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyPointSize);
                }
            }
        }

        /// <summary>
        /// Gets or sets the style of the point marker on the cursor.
        /// </summary>
        /// <value>The point style.</value>
        [NIDescription("CursorPointStyleDescr")]
        [NICategory("CursorElementCategory")]
        [NIDisplayName("CursorPointStyleDispName")]
        public PointStyle PointStyle
        {
            get => this.pointStyle;

            set
            {
                if (!this.pointStyle.Equals(value))
                {
                    this.pointStyle = value;
                    UpdatePointImage();
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyPointStyle);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color for the cursor.
        /// </summary>
        /// <value>The color of the cursor.</value>
        [NIDescription("CursorColorDescr")]
        [NIDisplayName("CursorColorDispName")]
        [NICategory("CursorElementCategory")]
        public Color Color
        {
            get => this.color;

            set
            {
                if (!this.color.Equals(value))
                {
                    this.color = value;
                    UpdatePointImage();
                    UpdatePen();
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line style of the cursor lines.
        /// </summary>
        /// <value>The line style.</value>
        [NIDescription("CursorLineStyleDescr")]
        [NIDisplayName("CursorLineStyleDispName")]
        [NICategory("CursorElementCategory")]
        public LineStyle LineStyle
        {
            get => this.lineStyle;

            set
            {
                if (!this.lineStyle.Equals(value))
                {
                    this.lineStyle = value;
                    UpdatePen();
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyLineStyle);
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the cursor lines.
        /// </summary>
        /// <value>The line width.</value>
        [NIDescription("CursorLineWidthDescr")]
        [NIDisplayName("CursorLineWidthDispName")]
        [NICategory("CursorElementCategory")]
        public float LineWidth
        {
            get => this.lineWidth;

            set
            {
                if (this.lineWidth != value)
                {
                    this.lineWidth = value;
                    UpdatePen();
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyLineWidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets the snap mode of this cursor.
        /// </summary>
        /// <value>The snap mode.</value>
        [NIDescription("CursorSnapModeDescr")]
        [NIDisplayName("CursorSnapModeDispName")]
        [NICategory("CursorElementCategory")]
        public CursorSnapMode SnapMode
        {
            get => this.snapMode;

            set
            {
                // During initialization the value is always stored in serializedSnapMode; otherwise
                // only a change from the live snapMode is applied.
                if (IsInitializing || !SnapMode.Equals(value))
                {
                    // While initializing, the mode is only stored here. EndInit applies it later,
                    // so OnSnapModeChanged runs once, after the other properties are loaded.
                    if (IsInitializing)
                    {
                        this.serializedSnapMode = value;
                    }
                    else
                    {
                        this.snapMode = value;
                        OnSnapModeChanged();
                        OnAppearanceChanged();

                        OnPropertyChanged(PropertySnapMode);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the horizontal crosshairs.
        /// </summary>
        /// <value>The horizontal crosshair mode.</value>
        [NIDescription("CursorHorizontalCrosshairModeDescr")]
        [NIDisplayName("CursorHorizontalCrosshairModeDispName")]
        [NICategory("CursorElementCategory")]
        public CursorCrosshairMode HorizontalCrosshairMode
        {
            get => this.horizontalCrosshairMode;

            set
            {
                if (!this.horizontalCrosshairMode.Equals(value))
                {
                    this.horizontalCrosshairMode = value;
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyHorizontalCrosshairMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the vertical crosshairs.
        /// </summary>
        /// <value>The vertical crosshair mode.</value>
        [NIDescription("CursorVerticalCrosshairModeDescr")]
        [NIDisplayName("CursorVerticalCrosshairModeDispName")]
        [NICategory("CursorElementCategory")]
        public CursorCrosshairMode VerticalCrosshairMode
        {
            get => this.verticalCrosshairMode;

            set
            {
                if (!this.verticalCrosshairMode.Equals(value))
                {
                    this.verticalCrosshairMode = value;
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyVerticalCrosshairMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of each leg of the horizontal crosshair.
        /// </summary>
        /// <value>The horizontal crosshair length.</value>
        [NIDescription("CursorHorizontalCrosshairLengthDescr")]
        [NIDisplayName("CursorHorizontalCrosshairLengthDispName")]
        [NICategory("CursorElementCategory")]
        public float HorizontalCrosshairLength
        {
            get => this.horizontalCrosshairLength;

            set
            {
                if (this.horizontalCrosshairLength != value)
                {
                    this.horizontalCrosshairLength = value;
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyHorizontalCrosshairLength);
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of each leg of the vertical crosshair.
        /// </summary>
        /// <value>The vertical crosshair length.</value>
        [NIDescription("CursorVerticalCrosshairLengthDescr")]
        [NIDisplayName("CursorVerticalCrosshairLengthDispName")]
        [NICategory("CursorElementCategory")]
        public float VerticalCrosshairLength
        {
            get => this.verticalCrosshairLength;

            set
            {
                if (this.verticalCrosshairLength != value)
                {
                    this.verticalCrosshairLength = value;
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyVerticalCrosshairLength);
                }
            }
        }

        /// <summary>
        /// Indicates the location of the label relative to the cursor.
        /// </summary>
        /// <value>Label location.</value>
        [NIDescription("CursorLabelAlignment")]
        [NIDisplayName("CursorLabelAlignment")]
        [NICategory("CursorLabel")]
        public PointAlignment LabelAlignment
        {
            get => this.labelAlignment;

            set
            {
                if (this.labelAlignment != value)
                {
                    this.labelAlignment = value;
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyLabelAlignment);
                }
            }
        }

        /// <summary>
        /// Gets or sets the label background color.
        /// </summary>
        /// <value>The label background color.</value>
        [NIDescription("CursorLabelBackColor")]
        [NIDisplayName("CursorLabelBackColor")]
        [NICategory("CursorLabel")]
        public Color LabelBackColor
        {
            get => this.labelBackColor;

            set
            {
                if (this.labelBackColor != value)
                {
                    this.labelBackColor = value;
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyLabelBackColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the font used to display the text in the label.
        /// </summary>
        /// <value>The label font.</value>
        [NIDescription("CursorLabelFont")]
        [NIDisplayName("CursorLabelFont")]
        [NICategory("CursorLabel")]
        public Font LabelFont
        {
            get => base.Font;
            set => base.Font = value;
        }

        /// <summary>
        /// Gets or sets the color of the text in the label.
        /// </summary>
        /// <value>The label text color.</value>
        [NIDescription("CursorLabelForeColor")]
        [NIDisplayName("CursorLabelForeColor")]
        [NICategory("CursorLabel")]
        public Color LabelForeColor
        {
            get => this.labelForeColor;

            set
            {
                if (this.labelForeColor != value)
                {
                    this.labelForeColor = value;
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyLabelForeColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cursor label is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if cursor label is visible.
        /// </value>
        [NIDescription("CursorLabelVisible")]
        [NIDisplayName("CursorLabelVisible")]
        [NICategory("CursorLabel")]
        public bool LabelVisible
        {
            get => this.labelVisible;

            set
            {
                if (this.labelVisible != value)
                {
                    this.labelVisible = value;
                    OnAppearanceChanged();

                    OnPropertyChanged(PropertyLabelVisible);
                }
            }
        }
        #endregion Cursor Properties

        #region Protected Properties

        /// <summary>
        /// Gets the image used to draw the cursor point.
        /// </summary>
        protected Image PointImage => this.pointImage;

        /// <summary>
        /// Gets or sets the part of the cursor that is being dragged.
        /// </summary>
        protected DragType DragAction
        {
            get => this.dragType;
            set => this.dragType = value;
        }

        /// <summary>
        /// Gets the cursor to show when the middle mouse button hits.
        /// </summary>
        protected Cursor GetMiddleMouseCursor
        {
            get
            {
                // The manager is cast with "as" and used without a null check, so this getter
                // requires the Manager to be a GraphManager. The two getters below require the
                // same.
                GraphManager graphManager = Manager as GraphManager;
                return graphManager.InteractionMouseCursors.DragCursorXY;
            }
        }

        /// <summary>
        /// Gets the cursor to show when the horizontal mouse button hits.
        /// </summary>
        protected Cursor GetHorizontalMouseCursor
        {
            get
            {
                GraphManager graphManager = Manager as GraphManager;
                return graphManager.InteractionMouseCursors.DragCursorY;
            }
        }

        /// <summary>
        /// Gets the cursor to show when the vertical mouse button hits.
        /// </summary>
        protected Cursor GetVerticalMouseCursor
        {
            get
            {
                GraphManager graphManager = Manager as GraphManager;
                return graphManager.InteractionMouseCursors.DragCursorX;
            }
        }

        #endregion Protected Properties

        #region Implicit ILegendItemSource interface implementation

        /// <summary>
        /// Draws this instance's legend item using the Graphics object and bounds specified in
        /// the passed in <see cref="ComponentDrawArgs"/>.
        /// </summary>
        public virtual void DrawLegendItem(ComponentDrawArgs args)
        {
            // A missing Graphics is treated as nothing to draw, not as an error.
            if (args == null || args.Graphics == null)
            {
                return;
            }

            Graphics graphics = args.Graphics;
            Rectangle legendLayoutBounds = args.Bounds;

            IGraph graph = (this.Manager != null) ? (this.Manager.Object as IGraph) : null;
            // Black is used when no graph is reachable, for example when the cursor has no
            // manager.
            Color plotAreaColor = (graph != null) ? graph.PlotAreaColor : Color.Black;

            using (Brush plotAreaBackgroundBrush = new SolidBrush(plotAreaColor))
            {
                graphics.FillRectangle(plotAreaBackgroundBrush, legendLayoutBounds);
            }

            // give a one pixel margin around the legend bounds before drawing the point
            PointF centerOfLegendItem = new PointF(
                legendLayoutBounds.X + (legendLayoutBounds.Width / 2) - 1,
                legendLayoutBounds.Y + (legendLayoutBounds.Height / 2) - 1);

            this.DrawPoint(graphics, centerOfLegendItem);
            // Draws the crosshairs with the legend bounds, so FullLength legs span the legend box.
            this.DrawCrosshairs(graphics, centerOfLegendItem, legendLayoutBounds);

            //draw border around the legend item last
            Border.SunkenLite.Draw(graph, new BorderDrawArgs(graphics, legendLayoutBounds));
        }

        #endregion Implicit ILegendItemSource interface implementation

        #region Events

        /// <summary>
        /// The event that is raised when the legend item's appearance changes. 
        /// </summary>
        public event EventHandler LegendItemChanged
        {
            add => this.AddEventHandler(EventLegendItemChanged, value);
            remove => this.RemoveEventHandler(EventLegendItemChanged, value);
        }

        /// <summary>
        /// Raises the <see cref="LegendItemChanged"/> event. This is
        /// the protected entry point for this event when deriving classes want
        /// to raise it.
        /// </summary>     
        protected virtual void OnLegendItemChanged(EventArgs e)
        {
            EventHandler innerHandler = this.Events[EventLegendItemChanged] as EventHandler;
            innerHandler?.Invoke(this, e);
        }

        internal override void OnAppearanceChanged(AppearanceChangedEventArgs e)
        {
            base.OnAppearanceChanged(e);

            // The legend change is not raised after disposal, so legend listeners are not called
            // on a disposed element.
            if (!this.IsDisposed)
            {
                this.OnLegendItemChanged(EventArgs.Empty);
            }
        }
        
        protected override void OnManagerChanging(ControlElementManagerChangingEventArgs e)
        {
            // The handler moves from the old manager to the new one, so a legend listens to only
            // one manager's plot area colour at a time.
            base.OnManagerChanging(e);
            
            ControlManager currentMgr = Manager;
            if (currentMgr != null)
            {
                currentMgr.PropertyChanged -= CurrentManagerPropertyChanged;
            }

            ControlManager newMgr = e.NewManager;
            if (newMgr != null)
            {
                newMgr.PropertyChanged += CurrentManagerPropertyChanged;
            }
        }

        private void CurrentManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to plot area colour matters, because the legend item fills its
            // background with that colour.
            if (sender == Manager && Manager is GraphManager && e.PropertyKey == GraphManager.PropertyPlotAreaColor)
            {
                this.OnLegendItemChanged(EventArgs.Empty);
            }
        }
        #endregion Events

        #region HelperMethods

        /// <summary>
        /// Recreates the pen from the current line style, color and line width.
        /// </summary>
        private void UpdatePen()
        {
            // Pens that depend on context need draw bounds, so they are built by the overload that
            // takes a Rectangle at draw time. This overload leaves such a pen untouched.
            if (!this.LineStyle.IsContextDependent)
            {
                DisposeOfPen();
                this.pen = this.LineStyle.CreateValidPen(Object, new LineStyleDrawArgs(this.Color, this.LineWidth));
            }
        }

        /// <summary>
        /// Recreates the context dependent pen from the current line style, color, line width and bounds.
        /// </summary>
        private void UpdatePen(Rectangle contextBounds)
        {
            // The context-dependent pen is rebuilt on every crosshair draw because it depends on
            // the current bounds. A context-free pen is kept as it is.
            if (this.LineStyle.IsContextDependent)
            {
                DisposeOfPen();
                this.pen = this.LineStyle.CreateValidPen(
                    Object,
                    new LineStyleDrawArgs(contextBounds, this.Color, this.LineWidth));
            }
        }

        private void DisposeOfPen()
        {
            if (this.pen != null)
            {
                this.pen.Dispose();
                this.pen = null;
            }
        }

        /// <summary>
        /// Update the image attribute of the point.
        /// </summary>
        private void UpdatePointImage()
        {
            DisposeOfPointImage();

            // The bitmap is always recreated at the new size, even for PointStyle.None, because
            // DrawPoint for value-dependent styles draws into it.
            this.pointImage = GraphicsInternal.CreateBitmap(this.pointSize.Width, this.pointSize.Height);

            // Value-dependent styles are left blank here, because they are redrawn for each
            // position in DrawPoint.
            if (this.PointStyle != PointStyle.None && !this.PointStyle.IsValueDependent)
            {
                using (Graphics pointImageGraphics = Graphics.FromImage(this.pointImage))
                {
                    pointImageGraphics.SmoothingMode = SmoothingMode.HighSpeed;

                    PointStyleDrawArgs drawArgs = new PointStyleDrawArgs(
                        pointImageGraphics,
                        this.Color,
                        this.PointSize);

                    this.PointStyle.Draw(Object, drawArgs);
                }
            }
        }

        private void DisposeOfPointImage()
        {
            if (this.pointImage != null)
            {
                this.pointImage.Dispose();
                this.pointImage = null;
            }
        }

        #endregion Helper Methods

        #region Rendering

        /// <summary>
        /// Draws the label for this cursor.
        /// </summary>
        /// <param name="args">
        /// Graphics to use to draw to the drawing surface and the bounds representing the drawing area of the label.
        /// </param>
        public void DrawLabel(ComponentDrawArgsInternal args)
        {
            using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
            {
                PointF mappedPoint = GetMappedPoint(args.Bounds);
                DrawLabel(args.Graphics, mappedPoint, args.Bounds);
            }
        }

        /// <summary>
        /// Draws the point for this cursor.
        /// </summary>
        /// <param name="args">
        /// Graphics to use to draw to the drawing surface and the bounds representing the drawing area of the point.
        /// </param>
        public void DrawPoint(ComponentDrawArgsInternal args)
        {
            using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
            {
                PointF mappedPoint = GetMappedPoint(args.Bounds);
                DrawPoint(args.Graphics, mappedPoint);
            }
        }

        /// <summary>
        /// Draws the vertical crosshair for this cursor.
        /// </summary>
        /// <param name="args">
        /// Graphics to use to draw to the drawing surface and the bounds representing the drawing area of the vertical crosshair.
        /// </param>
        public void DrawVerticalCrosshair(ComponentDrawArgsInternal args)
        {
            Rectangle bounds = args.Bounds;

            using (GraphicsScope.CreateClipScope(args.Graphics, bounds))
            {
                UpdatePen(bounds);
                PointF mappedPoint = GetMappedPoint(bounds);
                DrawVerticalCrosshair(args.Graphics, mappedPoint, bounds);
            }
        }

        /// <summary>
        /// Draws the horizontal crosshair for this cursor.
        /// </summary>
        /// <param name="args">
        /// Graphics to use to draw to the drawing surface and the bounds representing the drawing area of the horizontal crosshair.
        /// </param>
        public void DrawHorizontalCrosshair(ComponentDrawArgsInternal args)
        {
            PointF mappedPoint;
            Rectangle bounds = args.Bounds;

            using (GraphicsScope.CreateClipScope(args.Graphics, bounds))
            {
                UpdatePen(bounds);
                mappedPoint = GetMappedPoint(bounds);
                DrawHorizontalCrosshair(args.Graphics, mappedPoint, bounds);
            }
        }

        /// <summary>
        /// Gets the bounds of the point element.
        /// </summary>
        /// <returns>The point's bounds.</returns>
        public Rectangle GetPointBounds()
        {
            return GetPointBounds(this.Bounds);
        }

        /// <summary>
        /// Gets the bounds of the point element.
        /// </summary>
        /// <param name="bounds">The context bounds.</param>
        /// <returns>The point's bounds.</returns>
        public Rectangle GetPointBounds(Rectangle bounds)
        {
            if (this.CanObtainMappedPoint(bounds) && Visible)
            {
                return GetPointBounds(GetMappedPoint(bounds));
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// Gets the size of the cursor point.
        /// </summary>
        /// <param name="mappedPoint">The mapped point.</param>
        /// <returns>The point's bounds.</returns>
        protected Rectangle GetPointBounds(PointF mappedPoint)
        {
            // Uses the same centring as DrawPoint, so the hit area matches the drawn marker. A 7
            // by 7 point at (10.4, 20.6) rounds to the rectangle x = 7, y = 18, width 7, height 7.
            RectangleF pointRect = new RectangleF(
                mappedPoint.X - (this.PointSize.Width / 2),
                mappedPoint.Y - (this.PointSize.Height / 2),
                this.PointSize.Width,
                this.PointSize.Height);

            Rectangle rect = Rectangle.Round(pointRect);
            return rect;
        }

        /// <summary>
        /// Gets the horizontal bounds for the cursor.
        /// </summary>
        /// <param name="mappedPoint">The mapped point.</param>
        /// <returns>The point's bounds.</returns>
        protected Rectangle GetHorizontalBounds(PointF mappedPoint)
        {
            // Uses the element's own Bounds rather than draw-time bounds, so FullLength hit bands
            // reach the element's edges.
            GetHorizontalCrosshairPoints(out _, out PointF leftEnd, out _, out PointF rightEnd, mappedPoint, Bounds);

            // The hit band is the line width plus 2 pixels on each side. A 1-pixel line gives a
            // 5-pixel band centred on the line.
            SizeF hitSize = new SizeF(rightEnd.X - leftEnd.X, this.LineWidth + 4);
            PointF hitLocation = new PointF(
                 leftEnd.X,
                 leftEnd.Y - (hitSize.Height / 2));

            return new Rectangle(Point.Round(hitLocation), Size.Round(hitSize));
        }

        /// <summary>
        /// Gets the vertical bounds for the cursor.
        /// </summary>
        /// <param name="mappedPoint">The mapped point.</param>
        /// <returns>The point's bounds.</returns>
        protected Rectangle GetVerticalBounds(PointF mappedPoint)
        {
            GetVerticalCrosshairPoints(out _, out PointF topEnd, out _, out PointF bottomEnd, mappedPoint, Bounds);

            SizeF hitSize = new SizeF(this.LineWidth + 4, bottomEnd.Y - topEnd.Y);
            PointF hitLocation = new PointF(
                 topEnd.X - (hitSize.Width / 2),
                 topEnd.Y);

            return new Rectangle(Point.Round(hitLocation), Size.Round(hitSize));
        }

        /// <summary>
        /// Calculates the start and end of each leg of the horizontal crosshair.
        /// </summary>
        /// <param name="leftStart">The start of the left leg.</param>
        /// <param name="leftEnd">The end of the left leg.</param>
        /// <param name="rightStart">The start of the right leg.</param>
        /// <param name="rightEnd">The end of the right leg.</param>
        /// <param name="mappedPoint">The point the cursor is at.</param>
        /// <param name="bounds">The bounds the crosshair will be drawn in.</param>
        protected void GetHorizontalCrosshairPoints(
            out PointF leftStart, 
            out PointF leftEnd, 
            out PointF rightStart, 
            out PointF rightEnd,
            PointF mappedPoint, 
            Rectangle bounds)
        {
            Rectangle pointBounds = GetPointBounds(mappedPoint);

            switch (this.HorizontalCrosshairMode)
            {
                case CursorCrosshairMode.Custom:
                {
                    leftStart = new PointF(pointBounds.X, (pointBounds.Height / 2) + pointBounds.Y);
                    // In Custom mode each leg extends HorizontalCrosshairLength beyond the marker.
                    // With a 7-pixel marker at x = 97 and length 10, the left leg runs from 97 to
                    // 87.
                    leftEnd = new PointF(leftStart.X - this.HorizontalCrosshairLength, leftStart.Y);

                    // The right leg starts on the marker's last pixel column, Right minus 1, so
                    // the two legs do not leave a one-pixel gap.
                    rightStart = new PointF(pointBounds.Right - 1, (pointBounds.Height / 2) + pointBounds.Y);
                    rightEnd = new PointF(rightStart.X + this.HorizontalCrosshairLength, rightStart.Y);
                    break;
                }
                case CursorCrosshairMode.None:
                {
                    leftStart = new PointF(pointBounds.X, (pointBounds.Height / 2) + pointBounds.Y);
                    // In None mode each leg collapses to a single point, which gives a zero-width
                    // hit band.
                    leftEnd = leftStart;

                    rightStart = new PointF(pointBounds.Right - 1, (pointBounds.Height / 2) + pointBounds.Y);
                    rightEnd = rightStart;
                    break;
                }
                case CursorCrosshairMode.FullLength:
                {
                    leftStart = new PointF(pointBounds.X, (pointBounds.Height / 2) + pointBounds.Y);
                    leftEnd = new PointF(bounds.X, leftStart.Y);

                    rightStart = new PointF(pointBounds.Right - 1, (pointBounds.Height / 2) + pointBounds.Y);
                    rightEnd = new PointF(bounds.Right, rightStart.Y);
                    break;
                }
                default:
                {
                    leftStart = new PointF(pointBounds.X, (pointBounds.Height / 2) + pointBounds.Y);
                    rightStart = new PointF(pointBounds.Right - 1, (pointBounds.Height / 2) + pointBounds.Y);
                    // For an unknown mode the ends are set to the origin, so any drawing or hit
                    // band runs toward (0, 0).
                    leftEnd = PointF.Empty;
                    rightEnd = PointF.Empty;
                    break;
                }
            }
        }

        /// <summary>
        /// Calculates the start and end of each leg of the vertical crosshair.
        /// </summary>
        /// <param name="topStart">The start of the top leg.</param>
        /// <param name="topEnd">The end of the top leg.</param>
        /// <param name="bottomStart">The start of the bottom leg.</param>
        /// <param name="bottomEnd">The end of the bottom leg.</param>
        /// <param name="mappedPoint">The point the cursor is at.</param>
        /// <param name="bounds">The bounds the crosshair will be drawn in.</param>
        protected void GetVerticalCrosshairPoints(
            out PointF topStart, 
            out PointF topEnd, 
            out PointF bottomStart, 
            out PointF bottomEnd,
            PointF mappedPoint, 
            Rectangle bounds)
        {
            Rectangle pointBounds = GetPointBounds(mappedPoint);

            switch (this.VerticalCrosshairMode)
            {
                case CursorCrosshairMode.Custom:
                {
                    topStart = new PointF((pointBounds.Width / 2) + pointBounds.X, pointBounds.Y);
                    topEnd = new PointF(
                        topStart.X,
                        topStart.Y - this.VerticalCrosshairLength);

                    bottomStart = new PointF((pointBounds.Width / 2) + pointBounds.X, pointBounds.Bottom - 1);
                    bottomEnd = new PointF(
                        bottomStart.X,
                        bottomStart.Y + this.VerticalCrosshairLength);
                    break;
                }
                case CursorCrosshairMode.None:
                {
                    topStart = new PointF((pointBounds.Width / 2) + pointBounds.X, pointBounds.Y);
                    topEnd = topStart;

                    bottomStart = new PointF((pointBounds.Width / 2) + pointBounds.X, pointBounds.Bottom - 1);
                    bottomEnd = bottomStart;
                    break;
                }
                case CursorCrosshairMode.FullLength:
                {
                    topStart = new PointF((pointBounds.Width / 2) + pointBounds.X, pointBounds.Y);
                    topEnd = new PointF(topStart.X, bounds.Y);

                    bottomStart = new PointF((pointBounds.Width / 2) + pointBounds.X, pointBounds.Bottom - 1);
                    bottomEnd = new PointF(bottomStart.X, bounds.Bottom);
                    break;
                }
                default:
                {
                    topStart = new PointF((pointBounds.Width / 2) + pointBounds.X, pointBounds.Y);
                    // This mirrors the horizontal default case, with the ends at the origin.
                    topEnd = PointF.Empty;
                    bottomStart = new PointF((pointBounds.Width / 2) + pointBounds.X, pointBounds.Bottom - 1);
                    bottomEnd = PointF.Empty;
                    break;
                }
            }
        }

        /// <summary>
        /// Draws the label for the cursor at the specified point.
        /// </summary>
        /// <param name="graphics">The drawing surface.</param>
        /// <param name="mappedPoint">The mapped point.</param>
        /// <param name="contextBounds">The space for drawing.</param>
        protected virtual void DrawLabel(Graphics graphics, PointF mappedPoint, Rectangle contextBounds)
        { }

        /// <summary>
        /// Draws the cursor at the specified point.
        /// </summary>
        /// <param name="graphics">The drawing surface.</param>
        /// <param name="mappedPoint">The mapped point.</param>
        internal void DrawPoint(Graphics graphics, PointF mappedPoint)
        {
            // Integer division centres the marker. A 7 by 7 point at (100, 50) has its top-left
            // corner at (97, 47).
            RectangleF pointRect = new RectangleF(
                mappedPoint.X - (this.PointSize.Width / 2),
                mappedPoint.Y - (this.PointSize.Height / 2),
                this.PointSize.Width,
                this.PointSize.Height);

            if (this.PointStyle != PointStyle.None)
            {

                // Value-dependent styles redraw into the shared bitmap on every draw, using the
                // current X and Y positions. The bitmap is cleared first, so no earlier content
                // remains under the new drawing.
                if (this.PointStyle.IsValueDependent)
                {
                    using (Graphics pointImageGraphics = Graphics.FromImage(this.pointImage))
                    {
                        pointImageGraphics.Clear(Color.Transparent);
                        pointImageGraphics.SmoothingMode = SmoothingMode.HighSpeed;

                        PointStyleDrawArgs drawArgs = new PointStyleDrawArgs(
                            pointImageGraphics,
                            this.GetXPosition(),
                            this.GetYPosition(),
                            this.Color,
                            this.PointSize);

                        this.PointStyle.Draw(Object, drawArgs);
                        GraphicsInternal.DrawImage(graphics, this.PointImage, pointRect.Location);
                    }
                }
                else
                {
                    GraphicsInternal.DrawImage(graphics, this.PointImage, pointRect.Location);
                }
            }
        }

        /// <summary>
        /// Draws the horizontal crosshair of the <see cref="CursorElement"/>.
        /// </summary>
        /// <param name="graphics">The drawing surface.</param>
        /// <param name="mappedPoint">The mapped point.</param>
        /// <param name="bounds">The bounds.</param>
        protected void DrawHorizontalCrosshair(Graphics graphics, PointF mappedPoint, Rectangle bounds)
        {
            GetHorizontalCrosshairPoints(
                out PointF leftStart,
                out PointF leftEnd,
                out PointF rightStart,
                out PointF rightEnd,
                mappedPoint,
                bounds);

            // The pen can be null, for example when a context-dependent style has not yet been
            // built for any bounds. In that case no line is drawn.
            if (this.pen != null)
            { 
                graphics.DrawLine(this.pen, leftStart, leftEnd);
                graphics.DrawLine(this.pen, rightStart, rightEnd);
            }
        }

        /// <summary>
        /// Draws the vertical crosshair of the <see cref="CursorElement"/>.
        /// </summary>
        /// <param name="graphics">The drawing surface.</param>
        /// <param name="mappedPoint">The mapped point.</param>
        /// <param name="bounds">The bounds.</param>
        protected void DrawVerticalCrosshair(Graphics graphics, PointF mappedPoint, Rectangle bounds)
        {
            GetVerticalCrosshairPoints(
                out PointF topStart,
                out PointF topEnd,
                out PointF bottomStart,
                out PointF bottomEnd,
                mappedPoint,
                bounds);

            if (this.pen != null)
            { 
                graphics.DrawLine(this.pen, topStart, topEnd);
                graphics.DrawLine(this.pen, bottomStart, bottomEnd);
            }
        }

        /// <summary>
        /// Draws both the horizontal and vertical crosshairs of the <see cref="CursorElement"/>.
        /// </summary>
        /// <param name="graphics">The drawing surface.</param>
        /// <param name="mappedPoint">The mapped point.</param>
        /// <param name="bounds">The bounds of the drawing area.</param>
        internal void DrawCrosshairs(Graphics graphics, PointF mappedPoint, Rectangle bounds)
        {
            // The pen must be refreshed for these bounds before either crosshair draws, so both
            // crosshairs use a pen that matches the area.
            UpdatePen(bounds);
            this.DrawHorizontalCrosshair(graphics, mappedPoint, bounds);
            this.DrawVerticalCrosshair(graphics, mappedPoint, bounds);
        }

        /// <summary>
        /// Draws the cursor's point, crosshairs and label.
        /// </summary>
        /// <param name="mappedPoint">The mapped point.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="graphics">The drawing surface.</param>
        protected void DrawCursor(PointF mappedPoint, Rectangle bounds, Graphics graphics)
        {
            this.DrawPoint(graphics, mappedPoint);
            this.DrawCrosshairs(graphics, mappedPoint, bounds);
            this.DrawLabel(graphics, mappedPoint, bounds);
        }

        /// <summary>
        /// Perform tasks before the element is drawn. 
        /// </summary>
        /// <param name="args">Contains ingredients necessary to process the draw.</param>
        /// <returns>true, to draw the element.</returns>
        protected override bool PreDraw(ComponentDrawArgsInternal args)
        {
            // The result is cached so HitLocation can later restrict hits to the point marker when
            // drawing returned true.
            this.notInUIComposition = this.InternalPreDraw(args);
            return this.notInUIComposition;
        }

        /// <summary>
        /// Do tasks after this cursor is drawn.
        /// </summary>
        /// <param name="args">
        /// Contains ingredients necessary to complete the task, mostly used 
        /// for access to the <see cref="System.Drawing.Graphics"/> to do the drawing.
        /// </param>
        protected override void PostDraw(ComponentDrawArgsInternal args)
        {
            this.InternalPostDraw(args);
        }

        /// <summary>
        /// Draws the cursor after the foreground of the plot area.
        /// </summary>
        /// <param name="args">
        /// Contains attributes, such as bounds, repaint extent, and style values
        /// that may be used to complete the task.</param>
        protected override void DrawForeground(ComponentDrawArgsInternal args)
        {
            Graphics graphics = args.Graphics;
            Rectangle bounds = args.Bounds;
            PointF mappedPoint = PointF.Empty;

            if (this.DesignMode)
            {
                // In the designer the cursor is always drawn at a spread-out placeholder point,
                // whether or not its point can be mapped.
                mappedPoint = this.GetDesignScreenPoint(bounds);
                this.DrawCursor(mappedPoint, bounds, graphics);
            }
            else
            {
                // At run time nothing is drawn when the point cannot be mapped.
                if (this.CanObtainMappedPoint(bounds))
                {
                    mappedPoint = GetMappedPoint(bounds);

                    this.DrawCursor(mappedPoint, bounds, graphics);
                }
            }
        }

        /// <summary>
        /// Gets the mapped coordinates in pixels.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <returns>The point's pixel positions.</returns>
        protected virtual PointF GetMappedPoint(Rectangle bounds)
        {
            // The base position is the centre of the bounds, relative to the bounds and not offset
            // by their location. Derived cursors override this.
            return new PointF(bounds.Width / 2, bounds.Height / 2);
        }

        /// <summary>
        /// Creates a new instance of this element to copy properties to.
        /// </summary>
        /// <returns>The new element.</returns>
        protected override ControlElement CreateClone()
        {
            // A clone has no owner. CopyTo then fills in its values.
            return new CursorElement(null);
        }

        /// <summary>
        /// Gets the value of the design screen point. If multiple cursors exist,
        /// their points will be spread out when drawn.
        /// </summary>
        /// <param name="bounds">The drawing bounds.</param>
        /// <returns>The mapped point.</returns>
        protected virtual PointF GetDesignScreenPoint(Rectangle bounds)
        {
            // Spreads design-time cursors along the diagonal from the top-right corner toward the
            // bottom-left, so several cursors do not sit on top of one another. Empty bounds,
            // where both width and height are zero, give the origin.
            PointF mappedPoint = Point.Empty;
            int index = Parent.Children.IndexOf(this);

            // Either dimension being non-zero is enough. A zero-width area still spreads cursors
            // vertically.
            if (bounds.Width > 0 || bounds.Height > 0)
            {
                int padding = 0;
                double diagonalLength = Math.Sqrt(
                    Math.Pow(bounds.Width, 2) +
                    Math.Pow(bounds.Height, 2));

                // Each step is one tenth of the diagonal. For a 300 by 400 area the diagonal is
                // 500, so the step is 50 along it, widthStep is 30 and heightStep is 40.
                double diagonalStep = diagonalLength / 10;

                double heightStep = (diagonalStep / diagonalLength) * bounds.Height;
                double widthStep = (diagonalStep / diagonalLength) * bounds.Width;

                // The first slot sits one step in from the top-right corner. In the 300 by 400
                // example at the origin, the start is x = 269 and y = 40.
                int startingX = (int)(bounds.Right - 1 - widthStep);
                int startingY = (int)(bounds.Top + heightStep);

                int numberOfCursors = FindNumberOfCursors(index, out double stepFraction);

                // In the first tier, where stepFraction is 1, cursors are spaced a whole step
                // apart counting back from the last slot. For index 0 of 8 the padding is 7, which
                // places that cursor farthest along the diagonal.
                if (stepFraction == 1)
                {
                    padding = numberOfCursors - 1 - index;
                }
                else
                {
                    // In later tiers the odd padding values put each new cursor halfway between
                    // slots already used. For index 8 the tier total is 15 and stepFraction is
                    // 0.5, so the padding is 13 and the offset is 6.5 whole steps.
                    padding = (2 * (numberOfCursors - index)) - 1;
                }

                mappedPoint.X = (float)MathInternal.Round(startingX - (padding * widthStep * stepFraction));
                mappedPoint.Y = (float)MathInternal.Round(startingY + (padding * heightStep * stepFraction));
            }

            return mappedPoint;
        }

        /// <summary>
        /// Returns how many cursors there are based upon the collection index.
        /// </summary>
        /// <param name="collectionIndex">The cursor's index in the Cursors collection.</param>
        /// <param name="stepFraction">The percentage of the diagonal fraction used for steping.</param>
        /// <returns>The total number of cursors.</returns>
        protected static int FindNumberOfCursors(int collectionIndex, out double stepFraction)
        {
            // Tier sizes grow as 8, then 15, then 29, then 57, adding 7 times 2 to the power of
            // (level minus 1) each time. The step fraction halves at each level, so later cursors
            // fill the gaps between earlier ones.
            int curLevel = 0;
            int curTier = 8;
            while (collectionIndex >= curTier)
            {
                curLevel++;
                curTier += (int)(Math.Pow(2, curLevel - 1) * 7);
            }

            // The fraction is 1 for indices 0 to 7, 0.5 for indices 8 to 14, and 0.25 for indices
            // 15 to 28.
            stepFraction = 1 / Math.Pow(2, curLevel);
            // Despite the name, this returns the cumulative tier bound for the index, not the real
            // number of cursors.
            return curTier;
        }

        /// <summary>
        /// Cleans up any resources being used by this instance.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources;
        /// false to releases only unmanaged resources.
        /// </param>
        /// <exclude/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (this)
                {
                    DisposeOfPen();
                    DisposeOfPointImage();

                    // Unhooks from the current manager so a disposed cursor no longer receives its
                    // property changes.
                    if (Manager != null)
                    {
                        Manager.PropertyChanged -= CurrentManagerPropertyChanged;
                    }
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies the properties of this instance to the specified clone.
        /// </summary>
        /// <param name="clone">The clone to copy properties to.</param>
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);

            // A non-CursorElement clone would fail here with a null reference. The resources are
            // rebuilt below rather than shared, so each clone owns its own pen and bitmap.
            CursorElement cursorClone = clone as CursorElement;
            cursorClone.color = this.color;
            cursorClone.verticalCrosshairMode = this.verticalCrosshairMode;
            cursorClone.horizontalCrosshairMode = this.horizontalCrosshairMode;
            cursorClone.verticalCrosshairLength = this.verticalCrosshairLength;
            cursorClone.horizontalCrosshairLength = this.horizontalCrosshairLength;
            cursorClone.pointSize = this.pointSize;
            cursorClone.pointStyle = this.pointStyle;
            cursorClone.snapMode = this.snapMode;
            cursorClone.lineStyle = this.lineStyle;
            cursorClone.lineWidth = this.lineWidth;
            cursorClone.labelAlignment = this.labelAlignment;
            cursorClone.labelBackColor = this.labelBackColor;
            cursorClone.labelForeColor = this.labelForeColor;
            cursorClone.labelVisible = this.labelVisible;
            // The clone builds its own pen and bitmap from the copied values, so disposing the
            // original never affects the clone.
            cursorClone.UpdatePen();
            cursorClone.UpdatePointImage();
        }

        /// <summary>
        /// Resets the cursor based on scalar values supplied to the cursor before the plot draw cycle starts.
        /// </summary>
        public virtual void ResetCursor()
        { }

        /// <summary>
        /// Does any necessary handling of the snap mode once it changes.
        /// </summary>
        protected virtual void OnSnapModeChanged()
        { }

        /// <summary>
        /// Determines if the provided point within its hit area.
        /// </summary>
        /// <param name="x">The horizontal position.</param>
        /// <param name="y">The vertical position.</param>
        /// <returns>true if the point is within the cursor's hit location. Otherwise, false.</returns>
        public bool HitTest(int x, int y)
        {
            if (this.HitLocation(x, y) != DragType.None)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines the location of the hit test.
        /// </summary>
        /// <param name="x">The horizontal position of the hit test.</param>
        /// <param name="y">The vertical position of the hit test.</param>
        protected DragType HitLocation(int x, int y)
        {
            // Returns None when the point cannot be mapped or the cursor is hidden, so callers
            // never need to check those conditions themselves.
            DragType drag = DragType.None;
            if (!this.CanObtainMappedPoint() || !this.Visible)
            {
                return drag;
            }

            PointF mappedPoint = this.GetMappedPoint(this.Bounds);

            // The flag holds the last PreDraw result. When it is true only the point marker can be
            // hit, and the crosshair bands are ignored.
            if (this.notInUIComposition)
            {
                if (this.GetPointBounds(mappedPoint).Contains(x, y))
                {
                    drag = DragType.Center;
                }
            }
            else
            {
                // Order matters where the parts overlap. The point marker wins over the crosshair
                // bands, and the horizontal band wins over the vertical one, so a press at the
                // crossing centre drags the whole cursor.
                if (this.GetPointBounds(mappedPoint).Contains(x, y))
                {
                    drag = DragType.Center;
                }
                else if (this.GetHorizontalBounds(mappedPoint).Contains(x, y))
                {
                    // The names are swapped on purpose. A hit on the horizontal crosshair line
                    // gives DragType.Vertical, because dragging a horizontal line moves the cursor
                    // up and down.
                    drag = DragType.Vertical;
                }
                else if (this.GetVerticalBounds(mappedPoint).Contains(x, y))
                {
                    // A hit on the vertical crosshair line gives DragType.Horizontal, because that
                    // line moves left and right.
                    drag = DragType.Horizontal;
                }
            }
            return drag;
        }

        #region Explicit IInteractionItem interface implementation

        /// <summary>
        /// Hit test used by the interaction system. It records the hit part in DragAction so a
        /// later move knows which part is being dragged. A Fixed snap mode, a hidden cursor or an
        /// unmappable point never hits, and in those cases DragAction is left as it was.
        /// </summary>
        bool IInteractionItem.HitTest(int x, int y)
        {
            // Allows the Snapping property to temporarily turn off hotspotting the cursors.
            if (!this.CanObtainMappedPoint() || this.SnapMode == CursorSnapMode.Fixed || !this.Visible)
            {
                return false;
            }

            // This assignment is a side effect on purpose: the drag type chosen here stays in
            // effect until the next interaction hit test.
            DragAction = this.HitLocation(x, y);

            if (DragAction != DragType.None)
            {
                return true;
            }
            return false;
        }

        bool IInteractionItem.SetHitCursor(int x, int y)
        {
            return SetHitCursor(x, y);
        }

        /// <summary>
        /// Determines if the cursor is hit and sets the proper cursor.
        /// </summary>
        /// <param name="x">The horizontal coordinate.</param>
        /// <param name="y">The vertical coordinate.</param>
        /// <returns><c>true</c> if the cursor is hit.</returns>
        protected bool SetHitCursor(int x, int y)
        {
            // Returns true only when a drag pointer was actually applied, not merely when a part
            // was hit.
            bool cursorAdjusted = false;
            // Allows the Snapping property to temporarily turn off hotspotting the cursors.
            if (!this.CanObtainMappedPoint() || this.SnapMode == CursorSnapMode.Fixed || !this.Visible)
            {
                return cursorAdjusted;
            }

            // The pointer is only changed when an ICursorService is available. Without one the
            // method returns false even over a hit part.
            if (GetService(typeof(ICursorService)) is ICursorService cursorService)
            {
                switch (this.HitLocation(x, y))
                {
                    case DragType.Center:
                        {
                            if (this.GetMiddleMouseCursor != null)
                            {
                                cursorService.Cursor = this.GetMiddleMouseCursor;
                                cursorAdjusted = true;
                            }
                            break;
                        }
                    case DragType.Horizontal:
                        {
                            // The mapping crosses over: a Horizontal drag, from the vertical line,
                            // shows the X drag pointer, and a Vertical drag shows the Y pointer.
                            if (this.GetVerticalMouseCursor != null)
                            {
                                cursorService.Cursor = this.GetVerticalMouseCursor;
                                cursorAdjusted = true;
                            }

                            break;
                        }
                    case DragType.Vertical:
                        {
                            if (this.GetHorizontalMouseCursor != null)
                            {
                                cursorService.Cursor = this.GetHorizontalMouseCursor;
                                cursorAdjusted = true;
                            }

                            break;
                        }
                }
            }

            return cursorAdjusted;
        }

        void IInteractionItem.OnActivated(int x, int y)
        {
            this.OnActivated(x, y);
        }

        /// <summary>
        /// Invokes any end-user code triggered by the activation of this item.
        /// </summary>
        /// <param name="x">The horizontal coordinate.</param>
        /// <param name="y">The vertical coordinate.</param>
        protected virtual void OnActivated(int x, int y)
        { }

        void IInteractionItem.OnActiveMove(int x, int y)
        {
            OnActiveMove(x, y);
        }

        /// <summary>
        /// Invokes any end-user code triggered by the active move for this item.
        /// </summary>
        /// <param name="x">The horizontal coordinate.</param>
        /// <param name="y">The vertical coordinate.</param>
        protected virtual void OnActiveMove(int x, int y)
        { }

        void IInteractionItem.OnDeactivated(int x, int y)
        {
            this.OnDeactivated(x, y);
        }

        /// <summary>
        /// Invokes any end-user code triggered by the deactivation for this item.
        /// </summary>
        /// <param name="x">The horizontal coordinate.</param>
        /// <param name="y">The vertical coordinate.</param>
        protected virtual void OnDeactivated(int x, int y)
        { }


        void IInteractionItem.OnLostFocus()
        {
            this.OnLostFocus();
        }

        /// <summary>
        /// Invokes any end-user code triggered by the loss of focus for this item.
        /// </summary>
        protected virtual void OnLostFocus()
        { }

        #endregion Explicit IInteractionItem interface implementation

        #region HitCursorChanged event

        private static readonly object HitCursorChangedEvent = new object();

        /// <summary>
        /// This event is fired if cursor is hit after the latest plot draw cycle.
        /// </summary>
        public event HitCursorChangedEventHandler HitCursorChanged
        {
            add => AddEventHandler(HitCursorChangedEvent, value);
            remove => RemoveEventHandler(HitCursorChangedEvent, value);
        }

        #endregion HitCursorChanged event

        /// <summary>
        /// Determines if this <see cref="CursorElement"/> can obtain its mapped point based on its current bounds.
        /// </summary>
        /// <returns><c>true</c> when this <see cref="CursorElement"/> can obtain its mapped point.</returns>
        protected bool CanObtainMappedPoint()
        {
            return this.CanObtainMappedPoint(this.Bounds);
        }

        /// <summary>
        /// Determines if this <see cref="CursorElement"/> can obtain its mapped point.
        /// </summary>
        /// <param name="bounds">The bounds to use to determine the mapped point.</param>
        /// <returns><c>true</c> when this <see cref="CursorElement"/> can obtain its mapped point.</returns>
        protected bool CanObtainMappedPoint(Rectangle bounds)
        {
            // A point counts as obtainable only when updating is allowed and the mapped point is
            // not special, as decided by MathInternal.IsPointSpecial.
            if (this.CanUpdateMappedPoint(bounds))
            {
                PointF mappedPoint = GetMappedPoint(bounds);

                if (!MathInternal.IsPointSpecial(mappedPoint))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines if this <see cref="CursorElement"/> can update its mapped point based on its current bounds.
        /// </summary>
        /// <returns><c>true</c> when this <see cref="CursorElement"/> can update its mapped point.</returns>
        protected bool CanUpdateMappedPoint()
        {
            return this.CanUpdateMappedPoint(this.Bounds);
        }

        /// <summary>
        /// Determines if this <see cref="CursorElement"/> can update its mapped point.
        /// </summary>
        /// <param name="bounds">The bounds to use to determine if the mapped point can be updated.</param>
        /// <returns><c>true</c> when this <see cref="CursorElement"/> can update its mapped point.</returns>
        protected virtual bool CanUpdateMappedPoint(Rectangle bounds)
        {
            return true;
        }

        /// <summary>
        /// Implemented by this instance's inheritors to get the abstract X coordinate value.
        /// </summary>
        /// <returns>The abstract X coordinate value.</returns>
        protected virtual double GetXPosition()
        {
            return 0;
        }

        /// <summary>
        /// Implemented by this instance's inheritors to get the abstract Y coordinate value.
        /// </summary>
        /// <returns>The abstract Y coordinate value.</returns>
        protected virtual double GetYPosition()
        {
            return 0;
        }

        #endregion Rendering

        #region Design Time Support

        /// <summary>
        /// Determines whether the value of the specified property differs from its default.
        /// </summary>
        /// <param name="propertyKey">The key of the property.</param>
        /// <returns><c>true</c> if the property should be serialized.</returns>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyPointSize)
            {
                return this.PointSize != DefaultPointSize;
            }
            if (propertyKey == PropertyPointStyle)
            {
                return this.PointStyle != DefaultPointStyle;
            }
            if (propertyKey == PropertyHorizontalCrosshairMode)
            {
                return this.HorizontalCrosshairMode != DefaultHorizontalCrosshairMode;
            }
            if (propertyKey == PropertyVerticalCrosshairMode)
            {
                return this.VerticalCrosshairMode != DefaultVerticalCrosshairMode;
            }
            if (propertyKey == PropertyHorizontalCrosshairLength)
            {
                return this.HorizontalCrosshairLength != DefaultHorizontalCrosshairLength;
            }
            if (propertyKey == PropertyVerticalCrosshairLength)
            {
                return this.VerticalCrosshairLength != DefaultVerticalCrosshairLength;
            }
            if (propertyKey == PropertyColor)
            {
                return this.Color != DefaultColor;
            }
            if (propertyKey == PropertyLineStyle)
            {
                return this.LineStyle != DefaultLineStyle;
            }
            if (propertyKey == PropertySnapMode)
            {
                return this.SnapMode != DefaultSnapMode;
            }
            if (propertyKey == PropertyLineWidth)
            {
                return this.LineWidth != DefaultLineWidth;
            }
            if (propertyKey == PropertyLabelAlignment)
            {
                return this.LabelAlignment != DefaultLabelAlignment;
            }
            if (propertyKey == PropertyLabelBackColor)
            {
                return this.LabelBackColor != DefaultLabelBackColor;
            }
            if (propertyKey == PropertyLabelFont)
            {
                // The label font is stored through the base Font property, so its serialization
                // and reset are delegated to that property.
                return base.ShouldSerializeValue(ControlElement.PropertyFont);
            }
            if (propertyKey == PropertyLabelForeColor)
            {
                return this.LabelForeColor != DefaultLabelForeColor;
            }
            if (propertyKey == PropertyLabelVisible)
            {
                // The default is false, so the label is serialized only when it is visible.
                return this.LabelVisible;
            }

            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the specified property to its default value.
        /// </summary>
        /// <param name="propertyKey">The key of the property.</param>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyPointSize)
            {
                this.PointSize = DefaultPointSize;
            }
            else if (propertyKey == PropertyPointStyle)
            {
                this.PointStyle = DefaultPointStyle;
            }
            else if (propertyKey == PropertyHorizontalCrosshairMode)
            {
                this.HorizontalCrosshairMode = DefaultHorizontalCrosshairMode;
            }
            else if (propertyKey == PropertyVerticalCrosshairMode)
            {
                this.VerticalCrosshairMode = DefaultVerticalCrosshairMode;
            }
            else if (propertyKey == PropertyHorizontalCrosshairLength)
            {
                this.HorizontalCrosshairLength = DefaultHorizontalCrosshairLength;
            }
            else if (propertyKey == PropertyVerticalCrosshairLength)
            {
                this.VerticalCrosshairLength = DefaultVerticalCrosshairLength;
            }
            else if (propertyKey == PropertyColor)
            {
                this.Color = DefaultColor;
            }
            else if (propertyKey == PropertyLineStyle)
            {
                this.LineStyle = DefaultLineStyle;
            }
            else if (propertyKey == PropertySnapMode)
            {
                this.SnapMode = DefaultSnapMode;
            }
            else if (propertyKey == PropertyLineWidth)
            {
                this.LineWidth = DefaultLineWidth;
            }
            else if (propertyKey == PropertyLabelAlignment)
            {
                this.LabelAlignment = DefaultLabelAlignment;
            }
            else if (propertyKey == PropertyLabelBackColor)
            {
                this.LabelBackColor = DefaultLabelBackColor;
            }
            else if (propertyKey == PropertyLabelFont)
            {
                base.ResetValue(ControlElement.PropertyFont);
            }
            else if (propertyKey == PropertyLabelForeColor)
            {
                this.LabelForeColor = DefaultLabelForeColor;
            }
            else if (propertyKey == PropertyLabelVisible)
            {
                this.LabelVisible = DefaultIsLabelVisible;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }

        /// <override/>
        public override void BeginInit()
        {
            base.BeginInit();
            // The stored mode starts at the live one, so EndInit keeps the mode when none is set.
            this.serializedSnapMode = this.snapMode;
        }

        /// <summary>
        /// Completes initialization and applies the snap mode set during initialization.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            // Goes through the setter so the stored mode raises the change handlers now that
            // IsInitializing is false. Nothing is raised when the value equals the current mode.
            this.SnapMode = this.serializedSnapMode;
        }

        /// <summary>
        /// Constant string with the name of the <see cref="PointSize"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyPointSize = new PropertyKey("PointSize");

        /// <summary>
        /// Constant string with the name of the <see cref="Color"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyColor = new PropertyKey("Color");

        /// <summary>
        /// Constant string with the name of the <see cref="PointStyle"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyPointStyle = new PropertyKey("PointStyle");

        /// <summary>
        /// Constant string with the name of the <see cref="LineStyle"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyLineStyle = new PropertyKey("LineStyle");

        /// <summary>
        /// Constant string with the name of the <see cref="SnapMode"/> property.
        /// </summary>
        public static readonly PropertyKey PropertySnapMode = new PropertyKey("SnapMode");

        /// <summary>
        /// Constant string with the name of the <see cref="LineWidth"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyLineWidth = new PropertyKey("LineWidth");

        /// <summary>
        /// Constant string with the name of the <see cref="HorizontalCrosshairLength"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyHorizontalCrosshairLength = new PropertyKey("HorizontalCrosshairLength");

        /// <summary>
        /// Constant string with the name of the <see cref="VerticalCrosshairLength"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyVerticalCrosshairLength = new PropertyKey("VerticalCrosshairLength");

        /// <summary>
        /// Constant string with the name of the <see cref="VerticalCrosshairMode"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyVerticalCrosshairMode = new PropertyKey("VerticalCrosshairMode");

        /// <summary>
        /// Constant string with the name of the <see cref="HorizontalCrosshairMode"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyHorizontalCrosshairMode = new PropertyKey("HorizontalCrosshairMode");

        /// <summary>
        /// Constant string with the name of the <see cref="LabelAlignment"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyLabelAlignment = new PropertyKey("LabelAlignment");

        /// <summary>
        /// Constant string with the name of the <see cref="LabelBackColor"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyLabelBackColor = new PropertyKey("LabelBackColor");

        /// <summary>
        /// Constant string with the name of the <see cref="LabelFont"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyLabelFont = new PropertyKey("LabelFont");

        /// <summary>
        /// Constant string with the name of the <see cref="LabelForeColor"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyLabelForeColor = new PropertyKey("LabelForeColor");

        /// <summary>
        /// Constant string with the name of the <see cref="LabelVisible"/> property.
        /// </summary>
        public static readonly PropertyKey PropertyLabelVisible = new PropertyKey("LabelVisible");

        /// <summary>Constant string with the name of the LegendItemChanged event.</summary>
        public static readonly object EventLegendItemChanged = new object();

        /// <summary>
        /// Indicates the default snap mode of a cursor.
        /// </summary>
        public const CursorSnapMode DefaultSnapMode = CursorSnapMode.ToPlot;

        private static readonly PointStyle DefaultPointStyle = PointStyle.EmptyCircle;
        /// <summary>
        /// The point size is odd, so the marker has a true centre pixel.
        /// </summary>
        private static readonly Size DefaultPointSize = new Size(7, 7);
        private static readonly Color DefaultColor = Color.Blue;
        private static readonly LineStyle DefaultLineStyle = LineStyle.Solid;
        private const CursorCrosshairMode DefaultHorizontalCrosshairMode = CursorCrosshairMode.FullLength;
        private const CursorCrosshairMode DefaultVerticalCrosshairMode = CursorCrosshairMode.FullLength;
        private const float DefaultHorizontalCrosshairLength = 10F;
        private const float DefaultVerticalCrosshairLength = 10F;
        private const float DefaultLineWidth = 1F;
        private static readonly PointAlignment DefaultLabelAlignment = PointAlignment.Auto;
        /// <summary>
        /// The label background is a half-transparent black.
        /// </summary>
        private static readonly Color DefaultLabelBackColor = Color.FromArgb(128, 0, 0, 0);
        private static readonly Color DefaultLabelForeColor = Color.White;
        private const bool DefaultIsLabelVisible = false;
        #endregion Design Time Support
    }
}
