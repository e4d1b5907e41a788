using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This is the base class that all RenderDataXXXs should derive from and comprises 
    /// the interface the UX component expects in the rendering interface model.
    /// </summary>
    [DebuggerDisplay("Render Data: {DebugId}")]
    public abstract class RenderData
    {
        /// <summary>
        /// The default weight for a RenderData object, representing the most likely normal state.
        /// </summary>
        public const double DefaultWeight = 0.5;
        /// <summary>
        /// Nullable backing fields record whether a value was set explicitly; the properties report
        /// defaults when they are empty.
        /// </summary>
        private HorizontalAlignment? _horizontalAlignment;
        private VerticalAlignment? _verticalAlignment;
        private Thickness? _margin;
        private string _debugId;
        private NineGridSource _source;
        private GuidelineItemPositionMode? _leftPositionMode;
        private GuidelineItemPositionMode? _topPositionMode;
        private string _leftGuideline;
        private string _topGuideline;
        private string _rightGuideline;
        private string _bottomGuideline;
        
        /// <summary>
        /// Creates a copy of this render data.
        /// </summary>
        /// <returns></returns>
        public abstract RenderData Clone();

        /// <summary>
        /// Gets the size this render data would like to have.
        /// </summary>
        public abstract SMSize DesiredSize { get; }

        /// <summary>
        /// Does the actual drawing of this render data.
        /// </summary>
        /// <param name="drawingContext">Where to draw</param>
        /// <param name="renderSize">The size to render</param>
        /// <param name="arrangeSize">The arranged size</param>
        protected abstract void RenderCore(DrawingContext drawingContext, SMSize renderSize, SMSize arrangeSize);

        /// <summary>
        /// Create the 9grid Data class itself (and initialize the default values)
        /// </summary>
        protected RenderData()
        {
            Opacity = 1.0;
            // NaN means no fixed size; layout then falls back to the desired size or to
            // stretching.
            Width = float.NaN;
            Height = float.NaN;

            Weight = DefaultWeight;
        }

        /// <summary>
        /// Defines the visual data source reader for this data
        /// </summary>
        public NineGridSource Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// A helpful identifier when debugging (i.e. to track down the data instance)
        /// </summary>
        public virtual string DebugId
        {
            get
            {
                // A set debug id is combined with the key, for example "Header - Unnamed", so the
                // key still shows.
                if (_debugId != null)
                {
                    if (!string.IsNullOrEmpty(Key))
                    {
                        return _debugId + @" - " + Key;
                    }
                    return _debugId;
                }
                if (!String.IsNullOrEmpty(Key))
                {
                    return Key;
                }
                return "No Id";
            }
            set { _debugId = value; }
        }

        ///<summary>
        /// Returns a unique key that must be used by each RenderData deriving class (so we can load/save positions of each).
        ///</summary>
        public virtual string Key
        {
            // Every subclass that does not override this shares the same key, so saved positions
            // would collide.
            get { return "Unnamed".NotLocalized(); }
        }

        /// <summary>
        /// Gets the left guideline
        /// </summary>
        public virtual string LeftGuideline
        {
            get
            {
                // A locally set value wins, even an empty string, over the source's guideline;
                // only null falls through to the source.
                if (_leftGuideline != null)
                {
                    return _leftGuideline;
                }
                if (Source != null && !string.IsNullOrEmpty(Source.LeftGuideline))
                {
                    return Source.LeftGuideline;
                }
                return string.Empty;
            }
            set { _leftGuideline = value; }
        }

        /// <summary>
        /// Gets the right guideline
        /// </summary>
        public virtual string RightGuideline
        {
            get
            {
                if (_rightGuideline != null)
                {
                    return _rightGuideline;
                }
                if (Source != null && !string.IsNullOrEmpty(Source.RightGuideline))
                {
                    return Source.RightGuideline;
                }
                return string.Empty;
            }
            set { _rightGuideline = value; }
        }

        /// <summary>
        /// Gets the top guideline
        /// </summary>
        public virtual string TopGuideline
        {
            get
            {
                if (_topGuideline != null)
                {
                    return _topGuideline;
                }
                if (Source != null && !string.IsNullOrEmpty(Source.TopGuideline))
                {
                    return Source.TopGuideline;
                }
                return string.Empty;
            }
            set { _topGuideline = value; }
        }

        /// <summary>
        /// Gets the bottom guideline
        /// </summary>
        public virtual string BottomGuideline
        {
            get
            {
                if (_bottomGuideline != null)
                {
                    return _bottomGuideline;
                }
                if (Source != null && !string.IsNullOrEmpty(Source.BottomGuideline))
                {
                    return Source.BottomGuideline;
                }
                return string.Empty;
            }
            set { _bottomGuideline = value; }
        }
        
        /// <summary>
        /// Gets whether or not we've set our horizontal alignment.
        /// </summary>
        internal bool HorizontalAlignmentSet
        {
            // Lets callers tell an explicit Left apart from the default Left that the getter
            // returns.
            get { return _horizontalAlignment.HasValue; }
        }

        /// <summary>
        /// Gets whether or not we've set our vertical alignment.
        /// </summary>
        internal bool VerticalAlignmentSet
        {
            get { return _verticalAlignment.HasValue; }
        }

        /// <summary>
        /// Gets whether or not we've set our margin.
        /// </summary>
        protected bool MarginSet
        {
            get { return _margin.HasValue; }
        }

        /// <summary>
        /// The display weight of this data instance (used for drawing in Z-order)
        /// </summary>
        public double Weight { get; set; }

        /// <summary>Gets or sets an arbitrary object value that can be used to store 
        /// custom information about this object.</summary>
        /// <returns>The arbitrary object value that can be used to store custom 
        /// information about this object.</returns>
        public object Tag { get; set; }

        /// <summary>
        /// Change the default horizontal alignment of this display item (should be in a derived constructor
        /// because we'll need to overwrite the settings in the properties once the guy has set it to see any change).
        /// </summary>
        /// <param name="alignment"></param>
        public void ChangeDefaultHorizontalAlignment(HorizontalAlignment alignment)
        {
            // Unlike Margin, this writes the same field as the setter, so it counts as explicitly
            // set.
            _horizontalAlignment = alignment;
        }

        /// <summary>
        /// Change the default vertical alignment of this display item (should be in a derived constructor
        /// because we'll need to overwrite the settings in the properties once the guy has set it to see any change).
        /// </summary>
        public void ChangeDefaultVerticalAlignment(VerticalAlignment alignment)
        {
            _verticalAlignment = alignment;
        }

        /// <summary>Gets or sets how a child element is horizontally positioned within a parent's layout slot.</summary>
        /// <returns>A <see cref="T:System.Windows.HorizontalAlignment"/> value. The default is the left value.</returns>
        public virtual HorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment.HasValue ? _horizontalAlignment.Value : HorizontalAlignment.Left; }
            set { _horizontalAlignment = value; }
        }

        /// <summary>Gets or sets how a child element is vertically positioned within a parent's layout slot.</summary>
        /// <returns>A <see cref="T:System.Windows.VerticalAlignment"/> value. The default is the top value.</returns>
        public virtual VerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment.HasValue ? _verticalAlignment.Value : VerticalAlignment.Top; }
            set { _verticalAlignment = value; }
        }

        /// <summary>Gets or sets the outer margin of an element.</summary>
        /// <returns>A <see cref="T:System.Windows.Thickness"/> representing the outer 
        /// margin of an element, as a <see cref="T:System.Windows.Thickness"/> structure. 
        /// The <see cref="T:System.Windows.Thickness"/> structure that represents the outer 
        /// margin. If the layout width and height are not set, the default <see cref="T:System.Windows.Thickness"/> is equivalent to the default <see cref="T:System.Windows.Thickness"/>.</returns>
        public virtual Thickness Margin
        {
            // When unset this returns a new zero Thickness, so reading never reveals whether it
            // was set; use MarginSet.
            get { return _margin.HasValue ? _margin.Value : new Thickness(); }
            set { _margin = value; }
        }

        /// <summary>This lets clients set unique identifiers for render data</summary>
        public string Id { get; set; }
        /// <summary>If non-NaN, the required width for the render data</summary>
        public float Width { get; set; }
        /// <summary>If non-NaN, the required height for the render data</summary>
        public float Height { get; set; }

        /// <summary>When Cloning RenderData, ensure that the parent members are correctly copied to the new object.</summary>
        /// <param name="cloned">A RenderData that should get the properties of this object.</param>
        protected void CopyToClone(RenderData cloned)
        {
            // Fields are copied, not properties, so only explicitly set values carry over and the
            // clone keeps falling back to its source.
            cloned._source = _source;
            cloned._horizontalAlignment = _horizontalAlignment;
            cloned._verticalAlignment = _verticalAlignment;
            cloned.Width = Width;
            cloned.Height = Height;
            // Copying the field keeps the clone's margin unset when the original's was not.
            cloned._margin = _margin;
            cloned.Opacity = Opacity;
            cloned._leftGuideline = _leftGuideline;
            cloned._topGuideline = _topGuideline;
            cloned._rightGuideline = _rightGuideline;
            cloned._bottomGuideline = _bottomGuideline;
            cloned._leftPositionMode = _leftPositionMode;
            // Visibility, Weight, Tag, Id, Control and the debug id are not copied here; derived
            // Clone methods must handle them if needed.
            cloned._topPositionMode = _topPositionMode;
        }

        /// <summary>
        /// This affects global "Opacity" when we render the item.
        /// </summary>
        public double Opacity { get; set; }

        /// <summary>Gets or sets the visibility of an element.</summary>
        /// <returns>A <see cref="T:System.Windows.Visibility"/> value that illustrates 
        /// whether an element is drawn on the screen. The default is <see cref="F:System.Windows.Visibility.Visible"/>.</returns>
        public PlatformVisibility Visibility { get; set; }

        /// <summary>The control we should be using for hit testing (if not null)</summary>
        public Control Control { get; set; }

        /// <summary>
        /// Gets whether or not this render data has anything to render.
        /// </summary>
        protected virtual bool NothingToRender
        {
            // Any state other than Visible, including Hidden, skips rendering entirely.
            get { return Visibility != PlatformVisibility.Visible; }
        }

        /// <summary>
        /// Computes the total fit size over a group of RenderData objects.
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="availableSize"></param>
        /// <returns></returns>
        public static SMSize ComputeFitSize(IEnumerable<RenderData> dataSource, SMSize availableSize)
        {
            // The result is the largest width and largest height seen, taken separately, so items
            // are assumed to overlap; an empty or all-null list gives zero size.
            var fitSize = new SMSize();
            foreach (var data in dataSource)
            {
                if (data != null)
                {
                    var size = data.ComputeFitSize(availableSize);
                    fitSize.Height = Math.Max(fitSize.Height, size.Height);
                    fitSize.Width = Math.Max(fitSize.Width, size.Width);
                }
            }
            return fitSize;
        }

        /// <summary>
        /// Computes the fit size of the given render data object based on the given available space.
        /// Takes into account the user-provided alignment and size properties.
        /// </summary>
        /// <param name="availableSize"></param>
        /// <returns></returns>
        public virtual SMSize ComputeFitSize(SMSize availableSize)
        {
            var size = DesiredSize;
            // Stretch only takes the available size when it is finite; under infinite space the
            // desired size is kept.
            if (HorizontalAlignment == HorizontalAlignment.Stretch && !double.IsPositiveInfinity(availableSize.Width))
                size.Width = availableSize.Width; 
            if (VerticalAlignment == VerticalAlignment.Stretch && !double.IsPositiveInfinity(availableSize.Height))
                size.Height = availableSize.Height;
            // An explicit Width or Height overrides both the desired size and stretching.
            if (!PlatformSupport.IsNaN(Width))
                size.Width = Width;
            if (!PlatformSupport.IsNaN(Height))
                size.Height = Height;
            return size;
        }

        /// <summary>
        /// Computes the arrange rect of the given render data for the given layout. Takes into account
        /// the user-specified alignments and margins.
        /// </summary>
        /// <param name="forWho"></param>
        /// <param name="layout"></param>
        /// <returns></returns>
        public virtual SMRect ComputeArrangeRect(PlatformVisual forWho, GuidelineLayout layout)
        {
            //start in the 0,0 point and use the total size as the available size
            return ComputeArrangeRect(forWho, new SMRect(new SMPoint(), layout.TotalSize));
        }

        /// <summary>
        /// Computes the arrange rect of the given render data in it's parent's available space.
        /// </summary>
        /// <param name="forWho"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public virtual SMRect ComputeArrangeRect(PlatformVisual forWho, SMRect rect)
        {
            //take into consideration our margin and available size 
            var marginRect = SMRect.ComputeMarginRect(rect, (SMThickness)Margin);
            // Width and Height stay NaN for stretched axes, leaving the arrange helper to fill the
            // margin rect.
            var size = new SMSize(Width, Height);
            if (PlatformSupport.IsNaN(size.Width))
            {
                if (HorizontalAlignment != HorizontalAlignment.Stretch)
                {
                    size.Width = DesiredSize.Width;
                }
            }
            if (PlatformSupport.IsNaN(size.Height))
            {
                if (VerticalAlignment != VerticalAlignment.Stretch)
                {
                    size.Height = DesiredSize.Height;
                }
            }
            return SMRect.ComputeArrangeRect(marginRect, size, HorizontalAlignment, VerticalAlignment);
        }

        /// <summary>
        /// Render
        /// </summary>
        /// <param name="forWho">Visual context (if any) exist</param>
        /// <param name="drawingContext">Where to draw</param>
        /// <param name="withinBounds">Background brush is limited to inside this rectangle</param>
        public virtual void Render(PlatformVisual forWho, DrawingContext drawingContext,
                                   SMRect withinBounds)
        {
            // The offset is floored to whole pixels, for example 10.7 becomes 10, to keep edges
            // sharp; the size is not floored.
            using (UIHelpers.ApplyTranslateTransform(drawingContext, Math.Floor(withinBounds.X), Math.Floor(withinBounds.Y)))
            {
                Render(forWho, drawingContext, withinBounds.Size());
            }
        }

        /// <summary>
        /// Render our item.
        /// This convenience takes a renderer and lets our derived Data class do the work.
        /// </summary>
        /// <param name="forWho">Visual context (if any) exist</param>
        /// <param name="drawingContext">Where to draw</param>
        /// <param name="renderSize">Limits the range of overall rendering (i.e. the background won't render outside of this)</param>
        public virtual void Render(PlatformVisual forWho, DrawingContext drawingContext, SMSize renderSize)
        {
            // A NineGridData is laid out against guidelines as a single-item layout; everything
            // else uses its fit size at the origin.
            var g = this as NineGridData;
            if (g != null)
            {
                var layout = GuidelineLayout.BeginLayout(EnumerableHelper.ToEnumerable<RenderData>(this), GuidelineCollection.Empty, GuidelineCollection.Empty, renderSize);
                Render(forWho, layout, drawingContext, renderSize);
                return;
            }
            Render(forWho, null, drawingContext, renderSize);
        }

        /// <summary>
        /// Render our item.
        /// This convenience takes a renderer and lets our derived Data class do the work.
        /// </summary>
        /// <param name="forWho">Visual context (if any) exist</param>
        /// <param name="layout">This was pre-computed layout obtained from a call to RenderData.ComputeLayout</param>
        /// <param name="drawingContext">Where to draw</param>
        /// <param name="renderSize">Limits the range of overall rendering (i.e. the background won't render outside of this)</param>
        public virtual void Render(PlatformVisual forWho, GuidelineLayout layout, DrawingContext drawingContext, SMSize renderSize)
        {
            // Hidden data returns before LastArrange is updated, so hit tests keep using the
            // rectangle of the last visible render.
            if (NothingToRender)
            {
                return;
            }

            SMRect arrange;
            if (layout != null)
            {
                //don't use the available size if we have a layout
                arrange = ComputeArrangeRect(forWho, layout);
            }
            else
            {
                //if we don't have a layout, use our fit size at the origin
                var size = ComputeFitSize(renderSize);
                arrange = new SMRect(0, 0, size.Width, size.Height);
            }

            // Recorded for HitTest, so hit testing is valid only after at least one render and
            // reflects that render's coordinates.
            LastArrange = arrange;
            using (UIHelpers.ApplyTranslateTransform(drawingContext, arrange.X, arrange.Y))
            {
                using (UIHelpers.ApplyOpacity(drawingContext, Opacity))
                {
                    // Render size and arrange size are passed the same here, so RenderCore gets no
                    // separate clip size from this path.
                    RenderCore(drawingContext, arrange.Size(), arrange.Size());
                }
            }
        }

        /// <summary>
        /// Returns the last arrange rect.
        /// </summary>
        protected SMRect LastArrange { get; set; }

        /// <summary>
        /// Returns whether or not the point is within this render data.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public virtual bool HitTest(SMPoint point)
        {
            // Before the first render this tests against the default rectangle.
            return LastArrange.Contains(point);
        }

        /// <summary>
        /// Event that fires when our item is clicked
        /// </summary>
        public event EventHandler Clicked;

        /// <summary>
        /// Used by derived classes to call the <see cref="Clicked"/> event.
        /// </summary>
        /// <returns></returns>
        protected virtual bool OnClicked()
        {
            var handler = Clicked;
            if (handler != null)
            {
                // The return value reports only that a listener existed, not that it handled
                // anything.
                handler(this, EventArgs.Empty);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks to see if this render data has been clicked, and if so, fires the <see cref="Clicked"/> event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool CheckIfClicked(object sender, SMPoint point)
        {
            if (HitTest(point))
            {
                return OnClicked();
            }
            return false;
        }

        #region PlatformVisual stuff

        /// <summary>
        /// Called when we need to create our visual (if this is an informed rendering scenario).
        /// </summary>
        /// <param name="contentsScale"></param>
        /// <returns></returns>
        protected virtual PlatformVisual CreateVisualCore(float contentsScale)
        {
            // The null visual signals that this data draws directly and needs no visual of its
            // own.
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Creates our visual.
        /// </summary>
        /// <param name="contentsScale"></param>
        /// <returns></returns>
        public PlatformVisual CreateVisual(float contentsScale)
        {
            var returnValue = CreateVisualCore(contentsScale);
            // Visibility is copied only onto a real visual; the shared null visual is never
            // changed.
            if (returnValue != PlatformVisual.NullVisual)
            {
                returnValue.Visibility = Visibility;
            }
            return returnValue;
        }

        /// <summary>
        /// Updates our visual from our render data.
        /// </summary>
        /// <param name="visual"></param>
        /// <param name="contentsScale"></param>
        public virtual void UpdateVisualFromRenderData(PlatformVisual visual, float contentsScale)
        {
            visual.Visibility = Visibility;
        }

        #endregion

        #region Static utilities
        /// <summary>
        /// A method to rapidly render render data into a drawing.
        /// </summary>
        /// <param name="dataToRender">The render data to draw</param>
        /// <param name="renderSize">If non-zero, the size to render</param>
        /// <param name="clipToBounds"></param>
        /// <returns>A frozen DrawingGroup</returns>
        public static DrawingGroup NineGridToDrawing(
            RenderData dataToRender, Size renderSize, bool clipToBounds)
        {
            return NineGridToDrawing(PlatformVisual.NullVisual, dataToRender, renderSize, clipToBounds);
        }

        /// <summary>
        /// A method to rapidly render render data into a drawing.
        /// </summary>
        /// <param name="forWho">The informed rendering context</param>
        /// <param name="dataToRender">The render data to draw</param>
        /// <param name="renderSize">If non-zero, the size to render</param>
        /// <param name="clipToBounds"></param>
        /// <returns>A frozen DrawingGroup</returns>
        public static DrawingGroup NineGridToDrawing(
            PlatformVisual forWho,
            RenderData dataToRender, Size renderSize, bool clipToBounds)
        {
            return NineGridToDrawing(forWho, new [] { dataToRender }, renderSize, clipToBounds);
        }

        /// <summary>
        /// A method to rapidly rasterize render data into an drawing
        /// </summary>
        /// <param name="forWho">The informed rendering context</param>
        /// <param name="dataToRender">More than one RenderData can be rasterized into a single image (alpha blended, Z ordered according to order)</param>
        /// <param name="renderSize">If non-zero, the size to render</param>
        /// <param name="clipToBounds"></param>
        /// <returns>A frozen DrawingGroup</returns>
        public static DrawingGroup NineGridToDrawing(
            PlatformVisual forWho,
            IEnumerable<RenderData> dataToRender, Size renderSize, bool clipToBounds)
        {
            //setup to render
            var group = new DrawingGroup();
            // Every push below must be matched by a Pop before Close, in reverse order.
            var drawingContext = group.Append();
            
            //clip render area
            if(clipToBounds)
            {
                // Clipping uses the given size as is, so a zero size clips everything away.
                var clip = new RectangleGeometry(new Rect(0, 0, 
                    renderSize.Width, renderSize.Height));
                clip.Freeze();
                drawingContext.PushClip(clip);
            }

            //setup a pixel perfect guideline set
            double[] xGuides = { 0, renderSize.Width };
            // Guidelines at both edges snap the outer bounds to device pixels.
            double[] yGuides = { 0, renderSize.Height };
            // Freezing the guideline set and clip lets the frozen drawing reuse them across
            // threads.
            var guidelineSet = new GuidelineSet(xGuides, yGuides);
            guidelineSet.Freeze();
            drawingContext.PushGuidelineSet(guidelineSet);
            
            //Backgrounds should backdrop their data, only render them to a max bounds though
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(0, 0,  renderSize.Width, renderSize.Height ));

            //now render them
            foreach (var data in dataToRender)
            {
                // Items are drawn in the given order, unlike the list Render overload that sorts
                // by weight, so later items appear on top.
                Render(forWho, drawingContext, data, renderSize);
            }

            //flush resources
            drawingContext.Pop();

            if(clipToBounds)
            {
                drawingContext.Pop();
            }

            drawingContext.Close();

            // Freezing makes the result shareable across threads and unchangeable afterwards.
            group.Freeze();
            return group;
        }

        /// <summary>
        /// A method to rapidly rasterize render data into an image.
        /// </summary>
        /// <param name="dataToRender">The render data to draw</param>
        /// <param name="renderSize">If non-zero, the size to render</param>
        /// <returns>A frozen ImageSource</returns>
        public static ImageSource NineGridToImage(
            RenderData dataToRender, Size renderSize)
        {
            return NineGridToImage(PlatformVisual.NullVisual, dataToRender, renderSize);
        }

        /// <summary>
        /// Rasterizes this render data into an image (341's hardware grid calls it on the render data).
        /// </summary>
        /// <param name="renderSize">If non-zero, the size to render</param>
        /// <returns>A frozen ImageSource</returns>
        public ImageSource NineGridToImage(Size renderSize)
        {
            return NineGridToImage(this, renderSize);
        }

        /// <summary>
        /// A method to rapidly rasterize render data into an image.
        /// </summary>
        /// <param name="forWho">The informed rendering context</param>
        /// <param name="dataToRender">The render data to draw</param>
        /// <param name="renderSize">If non-zero, the size to render</param>
        /// <returns>A frozen ImageSource</returns>
        public static ImageSource NineGridToImage(
            PlatformVisual forWho,
            RenderData dataToRender, Size renderSize)
        {
            return NineGridToImage(forWho, new[] { dataToRender }, renderSize);
        }

        /// <summary>
        /// A method to rapidly rasterize render data into an image.
        /// </summary>
        /// <param name="dataToRender">More than one RenderData can be rasterized into a single image (alpha blended, Z ordered according to order)</param>
        /// <param name="renderSize">If non-zero, the size to render</param>
        /// <returns>A frozen ImageSource</returns>
        public static ImageSource NineGridToImage(
            IEnumerable<RenderData> dataToRender, Size renderSize)
        {
            return NineGridToImage(PlatformVisual.NullVisual, dataToRender, renderSize);
        }

        ///<summary>
        /// Takes a collection of nine grid data and converts them into a single image source.
        ///</summary>
        ///<param name="dataToRender"></param>
        ///<param name="renderSize"></param>
        ///<param name="clipToBounds"></param>
        ///<returns></returns>
        public static ImageSource NineGridToImage(
            IEnumerable<RenderData> dataToRender, Size renderSize, bool clipToBounds)
        {
            return NineGridToImage(PlatformVisual.NullVisual, dataToRender, renderSize, clipToBounds);
        }

        /// <summary>
        /// A method to rapidly rasterize render data into an image.
        /// </summary>
        /// <param name="forWho">The informed rendering context</param>
        /// <param name="dataToRender">More than one RenderData can be rasterized into a single image (alpha blended, Z ordered according to order)</param>
        /// <param name="renderSize">If non-zero, the size to render</param>
        /// <returns>A frozen ImageSource</returns>
        public static ImageSource NineGridToImage(
            PlatformVisual forWho,
            IEnumerable<RenderData> dataToRender, Size renderSize)
        {
            // The overloads without a clip flag always clip to the render size.
            return NineGridToImage(forWho, dataToRender, renderSize, true);
        }

        /// <summary>
        /// A method to rapidly rasterize render data into an image.
        /// </summary>
        /// <param name="forWho">The informed rendering context</param>
        /// <param name="dataToRender">More than one RenderData can be rasterized into a single image (alpha blended, Z ordered according to order)</param>
        /// <param name="renderSize">If non-zero, the size to render</param>
        /// <param name="clipToBounds"></param>
        /// <returns>A frozen ImageSource</returns>
        public static ImageSource NineGridToImage(
            PlatformVisual forWho,
            IEnumerable<RenderData> dataToRender, Size renderSize, bool clipToBounds)
        {
            // The drawing is already frozen; freezing the image too makes the result shareable
            // across threads.
            var di = (ImageSource) new DrawingImage(NineGridToDrawing(forWho, dataToRender, renderSize, clipToBounds));
            di.Freeze();
            return di;
        }

        /// <summary>
        /// Renders a list of render data. 
        /// </summary>
        /// <param name="forWho">Pass PlatformVisual.NullVisual if not sure.</param>
        /// <param name="drawingContext">Where to draw</param>
        /// <param name="dataSource">What to draw</param>
        /// <param name="renderSize">The render rectangle.</param>
        public static void Render(PlatformVisual forWho, DrawingContext drawingContext,
                                  IEnumerable<RenderData> dataSource, Size renderSize)
        {
            // A null list draws nothing; null items inside it are skipped as well.
            if (dataSource == null)
            {
                return;
            }
            // Sort the collection so that we can in turn render it in the proper order.
            foreach (var data in dataSource.Where(i => i != null).OrderBy(i => i.Weight))
            {
                Render(forWho, drawingContext, data, renderSize);
            }
        }

        /// <summary>
        /// Renders the data.
        /// </summary>
        /// <param name="forWho">The visual data context (PlatformVisual.NullVisual if none)</param>
        /// <param name="drawingContext">Where to draw</param>
        /// <param name="data">What to draw</param>
        /// <param name="renderSize">The render rectangle.</param>
        public static void Render(PlatformVisual forWho, DrawingContext drawingContext, 
            RenderData data, Size renderSize)
        {
            if (data == null) return;
            data.Render(forWho, drawingContext, (SMSize)renderSize);
        }
        #endregion
        #region Guidelines
        /// <summary>
        /// Gets or sets the top position mode of this data object.
        /// </summary>
        public GuidelineItemPositionMode TopPositionMode
        {
            get
            {
                if (_topPositionMode.HasValue)
                {
                    return _topPositionMode.Value;
                }
                // Only a non-empty mode string from the source counts as set; otherwise a top
                // guideline implies positioning on it.
                if (Source != null && !string.IsNullOrEmpty(Source.TopPositionModeString))
                {
                    return Source.TopPositionMode;
                }
                if (!string.IsNullOrEmpty(TopGuideline))
                {
                    return GuidelineItemPositionMode.PositionOnGuideline;
                }
                return GuidelineItemPositionMode.PositionNormal;
            }
            set { _topPositionMode = value; }
        }

        /// <summary>
        /// Gets or sets the left position mode of this data object.
        /// </summary>
        public GuidelineItemPositionMode LeftPositionMode
        {
            get
            {
                if (_leftPositionMode.HasValue)
                {
                    return _leftPositionMode.Value;
                }
                if (Source != null && !string.IsNullOrEmpty(Source.LeftPositionModeString))
                {
                    return Source.LeftPositionMode;
                }
                if (!string.IsNullOrEmpty(LeftGuideline))
                {
                    return GuidelineItemPositionMode.PositionOnGuideline;
                }
                return GuidelineItemPositionMode.PositionNormal;
            }
            set { _leftPositionMode = value; }
        }

        /// <summary>
        /// Gets the width size mode of this data object.
        /// </summary>
        public GuidelineItemSizeMode WidthSizeMode
        {
            get
            {
                // Having a right guideline means the width stretches to it; otherwise the width
                // stays fixed.
                if (!string.IsNullOrEmpty(RightGuideline))
                {
                    return GuidelineItemSizeMode.SizeToGuideline;
                }
                return GuidelineItemSizeMode.SizedFixed;
            }
        }
        /// <summary>
        /// Gets the height size mode of this data object.
        /// </summary>
        public GuidelineItemSizeMode HeightSizeMode
        {
            get
            {
                if (!string.IsNullOrEmpty(BottomGuideline))
                {
                    return GuidelineItemSizeMode.SizeToGuideline;
                }
                return GuidelineItemSizeMode.SizedFixed;
            }
        }
        #endregion
    }
}
