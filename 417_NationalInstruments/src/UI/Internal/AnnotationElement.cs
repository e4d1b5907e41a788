using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{

    /// <summary>
    /// Represents the annotation element.
    /// </summary>
    /// <remarks>Annotation has an alignment that determines the position
    /// of the label with respect the graph. Two annotation elements connect with
    /// each other with an arrow. The position of the label and the tail of the arrow can be anchored
    /// to any element on the graph. If this anchored element is moved, all annotations
    /// that are anchored to that element will also move.</remarks>
    internal abstract class AnnotationElement : ControlElement, ICloneable, IAutoAlignmentService
    {
        /// <summary>
        /// The default arrow line width.
        /// </summary>
        private const float defaultArrowLineWidth = 1f;
        /// <summary>
        /// The default caption visible property.
        /// </summary>
        private const bool defaultCaptionVisible = true;
        /// <summary>
        /// The default caption angle property.
        /// </summary>
        private const float defaultCaptionAngle = 0f;
        /// <summary>
        /// The default arrow visible property.
        /// </summary>
        private const bool defaultArrowVisible = true;
        /// <summary>
        /// The PropertyKey for the ArrowColor property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowColor"/>
        public static readonly PropertyKey PropertyArrowColor = new PropertyKey("ArrowColor");
        /// <summary>
        /// The PropertyKey for the ArrowHeadSize property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowHeadSize"/>
        public static readonly PropertyKey PropertyArrowHeadSize = new PropertyKey("ArrowHeadSize");
        /// <summary>
        /// The PropertyKey for the ArrowHeadStyle property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowHeadStyle"/>
        public static readonly PropertyKey PropertyArrowHeadStyle = new PropertyKey("ArrowHeadStyle");
        /// <summary>
        /// The PropertyKey for the ArrowLineStyle property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowLineStyle"/>
        public static readonly PropertyKey PropertyArrowLineStyle = new PropertyKey("ArrowLineStyle");
        /// <summary>
        /// The PropertyKey for the ArrowLineWidth property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowLineWidth"/>
        public static readonly PropertyKey PropertyArrowLineWidth = new PropertyKey("ArrowLineWidth");
        /// <summary>
        /// The PropertyKey for the ArrowTailAlignment property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowTailAlignment"/>
        public static readonly PropertyKey PropertyArrowTailAlignment = new PropertyKey("ArrowTailAlignment");
        /// <summary>
        /// The PropertyKey for the ArrowTailSize property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowTailSize"/>
        public static readonly PropertyKey PropertyArrowTailSize = new PropertyKey("ArrowTailSize");
        /// <summary>
        /// The PropertyKey for the ArrowTailStyle property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowTailStyle"/>
        public static readonly PropertyKey PropertyArrowTailStyle = new PropertyKey("ArrowTailStyle");
        /// <summary>
        /// The PropertyKey for the ArrowVisible property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowVisible"/>
        public static readonly PropertyKey PropertyArrowVisible = new PropertyKey("ArrowVisible");
        /// <summary>
        /// The PropertyKey for the ArrowZOrder property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ArrowZOrder"/>
        public static readonly PropertyKey PropertyArrowZOrder = new PropertyKey("ArrowZOrder");
        /// <summary>
        /// The PropertyKey for the Caption property.
        /// </summary>
        /// <seealso cref="AnnotationBase.Caption"/>
        public static readonly PropertyKey PropertyCaption = new PropertyKey("Caption");
        /// <summary>
        /// The PropertyKey for the CaptionBackColor property.
        /// </summary>
        /// <seealso cref="AnnotationBase.CaptionBackColor"/>
        public static readonly PropertyKey PropertyCaptionBackColor =
            new PropertyKey("CaptionBackColor");
        /// <summary>
        /// The PropertyKey for the CaptionForeColor property.
        /// </summary>
        /// <seealso cref="AnnotationBase.CaptionForeColor"/>
        public static readonly PropertyKey PropertyCaptionForeColor =
            new PropertyKey("CaptionForeColor");
        /// <summary>
        /// The PropertyKey for the CaptionFont property.
        /// </summary>
        /// <seealso cref="AnnotationBase.CaptionFont"/>
        public static readonly PropertyKey PropertyCaptionFont = new PropertyKey("CaptionFont");
        /// <summary>
        /// The PropertyKey for the CaptionAlignment property.
        /// </summary>
        /// <seealso cref="AnnotationBase.CaptionAlignment"/>
        public static readonly PropertyKey PropertyCaptionAlignment =
            new PropertyKey("CaptionAlignment");
        /// <summary>
        ///  The PropertyKey for the CaptionAngle property.
        /// </summary>
        /// <seealso cref="AnnotationBase.CaptionAngle"/>
        public static readonly PropertyKey PropertyCaptionAngle = new PropertyKey("CaptionAngle");
        /// <summary>
        /// The PropertyKey for the CaptionZOrder property.
        /// </summary>
        /// <seealso cref="AnnotationBase.CaptionZOrder"/>
        public static readonly PropertyKey PropertyCaptionZOrder = new PropertyKey("CaptionZOrder");
        /// <summary>
        /// The PropertyKey for the CaptionVisible property.
        /// </summary>
        /// <seealso cref="AnnotationBase.CaptionVisible"/>
        public static readonly PropertyKey PropertyCaptionVisible =
            new PropertyKey("CaptionVisible");
        /// <summary>
        /// The PropertyKey for the InteractionMode property.
        /// </summary>
        /// <seealso cref="AnnotationBase.InteractionMode"/>
        public static readonly PropertyKey PropertyInteractionMode =
            new PropertyKey("InteractionMode");
        /// <summary>
        /// The PropertyKey for the ToolTipMode property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ToolTipMode"/>
        public static readonly PropertyKey PropertyToolTipMode = new PropertyKey("ToolTipMode");
        /// <summary>
        /// The PropertyKey for the ToolTip property.
        /// </summary>
        /// <seealso cref="AnnotationBase.ToolTip"/>
        public static readonly PropertyKey PropertyToolTip = new PropertyKey("ToolTip");
        /// <summary>
        /// The event key for the BeforeDragCaption event.
        /// </summary>
        /// <seealso cref="AnnotationBase.BeforeDragCaption"/>
        public static readonly object EventBeforeDragCaption = new object();
        /// <summary>
        /// The event key for the AfterDragCaption event.
        /// </summary>
        /// <seealso cref="AnnotationBase.AfterDragCaption"/>
        public static readonly object EventAfterDragCaption = new object();
        /// <summary>
        /// The default arrow color.
        /// </summary>
        private static readonly Color defaultArrowColor = Color.White;
        /// <summary>
        /// The default arrow head size.
        /// </summary>
        private static readonly Size defaultArrowHeadSize = new Size(15, 10);
        /// <summary>
        /// The default arrow head style.
        /// </summary>
        private static readonly ArrowStyle defaultArrowHeadStyle = ArrowStyle.EmptyStealth;
        /// <summary>
        /// The default arrow line style.
        /// </summary>
        private static readonly LineStyle defaultArrowLineStyle = LineStyle.Solid;
        /// <summary>
        /// The default arrow tail alignment property.
        /// </summary>
        private static readonly BoundsAlignment defaultArrowTailAlignment =
            BoundsAlignment.Auto;
        /// <summary>
        /// The default arrow tail size property.
        /// </summary>
        private static readonly Size defaultArrowTailSize = new Size(15, 10);
        /// <summary>
        /// The default arrow tail style property.
        /// </summary>
        private static readonly ArrowStyle defaultArrowTailStyle = ArrowStyle.None;
        /// <summary>
        /// The default arrow z order.
        /// </summary>
        private static readonly AnnotationZOrder defaultArrowZOrder =
            AnnotationZOrder.AbovePlot;
        /// <summary>
        /// The default caption background color property.
        /// </summary>
        private static readonly Color defaultCaptionBackColor =
            Color.Transparent;
        /// <summary>
        /// The default caption foreground color property.
        /// </summary>
        private static readonly Color defaultCaptionForeColor =
            Color.White;
        /// <summary>
        /// The default caption alignment property.
        /// </summary>
        private static readonly AnnotationCaptionAlignment defaultCaptionAlignment =
            new AnnotationCaptionAlignment(BoundsAlignment.None, 50.0F, 50.0F);
        /// <summary>
        /// The default caption z order property.
        /// </summary>
        private static readonly AnnotationZOrder defaultCaptionZOrder =
            AnnotationZOrder.AbovePlot;

        /// <summary>
        /// The default Annotation interaction mode.
        /// </summary>
        private static readonly AnnotationInteractionMode defaultInteractionMode =
            AnnotationInteractionMode.DragCaption;

        /// <summary>
        /// The default ToolTip mode.
        /// </summary>
        private static readonly AnnotationToolTipMode defaultToolTipMode =
            AnnotationToolTipMode.Caption;
        /// <summary>
        /// The default ToolTip string.
        /// </summary>
        private static readonly string defaultToolTip = string.Empty;
        /// <summary>
        /// The default Caption string.
        /// </summary>
        private static readonly string defaultCaption = string.Empty;

        /// <summary>
        /// Each field starts at its default so ShouldSerializeValue reports false until a setter
        /// changes it.
        /// </summary>
        private Color arrowColor = defaultArrowColor;
        private Size arrowHeadSize = defaultArrowHeadSize;
        private ArrowStyle arrowHeadStyle = defaultArrowHeadStyle;
        private LineStyle arrowLineStyle = defaultArrowLineStyle;
        private float arrowLineWidth = defaultArrowLineWidth;
        private BoundsAlignment arrowTailAlignment = defaultArrowTailAlignment;
        private Size arrowTailSize = defaultArrowTailSize;
        private ArrowStyle arrowTailStyle = defaultArrowTailStyle;
        private bool arrowVisible = defaultArrowVisible;
        private AnnotationZOrder arrowZOrder = defaultArrowZOrder;
        private string caption = defaultCaption;
        private Color captionBackColor = defaultCaptionBackColor;
        private Color captionForeColor = defaultCaptionForeColor;
        /// <summary>
        /// No field default here: the caption font comes from the parent in the constructor, and
        /// serialization and reset compare against Parent.Font.
        /// </summary>
        private Font captionFont;
        private AnnotationCaptionAlignment captionAlignment = defaultCaptionAlignment;
        private float captionAngle = defaultCaptionAngle;
        private AnnotationZOrder captionZOrder = defaultCaptionZOrder;
        private bool captionVisible = defaultCaptionVisible;
        private AnnotationInteractionMode interactionMode = defaultInteractionMode;
        private AnnotationToolTipMode toolTipMode = defaultToolTipMode;
        private string toolTip = defaultToolTip;
        /// <summary>
        /// The points and bounds below are computed results, not user properties, so they are not
        /// serialized, reset or copied by CopyTo.
        /// </summary>
        private PointF arrowHeadPoint = PointF.Empty;
        private PointF arrowTailPoint = PointF.Empty;
        private SizeF captionSize = SizeF.Empty;
        private RectangleF captionBounds = RectangleF.Empty;
        private PointF centerPoint = PointF.Empty;
        private PointF visibleArrowTailPoint = PointF.Empty;
        /// <summary>
        /// Null until the first Layout; while null, IsDirty falls back to the base check only.
        /// </summary>
        private AnnotationDeviceDataManager deviceDataManager;

        #region Constructor

        /// <summary>
        /// Creates a new instance of the AnnotationElement class.
        /// </summary>
        public AnnotationElement(object obj)
            : base(obj)
        {
            // Reads Parent during construction, so the base constructor must already have set a
            // parent.
            captionFont = Parent.Font;

            // Annotations draw only in the foreground phase; the below-plot pass comes through
            // DrawBeforePlot or PreDrawWithLayout instead.
            DrawPhases = DrawPhases.Foreground;
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether object on the plot has
        /// appearance changed.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool isDirty = false;
                // Compared against the contracted bounds, the same form Layout stores, so an
                // unchanged rectangle is not reported as dirty.
                if (deviceDataManager != null)
                {
                    isDirty = deviceDataManager.IsDirty(
                        this, RectangleInternal.Contract(Bounds));
                }
                // The base check runs only when the snapshot reports no change, since either one
                // is enough to mark the element dirty.
                if (!isDirty)
                {
                    isDirty = base.IsDirty;
                }
                return isDirty;
            }
        }

        /// <summary>
        /// Gets or sets the color of the arrow.
        /// </summary>
        public Color ArrowColor
        {
            get
            {
                return arrowColor;
            }

            set
            {
                if (arrowColor != value)
                {
                    arrowColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the arrow head point.
        /// </summary>
        /// <remarks>If the annotation is
        /// in anchored mode, the arrowhead point is the position of
        /// the anchored point. The anchored point snapped to the boundary of the anchored
        /// object.</remarks>
        protected PointF ArrowHeadPoint
        {
            get
            {
                return arrowHeadPoint;
            }

            set
            {
                arrowHeadPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the width and height, in pixels, of imaginary bounding box
        /// drawn around the arrowhead in the chart.
        /// </summary>
        public Size ArrowHeadSize
        {
            get
            {
                return arrowHeadSize;
            }

            set
            {
                if (arrowHeadSize != value)
                {
                    arrowHeadSize = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowHeadSize);
                }
            }
        }

        /// <summary>
        /// Gets or sets the style of the arrowhead for this annotation.
        /// </summary>
        /// <seealso cref="ArrowStyle"/>
        public ArrowStyle ArrowHeadStyle
        {
            get
            {
                return arrowHeadStyle;
            }

            set
            {
                if (arrowHeadStyle != value)
                {
                    arrowHeadStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowHeadStyle);
                }
            }
        }

        /// <summary>
        /// Gets or sets the LineStyle of the arrow.
        /// </summary>
        public LineStyle ArrowLineStyle
        {
            get
            {
                return arrowLineStyle;
            }

            set
            {
                if (arrowLineStyle != value)
                {
                    arrowLineStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowLineStyle);
                }
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the arrow line.
        /// </summary>
        public float ArrowLineWidth
        {
            get
            {
                return arrowLineWidth;
            }

            set
            {
                if (arrowLineWidth != value)
                {
                    arrowLineWidth = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowLineWidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the arrow tail when the 
        /// annotation is in Free Floating mode.
        /// </summary>
        public BoundsAlignment ArrowTailAlignment
        {
            get
            {
                return arrowTailAlignment;
            }

            set
            {
                if (arrowTailAlignment != value)
                {
                    arrowTailAlignment = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowTailAlignment);
                }
            }
        }

        /// <summary>
        /// Gets or sets the arrow tail point.
        /// </summary>
        /// <remarks>If the annotation is
        /// in anchored mode, the arrowTail point is the position of the 
        /// non-anchored point. In free floating mode, the arrowTail point is this
        /// position of the caption + the arrow tail alignment. The arrowtail
        /// is rotated along with the caption.</remarks>
        protected PointF ArrowTailPoint
        {
            get
            {
                return arrowTailPoint;
            }

            set
            {
                arrowTailPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the visible tail point.
        /// Gets the arrow tail point. The arrow tail is not visible if it is 
        /// embedded inside the caption bounds.
        /// </summary>
        protected PointF VisibleArrowTailPoint
        {
            get
            {
                return visibleArrowTailPoint;
            }

            set
            {
                visibleArrowTailPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the width and height, in pixels, of imaginary bounding box
        /// drawn around the tail end of the arrow.
        /// </summary>
        public Size ArrowTailSize
        {
            get
            {
                return arrowTailSize;
            }

            set
            {
                if (arrowTailSize != value)
                {
                    arrowTailSize = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowTailSize);
                }
            }
        }

        /// <summary>
        /// Gets or sets the style of the tail end of the arrow.
        /// </summary>
        public ArrowStyle ArrowTailStyle
        {
            get
            {
                return arrowTailStyle;
            }

            set
            {
                if (arrowTailStyle != value)
                {
                    arrowTailStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowTailStyle);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the arrow is visible.
        /// </summary>
        public bool ArrowVisible
        {
            get
            {
                return arrowVisible;
            }

            set
            {
                if (arrowVisible != value)
                {
                    arrowVisible = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets the z-order relative to the annotations, the plot area, and the plot's
        /// data.
        /// </summary>
        public AnnotationZOrder ArrowZOrder
        {
            get
            {
                return arrowZOrder;
            }

            set
            {
                if (arrowZOrder != value)
                {
                    arrowZOrder = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyArrowZOrder);
                }
            }
        }

        /// <summary>
        /// Gets or sets the string of text to draw as the label.
        /// </summary>
        public string Caption
        {
            get
            {
                return caption;
            }

            set
            {
                if (caption != value)
                {
                    caption = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCaption);
                }
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the caption with respect the graph.
        /// </summary>
        public AnnotationCaptionAlignment CaptionAlignment
        {
            get
            {
                return captionAlignment;
            }

            set
            {
                // Goes through SetCaptionAlignment so a programmatic change raises the same before
                // and after drag events, and can be cancelled by a BeforeDragCaption handler.
                // PropertyChanged is still raised even when the change was cancelled.
                if (!captionAlignment.Equals(value))
                {
                    SetCaptionAlignment(value, Action.Programmatic);
                    OnPropertyChanged(PropertyCaptionAlignment);
                }
            }
        }

        /// <summary>
        /// Gets or sets the angle of the caption. A positive angle indicates a 
        /// counter clockwise rotation.
        /// </summary>
        public float CaptionAngle
        {
            get
            {
                return captionAngle;
            }

            set
            {
                if (captionAngle != value)
                {
                    captionAngle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCaptionAngle);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the space behind the caption.
        /// </summary>
        public Color CaptionBackColor
        {
            get
            {
                return captionBackColor;
            }

            set
            {
                if (captionBackColor != value)
                {
                    captionBackColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCaptionBackColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width and height, in pixels, of the bounding box
        /// drawn around the caption.
        /// </summary>
        public SizeF CaptionSize
        {
            get
            {
                return captionSize;
            }

            set
            {
                captionSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the bounds of the caption. Calculated by this class.
        /// </summary>
        public RectangleF CaptionBounds
        {
            get
            {
                return captionBounds;
            }

            set
            {
                captionBounds = value;
            }
        }

        /// <summary>
        /// Gets or sets the font that is applied to the caption.
        /// </summary>
        public Font CaptionFont
        {
            get
            {
                return captionFont;
            }

            set
            {
                if (captionFont != value)
                {
                    captionFont = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCaptionFont);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the caption.
        /// </summary>
        public Color CaptionForeColor
        {
            get
            {
                return captionForeColor;
            }

            set
            {
                if (captionForeColor != value)
                {
                    captionForeColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCaptionForeColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the z-order relative to the annotations, the plot area, and the plot's
        /// data.
        /// </summary>
        public AnnotationZOrder CaptionZOrder
        {
            get
            {
                return captionZOrder;
            }

            set
            {
                if (captionZOrder != value)
                {
                    captionZOrder = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCaptionZOrder);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the caption will be rendered.
        /// </summary>
        public bool CaptionVisible
        {
            get
            {
                return captionVisible;
            }

            set
            {
                if (captionVisible != value)
                {
                    captionVisible = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCaptionVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets the center point of the caption.
        /// </summary>
        public PointF CenterPoint
        {
            get
            {
                return centerPoint;
            }

            set
            {
                centerPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of interaction the user is allowed to have with 
        /// this annotation. This property has no effect on programmatic user interaction.
        /// </summary>
        public AnnotationInteractionMode InteractionMode
        {
            get
            {
                return interactionMode;
            }

            // InteractionMode, ToolTipMode and ToolTip do not call OnAppearanceChanged because
            // they do not change what is drawn.
            set
            {
                if (interactionMode != value)
                {
                    interactionMode = value;
                    OnPropertyChanged(PropertyInteractionMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ToolTip mode, indicating whether the annotation
        /// ToolTip is displayed for this annotation,and what ToolTip 
        /// string to display.
        /// </summary>
        public AnnotationToolTipMode ToolTipMode
        {
            get
            {
                return toolTipMode;
            }

            set
            {
                if (toolTipMode != value)
                {
                    toolTipMode = value;
                    OnPropertyChanged(PropertyToolTipMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ToolTip string to display for this annotation
        /// when the ToolTip mode is set to manual.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return toolTip;
            }

            set
            {
                if (toolTip != value)
                {
                    toolTip = value;
                    OnPropertyChanged(PropertyToolTip);
                }
            }
        }

        /// <summary>
        /// Gets whether or not the element can currently be drawn on the graph.
        /// </summary>
        protected virtual bool IsValid
        {
            // Derived annotations override this to suppress hit testing; the base always allows
            // it.
            get { return true; }
        }

        #region Changing caption alignment

        /// <summary>
        /// Occurs before the caption bounds are dragged.
        /// </summary>
        protected abstract void OnBeforeDragCaption(
            ControlElementDragAnnotationCaptionEventArgs e);

        /// <summary>
        /// Occurs after the caption bounds are dragged.
        /// </summary>
        protected abstract void OnAfterDragCaption(
            ControlElementDragAnnotationCaptionEventArgs e);

        /// <summary>
        /// Sets the caption alignment.
        /// </summary>
        protected void SetCaptionAlignment(AnnotationCaptionAlignment newAlignment, Action action)
        {
            // Unchanged alignment raises no events at all.
            if (!captionAlignment.Equals(newAlignment))
            {
                ControlElementDragAnnotationCaptionEventArgs args =
                    new ControlElementDragAnnotationCaptionEventArgs(this,
                        newAlignment.XOffset, newAlignment.YOffset, action);

                // Handlers may set Cancel; then the alignment and appearance stay as they were and
                // no after-event is raised.
                OnBeforeDragCaption(args);
                if (!args.Cancel)
                {
                    captionAlignment = newAlignment;

                    // A fresh args object is passed so the after-event never sees a Cancel flag
                    // left over from the before-event.
                    OnAfterDragCaption(new
                        ControlElementDragAnnotationCaptionEventArgs(this,
                        newAlignment.XOffset, newAlignment.YOffset, action));
                    OnAppearanceChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Draws the annotation element on to the graph.
        /// </summary>
        /// <param name="graphics">Graphics surface of the graph.</param>
        /// <param name="bounds">The bounds for this annotation.</param>
        protected abstract void DrawAnnotation(Graphics graphics, Rectangle bounds,
             bool beforePlot);

        /// <summary>
        /// The device data snapshot is retaken on every layout so later IsDirty calls compare
        /// against the values this layout used.
        /// </summary>
        internal override void Layout(LayoutArgs layoutArgs)
        {
            base.Layout(layoutArgs);
            deviceDataManager = new AnnotationDeviceDataManager(
                this, RectangleInternal.Contract(layoutArgs.ClientRectangle));
        }

        protected override void DrawForeground(ComponentDrawArgsInternal args)
        {
            Graphics graphics = args.Graphics;
            Rectangle bounds = args.Bounds;

            DrawAnnotation(graphics, bounds, false);
        }

        public void DrawBeforePlot(ComponentDrawArgsInternal args)
        {
            Graphics graphics = args.Graphics;
            Rectangle bounds = args.Bounds;

            // Before-plot drawing can run without a preceding layout pass, so the layout is
            // refreshed here when properties have changed since the last snapshot.
            if (IsDirty)
            {
                Layout(new LayoutArgs(graphics, bounds));
            }

            DrawAnnotation(graphics, bounds, true);
        }

        protected override void PreDrawWithLayout(ComponentDrawArgsInternal args)
        {
            Graphics graphics = args.Graphics;
            Rectangle bounds = args.Bounds;

            DrawAnnotation(graphics, bounds, true);
        }

        /// <summary>
        /// Draws the caption of the annotation.
        /// </summary>
        /// <param name="graphics">Graphics surface of the graph.</param>
        protected void DrawCaption(Graphics graphics, bool beforePlot)
        {
            // The caption is drawn in exactly one of the two passes: the after-plot pass for
            // AbovePlot, the before-plot pass for BelowPlot. Any other z-order value is never
            // drawn here.
            if (!beforePlot && CaptionZOrder == AnnotationZOrder.AbovePlot ||
                beforePlot && CaptionZOrder == AnnotationZOrder.BelowPlot)
            {
                DrawCaptionHelper(graphics);
            }
        }

        /// <summary>
        /// Helper function to draw the caption.
        /// </summary>
        private void DrawCaptionHelper(Graphics graphics)
        {
            // An empty caption draws nothing, not even the background rectangle.
            if (!CaptionVisible || Caption.Length == 0)
            {
                return;
            }
            // The scope restores the graphics state, so the rotation set below does not leak into
            // later drawing.
            using (GraphicsScope.CreateGenericStateScope(graphics))
            {
                // If caption is angled, change the
                // transform of the graphics with the calculated caption angle.
                if (CaptionAngle != 0f)
                {
                    PointF centerPoint = MathInternal.GetCenterPoint(CaptionBounds);
                    Matrix matrix = new Matrix();
                    // Negated because a positive CaptionAngle means counter-clockwise, while
                    // RotateAt turns clockwise in screen coordinates. For example, 30 becomes a
                    // rotation of -30 about the caption center.
                    matrix.RotateAt(-CaptionAngle, centerPoint);
                    // This replaces the whole transform rather than multiplying into it, so any
                    // existing transform on the surface is dropped while the caption draws.
                    graphics.Transform = matrix;
                    matrix.Dispose();
                }

                // Draw the caption with it's angle and background color.
                using (SolidBrush brush = new SolidBrush(CaptionBackColor))
                {
                    graphics.FillRectangle(brush, CaptionBounds);
                }
                using (SolidBrush brush = new SolidBrush(CaptionForeColor))
                {
                    RectangleF drawRectangle = CaptionBounds;
                    // Text is nudged by a fraction of the font size to offset the padding
                    // DrawString adds. For a 12 pt font this is 1.5 right and about 1.09 up.
                    drawRectangle.X += (CaptionFont.Size / 8);
                    drawRectangle.Y -= (CaptionFont.Size / 11);
                    graphics.DrawString(Caption, CaptionFont, brush, drawRectangle);
                }
            }
        }

        /// <summary>
        /// Draws the Arrow.
        /// </summary>
        /// <param name="graphics">Graphics surface of the graph.</param>
        protected void DrawArrow(Graphics graphics, bool beforePlot)
        {
            // Same pass rule as DrawCaption, applied independently, so the arrow and caption may
            // land on different sides of the plot.
            if (!beforePlot && ArrowZOrder == AnnotationZOrder.AbovePlot ||
                beforePlot && ArrowZOrder == AnnotationZOrder.BelowPlot)
            {
                DrawArrowHelper(graphics);
            }
        }

        /// <summary>
        /// Helper function to draw the arrow.
        /// </summary>
        private void DrawArrowHelper(Graphics graphics)
        {
            if (!ArrowVisible)
            {
                return;
            }
            // The line is drawn first so the head and tail ends are painted over it.
            DrawArrowLine(graphics);
            DrawArrowHead(graphics);
            DrawArrowTail(graphics);
        }

        /// <summary>
        /// Draws the arrow line.
        /// </summary>
        /// <param name="graphics">Graphics surface of the graph.</param>
        protected void DrawArrowLine(Graphics graphics)
        {
            // The angle uses the true tail point, but the line starts at the visible tail, so the
            // direction stays constant while the tail is clipped to the caption edge.
            float lineAngle = DrawUtility.GetAngleAt(ArrowTailPoint, ArrowHeadPoint);
            PointF arrowHead = 
                ArrowHeadStyle.GetArrowLinePoint(ArrowHeadPoint, ArrowHeadSize, lineAngle);
            // 180 is added so the tail style is oriented pointing away from the head.
            PointF arrowTail = 
                ArrowTailStyle.GetArrowLinePoint(VisibleArrowTailPoint, ArrowTailSize, 
                lineAngle + 180);

            // For lines wider than 1 the endpoints are shifted by one pixel in both axes to line
            // them up with the head and tail shapes.
            if (ArrowLineWidth > 1f)
            {
                DrawUtility.OffsetLine(arrowHead, arrowTail, 1, 1, out arrowHead, out arrowTail);
            }
 
            // Calculate points of the tail and head, draw the line 
            // with line style and width.
            using (Pen arrowLinePen = ArrowLineStyle.CreateValidPen(
                Object, new LineStyleDrawArgs(ArrowColor, ArrowLineWidth)))
            {
                // Endpoints are rounded to whole pixels to match the integer points used for
                // drawing the head and tail.
                arrowHead = MathInternal.Round(arrowHead);
                arrowTail = MathInternal.Round(arrowTail);
                graphics.DrawLine(arrowLinePen, arrowHead, arrowTail);
            }
        }

        /// <summary>
        /// Draws the arrow head.
        /// </summary>
        /// <param name="graphics">Graphics surface of the graph.</param>
        protected void DrawArrowHead(Graphics graphics)
        {
            if (ArrowHeadStyle == ArrowStyle.None)
            {
                return;
            }
            float lineAngle = DrawUtility.GetAngleAt(ArrowTailPoint, ArrowHeadPoint);
            // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
            Point arrowHead = new Point(
                Convert.ToInt32(ArrowHeadPoint.X), Convert.ToInt32(ArrowHeadPoint.Y));
            ArrowStyleDrawArgs args = new ArrowStyleDrawArgs(graphics, ArrowColor, ArrowHeadSize, 
                arrowHead, ArrowLineWidth);
            ArrowHeadStyle.Draw(Object, args, lineAngle);
        }

        /// <summary>
        /// Draws the arrow tail.
        /// </summary>
        /// <param name="graphics">Graphics surface of the graph.</param>
        protected void DrawArrowTail(Graphics graphics)
        {
            if (ArrowTailStyle == ArrowStyle.None)
            {
                return;
            }
            float lineAngle = DrawUtility.GetAngleAt(ArrowTailPoint, ArrowHeadPoint);
            lineAngle += 180;
            Point arrowTail = new Point(
                Convert.ToInt32(VisibleArrowTailPoint.X), 
                Convert.ToInt32(VisibleArrowTailPoint.Y));
            ArrowStyleDrawArgs args = new ArrowStyleDrawArgs(graphics, 
                ArrowColor, ArrowTailSize, arrowTail, ArrowLineWidth);
            ArrowTailStyle.Draw(Object, args, lineAngle);
        }

        /// <summary>
        /// Calculates the point of the caption. The point adjusts the caption automatically based 
        /// on whether it is close to the border of the graph and the caption angle.
        /// </summary>
        protected static PointF CalculateCaptionPoint(object context, Rectangle bounds,
            PointF centerPoint, SizeF captionSize,
            AnnotationCaptionAlignment captionAlignment, float captionAngle)
        {
            // Auto picks the alignment closest to the center point before positioning; an explicit
            // alignment is used as is.
            BoundsAlignment alignment = captionAlignment.Alignment;
            if (alignment == BoundsAlignment.Auto)
            {
                alignment = BoundsAlignment.AutoAlignment.GetClosestAlignmentToPoint(context,
                    new AlignmentArgs(bounds, centerPoint,
                        captionSize, captionAlignment.XOffset, captionAlignment.YOffset));
            }

            // Calculates the position of the caption with the appropriate alignment.
            PointF captionPoint = alignment.AdjustPosition(context,
                new AlignmentArgs(bounds, centerPoint,
                    captionSize, captionAlignment.XOffset, captionAlignment.YOffset));

            // Find my caption angle in floating mode.
            RectangleF captionRect = new RectangleF(captionPoint, captionSize);
            PointF centerP = MathInternal.GetCenterPoint(captionRect);
            // The caption is rotated to get the bounding box of the rotated caption, so
            // positioning keeps the whole rotated caption in place, not just its unrotated
            // rectangle.
            PointF[] points = MathInternal.RotateRectangle(captionRect, centerP, captionAngle);
            RectangleF boundingBorder = MathInternal.GetBoundingRectangle(points);

            // Adjust caption position to be float mode.
            PointF newRetLocation = alignment.AdjustPosition(context,
                new AlignmentArgs(bounds, centerPoint,
                    boundingBorder.Size, captionAlignment.XOffset, captionAlignment.YOffset));

            // Adjust caption position to be center point.
            PointF newCenterPoint = MathInternal.GetCenterPoint(
                new RectangleF(newRetLocation, boundingBorder.Size));

            // The unrotated caption is moved by the shift between its own center and the center of
            // the repositioned bounding box. For example, if the centers are 40,20 and 45,18, the
            // point moves by +5,-2.
            return new PointF(captionPoint.X + (newCenterPoint.X - centerP.X),
                captionPoint.Y + (newCenterPoint.Y - centerP.Y));
        }

        /// <summary>
        /// Calculates the arrowtail position with the rotated if caption visibility is off.
        /// </summary>
        protected static PointF CalculateArrowTailPoint(object context, RectangleF captionBounds, 
            float captionAngle, BoundsAlignment arrowTailAlignment)
        {
            PointF centerPoint = MathInternal.GetCenterPoint(captionBounds);
            PointF[] arrowTail = new PointF[1];
            // Size.Empty and zero offsets make the alignment return a point on the caption
            // rectangle itself, such as a corner or edge midpoint.
            arrowTail[0] = arrowTailAlignment.AdjustPosition(context, 
                new AlignmentArgs(Rectangle.Round(captionBounds), 
                    centerPoint, Size.Empty, 0, 0));
            Matrix m = new Matrix();
            // Rotated like the drawn caption, so the tail stays attached to the same spot on the
            // turned rectangle.
            m.RotateAt(-captionAngle, centerPoint);
            m.TransformPoints(arrowTail);
            m.Dispose();
            return arrowTail[0];
        }

        /// <summary>
        /// Calculates the visible of the arrow tail if the caption has an angle.
        /// </summary>
        protected static PointF CalculateVisibleArrowTailPoint(PointF centerPoint,
            PointF arrowTailPoint, RectangleF captionBounds, float captionAngle)
        {
            PointF captionDisplayedCenter = MathInternal.GetCenterPoint(captionBounds);
            PointF[] captionPoints = MathInternal.RotateRectangle(captionBounds, 
                captionDisplayedCenter, -captionAngle);
            PointF visibleArrowTailPoint;
            // The tail is clipped where the line from the tail to the center point meets the
            // rotated caption outline; when there is no crossing, the unclipped tail is kept.
            if (!MathInternal.Intersects(captionPoints, arrowTailPoint,
                                  centerPoint, out visibleArrowTailPoint))
            {
                visibleArrowTailPoint = arrowTailPoint;
            }
            // A caption with no size has no outline to clip against, so the raw tail point is used
            // whatever the intersection test returned.
            if (captionBounds.Size == Size.Empty)
            {
                visibleArrowTailPoint = arrowTailPoint;
            }
            return visibleArrowTailPoint;
        }

        /// <summary>
        /// Calculates the caption size for the given string by getting the font and graphics
        /// surface information.
        /// </summary>
        /// <param name="graphics">The graphics surface.</param>
        /// <param name="caption">The string to draw.</param>
        /// <param name="captionVisible">Whether the caption is visible.</param>
        /// <param name="captionFont">The font of the caption.</param>
        protected static SizeF CalculateCaptionSize(Graphics graphics, string caption,
            bool captionVisible, Font captionFont)
        {
            // Returns an empty size when hidden or empty, so hidden captions take no space during
            // layout. A null caption would throw here.
            if (captionVisible && caption.Length > 0)
            {
                return graphics.MeasureString(caption, captionFont);
            }
            return SizeF.Empty;
        }

        /// <summary>
        /// Determines if the caption was hit.
        /// </summary>
        /// <param name="x">X coordinate to test.</param>
        /// <param name="y">Y coordinate to test.</param>
        public bool HitCaption(double x, double y)
        {
            if (!IsValid)
            {
                return false;
            }
            
            // With no caption drawn, hit testing uses a 10 by 10 box around the arrow tail; the
            // edges are excluded, so a point exactly 5 away misses.
            if (!CaptionVisible || Caption.Length == 0)
            {
                if ((x < ArrowTailPoint.X + 5) && (x > ArrowTailPoint.X - 5) 
                    && (y < ArrowTailPoint.Y + 5) && (y > ArrowTailPoint.Y - 5))
                {
                    return true;
                }
            }
            else
            {
                PointF q = new PointF(Convert.ToSingle(x), Convert.ToSingle(y));
                // If the caption is angled, rotate the caption first
                // and hit the rotated one.
                if (CaptionAngle != 0f)
                {
                    PointF center = MathInternal.GetCenterPoint(CaptionBounds);
                    // The caption outline is rotated by the same angle used for drawing, so clicks
                    // hit the visible text box rather than its unrotated rectangle.
                    PointF[] rotated = MathInternal.RotateRectangle(CaptionBounds, center, 
                        -CaptionAngle);
                    return MathInternal.Contains(rotated, q);
                }
                return CaptionBounds.Contains(q);
            }
            return false;
        }

        #region IAutoAlignmentService Members

        PointF IAutoAlignmentService.AdjustPosition(
            object context, AlignmentArgs args)
        {
            // Any alignment routed through this service resolves to middle-center of the given
            // args, and the context is ignored.
            return BoundsAlignment.MiddleCenter.AdjustPosition(null, args);
        }

        #endregion

        /// <summary>
        /// Clones the element to the target.
        /// </summary>
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);
            // The clone is assumed to be an AnnotationElement; any other type makes the
            // assignments below throw.
            AnnotationElement target = clone as AnnotationElement;
            target.arrowColor = arrowColor;
            target.arrowHeadSize = arrowHeadSize;
            target.arrowHeadStyle = arrowHeadStyle;
            target.arrowLineStyle = arrowLineStyle;
            target.arrowLineWidth = arrowLineWidth;
            target.arrowTailAlignment = arrowTailAlignment;
            target.arrowTailSize = arrowTailSize;
            target.arrowTailStyle = arrowTailStyle;
            target.arrowVisible = arrowVisible;
            target.arrowZOrder = arrowZOrder;
            target.caption = caption;
            target.captionBackColor = captionBackColor;
            target.captionForeColor = captionForeColor;
            // The Font reference is shared, not copied, so both elements point at the same Font
            // object.
            target.captionFont = captionFont;
            target.captionAlignment = captionAlignment;
            target.captionAngle = captionAngle;
            target.captionZOrder = captionZOrder;
            target.captionVisible = captionVisible;
            target.interactionMode = interactionMode;
            target.toolTipMode = toolTipMode;
            target.toolTip = toolTip;
        }

        #region ControlElement overrides

        /// <summary>
        /// Gets a value that indicates whether a value of the 
        /// corresponding property is different from its default value and should be serialized.
        /// </summary>
        /// <param name="propertyKey">The PropertyKey of the property.</param>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            #region Checks value equality against a designated value

            if (propertyKey == PropertyArrowColor)
            {
                return ArrowColor != defaultArrowColor;
            }

            if (propertyKey == PropertyArrowHeadSize)
            {
                return ArrowHeadSize != defaultArrowHeadSize;
            }

            if (propertyKey == PropertyArrowHeadStyle)
            {
                return ArrowHeadStyle != defaultArrowHeadStyle;
            }

            if (propertyKey == PropertyArrowLineStyle)
            {
                return ArrowLineStyle != defaultArrowLineStyle;
            }

            if (propertyKey == PropertyArrowLineWidth)
            {
                return ArrowLineWidth != defaultArrowLineWidth;
            }

            if (propertyKey == PropertyArrowTailAlignment)
            {
                return ArrowTailAlignment != defaultArrowTailAlignment;
            }

            if (propertyKey == PropertyArrowTailSize)
            {
                return ArrowTailSize != defaultArrowTailSize;
            }

            if (propertyKey == PropertyArrowTailStyle)
            {
                return ArrowTailStyle != defaultArrowTailStyle;
            }

            if (propertyKey == PropertyArrowVisible)
            {
                return ArrowVisible != defaultArrowVisible;
            }

            if (propertyKey == PropertyArrowZOrder)
            {
                return ArrowZOrder != defaultArrowZOrder;
            }

            if (propertyKey == PropertyCaption)
            {
                return Caption != defaultCaption;
            }

            if (propertyKey == PropertyCaptionBackColor)
            {
                return CaptionBackColor != defaultCaptionBackColor;
            }

            if (propertyKey == PropertyCaptionForeColor)
            {
                return CaptionForeColor != defaultCaptionForeColor;
            }

            if (propertyKey == PropertyCaptionFont)
            {
                // The default font is whatever the parent uses now, so the result changes if the
                // parent's font changes. Comparison is by reference.
                return CaptionFont != Parent.Font;
            }

            if (propertyKey == PropertyCaptionAlignment)
            {
                // Uses the != operator, while the setter and SetCaptionAlignment use Equals; the
                // two must agree for serialization to match change detection.
                return CaptionAlignment != defaultCaptionAlignment;
            }

            if (propertyKey == PropertyCaptionAngle)
            {
                return CaptionAngle != defaultCaptionAngle;
            }

            if (propertyKey == PropertyCaptionVisible)
            {
                return CaptionVisible != defaultCaptionVisible;
            }

            if (propertyKey == PropertyCaptionZOrder)
            {
                return CaptionZOrder != defaultCaptionZOrder;
            }

            if (propertyKey == PropertyInteractionMode)
            {
                return InteractionMode != defaultInteractionMode;
            }

            if (propertyKey == PropertyToolTipMode)
            {
                return ToolTipMode != defaultToolTipMode;
            }

            if (propertyKey == PropertyToolTip)
            {
                return ToolTip != defaultToolTip;
            }

            #endregion

            // Keys not listed here are handled by the base class.
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the value of the property whose key is specified to its defualt value.
        /// </summary>
        /// <param name="propertyKey">The PropertyKey of the property to be reset.</param>
        public override void ResetValue(object propertyKey)
        {
            #region Sets the value of the specified property to its default value

            if (propertyKey == PropertyArrowColor)
            {
                ArrowColor = defaultArrowColor;
                return;
            }

            if (propertyKey == PropertyArrowHeadSize)
            {
                ArrowHeadSize = defaultArrowHeadSize;
                return;
            }

            if (propertyKey == PropertyArrowHeadStyle)
            {
                ArrowHeadStyle = defaultArrowHeadStyle;
                return;
            }

            if (propertyKey == PropertyArrowLineStyle)
            {
                ArrowLineStyle = defaultArrowLineStyle;
                return;
            }

            if (propertyKey == PropertyArrowLineWidth)
            {
                ArrowLineWidth = defaultArrowLineWidth;
                return;
            }

            if (propertyKey == PropertyArrowTailAlignment)
            {
                ArrowTailAlignment = defaultArrowTailAlignment;
                return;
            }

            if (propertyKey == PropertyArrowTailSize)
            {
                ArrowTailSize = defaultArrowTailSize;
                return;
            }

            if (propertyKey == PropertyArrowTailStyle)
            {
                ArrowTailStyle = defaultArrowTailStyle;
                return;
            }

            if (propertyKey == PropertyArrowVisible)
            {
                ArrowVisible = defaultArrowVisible;
                return;
            }

            if (propertyKey == PropertyArrowZOrder)
            {
                ArrowZOrder = defaultArrowZOrder;
                return;
            }

            if (propertyKey == PropertyCaption)
            {
                Caption = defaultCaption;
                return;
            }

            if (propertyKey == PropertyCaptionBackColor)
            {
                CaptionBackColor = defaultCaptionBackColor;
                return;
            }

            if (propertyKey == PropertyCaptionForeColor)
            {
                CaptionForeColor = defaultCaptionForeColor;
                return;
            }

            if (propertyKey == PropertyCaptionFont)
            {
                // Resetting goes through the setter, so it raises the change notifications only
                // when the reference actually differs.
                CaptionFont = Parent.Font;
                return;
            }

            if (propertyKey == PropertyCaptionAlignment)
            {
                // Goes through the CaptionAlignment setter, so a BeforeDragCaption handler can
                // cancel the reset.
                CaptionAlignment = defaultCaptionAlignment;
                return;
            }

            if (propertyKey == PropertyCaptionAngle)
            {
                CaptionAngle = defaultCaptionAngle;
                return;
            }

            if (propertyKey == PropertyCaptionVisible)
            {
                CaptionVisible = defaultCaptionVisible;
                return;
            }

            if (propertyKey == PropertyCaptionZOrder)
            {
                CaptionZOrder = defaultCaptionZOrder;
                return;
            }

            if (propertyKey == PropertyInteractionMode)
            {
                InteractionMode = defaultInteractionMode;
                return;
            }

            if (propertyKey == PropertyToolTipMode)
            {
                ToolTipMode = defaultToolTipMode;
                return;
            }

            if (propertyKey == PropertyToolTip)
            {
                ToolTip = defaultToolTip;
                return;
            }

            #endregion

            base.ResetValue(propertyKey);
        }

        #endregion
    }
}
