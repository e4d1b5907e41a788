using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;

// Disable the warnings about missing documentation.  This is all internal code.
#pragma warning disable 1591
namespace NationalInstruments.Core
{
    /// <summary>
    /// Render info for rendering images in a nine grid
    /// Defines how an image will be sliced and placed into a 3x3 grid.
    /// </summary>
    [DebuggerDisplay("NineGrid Data: {DebugId}")]
    [CLSCompliant(true)]
    public class NineGridData : RenderData
    {
        private ImageSource _imageSource;
        private Thickness _slicing;
        private Stretch? _stretch;
        private SlicingStretchMode _slicingStretchMode;
        private bool _loaded;

        /// <summary>
        /// Constructs a NineGridData object for a given vector image
        /// </summary>
        /// <param name="location">Url that contains vector image data</param>
        /// <returns>NineGridData object for given url</returns>
        public static NineGridData FromUri(Uri location)
        {
            NineGridData ngd = new NineGridData();
            ngd.LoadImage(location);
            return ngd;
        }

        /// <summary>
        /// Loads the image or vector data from the given location.
        /// </summary>
        /// <param name="location">Url that contains the image data</param>
        public virtual void LoadImage(Uri location)
        {
            NineGridDictionary dictionary = NineGridParsing.LoadDictionary(location);
            // A parsed nine-grid dictionary supplies the first item as the source. When there is
            // no dictionary, the location is loaded as a bitmap.
            if (dictionary != null)
            {
                Source = dictionary.Items.FirstOrDefault();
                return;
            }

            ImageSource = ResourceHelpers.LoadBitmapImage(location);
        }

        /// <summary>
        /// Loads the image or vector data from the given xml string.
        /// </summary>
        /// <param name="location">Url associated with the image data</param>
        /// <param name="xmlImageData">The image data</param>
        public virtual void LoadImage(Uri location, string xmlImageData)
        {
            // This behaves like the overload above, except the data comes from the given string
            // and the location serves as its identifier.
            NineGridDictionary dictionary = NineGridParsing.LoadDictionary(xmlImageData, location.ToString());
            if (dictionary != null)
            {
                Source = dictionary.Items.FirstOrDefault();
                return;
            }

            ImageSource = ResourceHelpers.LoadBitmapImageFromString(location, xmlImageData);
        }

        /// <summary>
        /// Creates a data object that will stretch
        /// </summary>
        /// <returns>A NineGridData with the standard stretch settings</returns>
        public static NineGridData CreateStretchNineGrid()
        {
            return new NineGridData()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Stretch = Stretch.Uniform
            };
        }

        /// <summary>
        /// The debugging ID for the data.
        /// </summary>
        public override string DebugId
        {
            get
            {
                // Prefers the source's id, then the image's text form, then the base id.
                if (Source != null)
                {
                    return Source.DebugId;
                }

                if (ImageSource != null)
                {
                    return ImageSource.ToString(CultureInfo.InvariantCulture);
                }

                return base.DebugId;
            }
            set
            {
                base.DebugId = value;
            }
        }

        /// <summary>
        /// Key is the unique identifier of this resource
        /// Base property returns <see cref="NineGridSource.Key"/>
        /// </summary>
        public override string Key
        {
            get
            {
                if (Source != null)
                {
                    return Source.Key;
                }

                return base.Key;
            }
        }

        /// <summary>
        /// Gets flag to indicate if ImageSource loaded properly or not
        /// </summary>
        public bool HasValidImage
        {
            get
            {
                // An image that loaded with zero width is not counted as valid.
                return ImageSource != null &&
                       !(ImageSource.Width == 0);
            }
        }

        /// <summary>
        /// Creates a shallow copy of the data.  Used for caching.
        /// </summary>
        /// <returns>Data that is a shallow copy of the original.</returns>
        public override RenderData Clone()
        {
            // This is a shallow copy. The image and brushes are shared, and state from the base
            // class is copied by CopyToClone.
            var data = new NineGridData
            {
                _imageSource = _imageSource,
                _slicing = _slicing,
                MaskBrush = MaskBrush,
                _stretch = _stretch,
                _slicingStretchMode = _slicingStretchMode

            };

            CopyToClone(data);
            return data;
        }

        /// <summary>
        ///
        /// Gets whether or not the RenderData has no info to render.
        /// </summary>
        protected override bool NothingToRender
        {
            get
            {
                //We cant Render without an Image
                if (base.NothingToRender)
                {
                    return true;
                }

                ImageSource imageSource = ImageSource;
                NineGridPathList vectorData = VectorSource;
                // Nothing is rendered only when there is no raster image and the vector has no
                // paths.
                return imageSource == null && (vectorData == null || !vectorData.Paths.Any());
            }
        }

        /// <summary>
        /// Constructs a NineGridData object for a NineGridSource object
        /// </summary>
        /// <param name="source">Raster or Vector Image Source</param>
        public NineGridData(NineGridSource source)
        {
            Source = source;
        }

        /// <summary>
        /// Base constructor.
        /// </summary>
        public NineGridData()
        {
        }

        /// <summary>
        /// Gets the current horizontal alignment if it is set otherwise it looks at
        /// the metadata of the image.
        /// </summary>
        public override HorizontalAlignment HorizontalAlignment
        {
            get
            {
                // The precedence order is: an explicit value first, then the source metadata, then
                // the defaults that come from slicing or guidelines.
                if (HorizontalAlignmentSet)
                {
                    return base.HorizontalAlignment;
                }

                if (Source != null && Source.HorizontalAlignmentSpecified)
                {
                    return Source.HorizontalAlignment;
                }

                //significatly more rendering effort is exptected with a nine grid
                // - if stretching is not desired, authors should explicitly set Stretch to Alignment.Left
                if (!string.IsNullOrEmpty(RightGuideline) || Slicing != new Thickness())
                {
                    return System.Windows.HorizontalAlignment.Stretch;
                }

                return base.HorizontalAlignment;
            }

            set
            {
                base.HorizontalAlignment = value;
            }
        }

        /// <summary>
        /// Gets the current VerticalAlignment if it is set otherwise it looks at
        /// the metadata of the image.
        /// </summary>
        public override VerticalAlignment VerticalAlignment
        {
            get
            {
                if (VerticalAlignmentSet)
                {
                    return base.VerticalAlignment;
                }

                if (Source != null && Source.VerticalAlignmentSpecified)
                {
                    return Source.VerticalAlignment;
                }

                //significatly more rendering effort is exptected with a nine grid
                // - if stretching is not desired, authors should explicitly set Stretch to Alignment.Center
                if (!string.IsNullOrEmpty(BottomGuideline) || Slicing != new Thickness())
                {
                    return System.Windows.VerticalAlignment.Stretch;
                }

                return base.VerticalAlignment;
            }

            set
            {
                base.VerticalAlignment = value;
            }
        }

        /// <summary>
        /// Gets the current margin if it is set. Otherwise it looks at the metadata
        /// of the image.
        /// </summary>
        public override Thickness Margin
        {
            get
            {
                if (MarginSet)
                {
                    return base.Margin;
                }

                if (Source != null && Source.Margin.HasValue)
                {
                    return (Thickness)Source.Margin.Value;
                }

                return base.Margin;
            }

            set
            {
                base.Margin = value;
            }
        }

        /// <summary>
        /// Does this nine grid data have a valid image to render?
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _imageSource != null ||
                       Source is NineGridPathList;
            }
        }

        /// <summary>
        /// Gets of sets the image source to render
        /// </summary>
        public ImageSource ImageSource
        {
            get
            {
                LoadIfNeeded();

                return _imageSource;
            }

            set
            {
                // Assigning a new image does not reset the load flag, so LoadData does not replace
                // an image that was set directly.
                if (!Object.Equals(_imageSource, value))
                {
                    _imageSource = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the vector source to render
        /// </summary>
        public NineGridPathList VectorSource
        {
            get
            {
                LoadIfNeeded();
                return Source as NineGridPathList;
            }

            set
            {
                Source = value;
            }
        }

        /// <summary>
        /// A color resolver for non-aarrggbb brushes.
        /// </summary>
        public IColorResolver ColorResolver { get; set; }

        /// <summary>
        /// resolves a brush string
        /// </summary>
        /// <param name="color"> the color string</param>
        /// <returns> a BrushProxy, which will be dependent on the brush type</returns>
        public virtual PlatformBrush ResolveBrush(string color)
        {
            // A missing colour falls back to black.
            if (string.IsNullOrEmpty(color))
            {
                return Brushes.Black;
            }

            // Colour lookup order: the local palette, then the theme palette, then the resolver
            // for names not starting with '#', and finally a parse of the colour string.
            if (Source?.LocalPalette != null)
            {
                Brush localBrush = Source.LocalPalette.GetBrush(color);
                if (localBrush != null)
                {
                    return localBrush;
                }
            }

            if (Source?.ThemePalette != null)
            {
                Brush themeBrush = Source.ThemePalette.GetBrush(color);
                if (themeBrush != null)
                {
                    return themeBrush;
                }
            }

            if (ColorResolver != null && !color.StartsWith("#", StringComparison.OrdinalIgnoreCase))
            {
                var brush = ColorResolver.ResolveBrush(color);
                if (brush != PlatformBrush.NullBrush)
                {
                    return brush;
                }
            }

            return PlatformBrush.Parse(color);
        }

        /// <summary>
        /// The MaskBrush controls the masking for this nine grid. If set the
        /// image is used as an opacity mask
        /// </summary>
        public PlatformBrush MaskBrush { get; set; }

        /// <summary>
        /// Measure and arrange information resolved from the GuidelineSet to use
        /// when resolving measure and arrange rectangles for placing this type of item.
        /// </summary>
        /// <param name="forWho">The platform visual that will use this info.</param>
        /// <param name="layout">Layout instance responsible for caching and computation</param>
        /// <returns>Guideline measure/arrange rectangle.</returns>
        public override SMRect ComputeArrangeRect(PlatformVisual forWho, GuidelineLayout layout)
        {
            // Guideline placement is used only when there is content, a real visual and
            // guidelines. In every other case the base placement is used.
            if ((null != Source || null != ImageSource) &&
                forWho != PlatformVisual.NullVisual &&
                layout.HasGuidelines)
            {
                SMRect rect;
                //ImageSource items have their coordinates resolved all the time
                if (null != ImageSource ||
                    false == layout.TryResolve(this, out rect))
                {
                    GuidelineLayoutItemInfo info = new GuidelineLayoutItemInfo(this);
                    info.LeftGuideline = LeftGuideline;
                    info.RightGuideline = RightGuideline;
                    info.TopGuideline = TopGuideline;
                    info.BottomGuideline = BottomGuideline;
                    info.LeftPositionMode = LeftPositionMode;
                    info.TopPositionMode = TopPositionMode;
                    rect = layout.Resolve(info);
                }

                return ComputeArrangeRect(forWho, rect);
            }

            return base.ComputeArrangeRect(forWho, layout);
        }

        /// <summary>
        /// Renders the data into the given drawing context with the given size and visual.
        /// </summary>
        /// <param name="forWho"> The visual that is doing the rendering.</param>
        /// <param name="layout">Layout instance responsible for caching and computation</param>
        /// <param name="drawingContext"> The drawing context used to render the data.</param>
        /// <param name="renderSize"> The render size of the visual that is doing the rendering.</param>
        public override void Render(PlatformVisual forWho, GuidelineLayout layout, DrawingContext drawingContext, SMSize renderSize)
        {
            SetColorResolverFromVisual(forWho);
            base.Render(forWho, layout, drawingContext, renderSize);
        }

        /// <summary>
        /// Renders the data into the given drawing context with the given size and visual.
        /// </summary>
        /// <param name="forWho"> The visual that is doing the rendering.</param>
        /// <param name="drawingContext"> The drawing context used to render the data.</param>
        /// <param name="renderSize"> The render size of the visual that is doing the rendering.</param>
        public override void Render(PlatformVisual forWho, DrawingContext drawingContext, SMSize renderSize)
        {
            SetColorResolverFromVisual(forWho);
            base.Render(forWho, drawingContext, renderSize);
        }

        private void SetColorResolverFromVisual(PlatformVisual forWho)
        {
            // A resolver from the visual replaces the current one only when one is found, so a
            // resolver set earlier survives otherwise.
            var resolver = RenderHelpers.GetColorResolver(forWho);
            if (resolver != null)
            {
                ColorResolver = resolver;
            }
        }

        /// <summary>
        /// Renders the data into the given drawing context with the given size and visual, without any guidelines.
        /// </summary>
        /// <param name="drawingContext">The drawing context used to render the data.</param>
        /// <param name="renderSize">The render size of the visual that is doing the rendering.</param>
        /// <param name="arrangeSize">The arrange size of the visual that is doing the rendering.</param>
        protected override void RenderCore(DrawingContext drawingContext, SMSize renderSize, SMSize arrangeSize)
        {
            ImageSource image = ImageSource;
            var slicing = Slicing;
            bool sliceExists = slicing != new Thickness(0, 0, 0, 0);

            //Set up ALL the rects
            var nonScaledImageWidth = ImageSize.Width;
            var nonScaledImageHeight = ImageSize.Height;
            var elementSize = ComputeElementSize(this, arrangeSize);
            var elementWidth = elementSize.Width;
            var elementHeight = elementSize.Height;

            var left1 = Clamp(slicing.Left, nonScaledImageWidth, elementWidth);
            // Right is limited by the room left after the left slice, so left plus right never
            // exceeds the image or the element. Example: image 40, element 30, slicing 25/25 gives
            // left 25 and right 5, leaving a middle of width 0 in the element.
            var right1 = Clamp(slicing.Right, nonScaledImageWidth - left1, elementWidth - left1);
            var top1 = Clamp(slicing.Top, nonScaledImageHeight, elementHeight);
            // Bottom is limited by the room left after the top slice, the same way right is
            // limited after left.
            var bottom1 = Clamp(slicing.Bottom, nonScaledImageHeight - top1, elementHeight - top1);
            // The middle sizes are what remain after the corner slices. Because of the clamping
            // they are never negative in the element; in the image they can be zero.
            var middleWidth1 = nonScaledImageWidth - left1 - right1;   //Middle section of the image.
            var middleHeight1 = nonScaledImageHeight - top1 - bottom1; //Middle section of the image.
            var middleWidth2 = elementWidth - left1 - right1;          //Middle section of the element.
            var middleHeight2 = elementHeight - top1 - bottom1;        //Middle section of the element.

            //nine grid rects for regular stretch
            //col/row1 == Section 1 of slicing rectangles
            //col/row3 == Section 3 of slicing rectangles
            Rect col1Row1Image = new Rect(0, 0, left1, top1);
            Rect col1Row1Element = new Rect(0, 0, left1, top1);
            Rect col2Row1Image = new Rect(left1, 0, middleWidth1, top1);
            Rect col2Row1Element = new Rect(left1, 0, middleWidth2, top1);
            Rect col3Row1Image = new Rect(nonScaledImageWidth - right1, 0, right1, top1);
            Rect col3Row1Element = new Rect(elementWidth - right1, 0, right1, top1);

            Rect col1Row2Image = new Rect(0, top1, left1, middleHeight1);
            Rect col1Row2Element = new Rect(0, top1, left1, middleHeight2);
            Rect col2Row2Image = new Rect(left1, top1, middleWidth1, middleHeight1);
            Rect col2Row2Element = new Rect(left1, top1, middleWidth2, middleHeight2);
            Rect col3Row2Image = new Rect(nonScaledImageWidth - right1, top1, right1, middleHeight1);
            Rect col3Row2Element = new Rect(elementWidth - right1, top1, right1, middleHeight2);

            Rect col1Row3Image = new Rect(0, nonScaledImageHeight - bottom1, left1, bottom1);
            Rect col1Row3Element = new Rect(0, elementHeight - bottom1, left1, bottom1);
            Rect col2Row3Image = new Rect(left1, nonScaledImageHeight - bottom1, middleWidth1, bottom1);
            Rect col2Row3Element = new Rect(left1, elementHeight - bottom1, middleWidth2, bottom1);
            Rect col3Row3Image = new Rect(nonScaledImageWidth - right1, nonScaledImageHeight - bottom1, right1, bottom1);
            Rect col3Row3Element = new Rect(elementWidth - right1, elementHeight - bottom1, right1, bottom1);

            GuidelineSet guidelines;

            if (sliceExists)
            {
                // With slicing, the guidelines snap the inner seams as well as the outer edges, so
                // neighbouring cells do not show gaps or overlaps caused by fractional pixels.
                guidelines = new GuidelineSet(
                    new[] { 0, left1, elementWidth - right1, elementWidth },
                    new[] { 0, top1, elementHeight - bottom1, elementHeight });
            }
            else
            {
                guidelines = new GuidelineSet(
                    new[] { 0, elementWidth },
                    new[] { 0, elementHeight });
            }

            // We're going to frag the guidelines if we're stretching or using a
            // mask, set it unconditionally to keep the code simple.
            guidelines.Freeze();
            drawingContext.PushGuidelineSet(guidelines);
            
            if (image != null)
            {
                bool isMask = MaskBrush != null;
                if (sliceExists || isMask)
                {
                    // Corner cells always draw with Fast, whatever the stretch mode, because their
                    // element rect has the same size as their image rect and so needs no scaling
                    // or tiling.
                    DrawImage(drawingContext, image, col1Row1Image, col1Row1Element, isMask, SlicingStretchMode.Fast, MaskBrush);
                    DrawImage(drawingContext, image, col2Row1Image, col2Row1Element, isMask, SlicingStretchMode, MaskBrush);
                    DrawImage(drawingContext, image, col3Row1Image, col3Row1Element, isMask, SlicingStretchMode.Fast, MaskBrush);

                    DrawImage(drawingContext, image, col1Row2Image, col1Row2Element, isMask, SlicingStretchMode, MaskBrush);
                    DrawImage(drawingContext, image, col2Row2Image, col2Row2Element, isMask, SlicingStretchMode, MaskBrush);
                    DrawImage(drawingContext, image, col3Row2Image, col3Row2Element, isMask, SlicingStretchMode, MaskBrush);

                    DrawImage(drawingContext, image, col1Row3Image, col1Row3Element, isMask, SlicingStretchMode.Fast, MaskBrush);
                    DrawImage(drawingContext, image, col2Row3Image, col2Row3Element, isMask, SlicingStretchMode, MaskBrush);
                    DrawImage(drawingContext, image, col3Row3Image, col3Row3Element, isMask, SlicingStretchMode.Fast, MaskBrush);
                }
                else
                {
                    // The unsliced, unmasked path draws the whole image once, scaled as a unit by
                    // the Stretch rules and not split into cells.
                    SMPoint scaleFactor = CalculateImageScaleFactors(renderSize, this, Source as ImageDataSource);
                    using (UIHelpers.ApplyScaleTransform(drawingContext, scaleFactor.X, scaleFactor.Y))
                    {
                        drawingContext.DrawImage(image, new Rect(0, 0, nonScaledImageWidth, nonScaledImageHeight));
                    }
                }
            }
            else if (Source != null)
            {
                var vector = (NineGridPathList)Source;
                // Source is cast without a check. This branch runs only when there is no raster
                // image, so Source is expected to be a NineGridPathList here.
                foreach (var path in ((NineGridPathList)Source).Paths)
                {
                    var brush = IsMask ? MaskBrush : path.PathBrush(this);
                    brush.Freeze();

                    // it's a vector, which can be stretched (as a unit via PathData.Margin as an extension),
                    // or sliced using NineGrid APIs

                    // NOTE: vector can't stretch if tiled -> tiled items are sliced and then tiled

                    if (vector.Width != 0f && vector.Height != 0f)
                    {
                        if (!sliceExists)
                        {
                            // Unsliced vectors are scaled as a whole. The translation includes the
                            // path margin and the start offset scaled by the same factor.
                            var scaleFactor = CalculateScaleFactors(renderSize, this, path);

                            using (UIHelpers.ApplyTranslateTransform(
                                drawingContext, path.Margin.Left + path.StartX * scaleFactor.X, path.Margin.Top + path.StartY * scaleFactor.Y))
                            using (UIHelpers.ApplyScaleTransform(drawingContext, scaleFactor.X, scaleFactor.Y))
                            {
                                if (this.SlicingStretchMode.IsTiled())
                                {
                                    TileRender(
                                        drawingContext, this.SlicingStretchMode.ToTileMode(), brush, path, new SMRect(0, 0, nonScaledImageWidth, nonScaledImageHeight), new SMRect(0, 0, elementWidth, elementHeight));
                                }
                                else
                                {
                                    Pen pen = null;
                                    if (!string.IsNullOrEmpty(path.StrokeColor))
                                    {
                                        var strokeBrush = path.StrokeBrush(this);
                                        pen = CreatePen(strokeBrush.HasValue ? (Brush)strokeBrush.Value : null, path.StrokeThickness, path.StrokeStyle, path.LineJoinStyle, path.LineCapStyle);
                                    }

                                    drawingContext.DrawGeometry(brush, pen, path.Path);
                                }
                            }
                        }
                        else
                        {
                            var xScaling = 1d;
                            var yScaling = 1d;

                            // In the mixed tiled modes, one direction is stretched by scaling the
                            // whole drawing to the render size, and the tiles fill the other
                            // direction.
                            if (SlicingStretchMode == SlicingStretchMode.TiledTileVerticalStretchHorizontal)
                            {
                                xScaling = renderSize.Width / vector.Width;
                            }

                            if (SlicingStretchMode == SlicingStretchMode.TiledTileHorizontalStretchVertical)
                            {
                                yScaling = renderSize.Height / vector.Height;
                            }

                            using (UIHelpers.ApplyScaleTransform(drawingContext, xScaling, yScaling))
                            {
                                PlatformBrush drawingBrush = brush;

                                // The cache is tied to the arrange size, so a cached geometry is
                                // only reused for the same size.
                                path.CacheSize = arrangeSize;

                                var resultingPath = path.GetCacheFinalGeometry(false);
                                if (resultingPath == null)
                                {
                                    // Modes that are neither Precise nor tiled build one stretched
                                    // path in a single call. Precise and tiled modes build it cell
                                    // by cell.
                                    if (this.SlicingStretchMode != SlicingStretchMode.Precise && !this.SlicingStretchMode.IsTiled())
                                    {
                                        resultingPath = path.CreateNineGridStretchedPath(slicing, renderSize, ImageSize);
                                    }
                                    else
                                    {
                                        // Relative gradient brushes are made absolute against the
                                        // full vector size, so every slice samples one shared
                                        // gradient and not a separate gradient per cell.
                                        drawingBrush = CreateAbsoluteBrush(brush, new Size(vector.Width, vector.Height));
                                        var imageScaling = SlicingStretchMode.Precise;
                                        if (this.SlicingStretchMode.IsTiled())
                                        {
                                            imageScaling = SlicingStretchMode.Fast;
                                        }

                                        resultingPath = CombineGeometry(resultingPath, DrawVector(drawingContext, path, path.MutablePathAA, col1Row1Image, col1Row1Element, imageScaling, drawingBrush));
                                        resultingPath = CombineGeometry(resultingPath, DrawVector(drawingContext, path, path.MutablePathAB, col2Row1Image, col2Row1Element, this.SlicingStretchMode, drawingBrush));
                                        resultingPath = CombineGeometry(resultingPath, DrawVector(drawingContext, path, path.MutablePathAC, col3Row1Image, col3Row1Element, imageScaling, drawingBrush));

                                        resultingPath = CombineGeometry(resultingPath, DrawVector(drawingContext, path, path.MutablePathBA, col1Row2Image, col1Row2Element, this.SlicingStretchMode, drawingBrush));

                                        // there were inconsistent stretching between Fit-Horizontal(covered when tiling) and PreserveAspectRatio.
                                        // we validated with MX that it's ok to have extra stretching for Fit-Horizontal mode.
                                        //
                                        // if stretchMode is tile, stretching is done by last DrawVector call
                                        if (!this.SlicingStretchMode.IsTiled() || this.SlicingStretchMode == SlicingStretchMode.TiledFillTile)
                                        {
                                            resultingPath = CombineGeometry(resultingPath, DrawVector(drawingContext, path, path.MutablePathBB, col2Row2Image, col2Row2Element, imageScaling, drawingBrush));
                                        }

                                        resultingPath = CombineGeometry(resultingPath, DrawVector(drawingContext, path, path.MutablePathBC, col3Row2Image, col3Row2Element, this.SlicingStretchMode, drawingBrush));

                                        resultingPath = CombineGeometry(resultingPath, DrawVector(drawingContext, path, path.MutablePathCA, col1Row3Image, col1Row3Element, imageScaling, drawingBrush));
                                        resultingPath = CombineGeometry(resultingPath, DrawVector(drawingContext, path, path.MutablePathCB, col2Row3Image, col2Row3Element, this.SlicingStretchMode, drawingBrush));
                                        resultingPath = CombineGeometry(resultingPath, DrawVector(drawingContext, path, path.MutablePathCC, col3Row3Image, col3Row3Element, imageScaling, drawingBrush));
                                        if (resultingPath != null)
                                        {
                                            // The union of cells is flattened and frozen before
                                            // caching so the cached geometry stays valid and can
                                            // be shared.
                                            resultingPath = resultingPath.GetFlattenedPathGeometry(0.001, ToleranceType.Relative); 
                                            resultingPath.Freeze();
                                        }
                                    }

                                    path.SetCacheFinalGeometry(false, resultingPath);
                                }

                                if (resultingPath != null)
                                {
                                    //there is a bug( ESTCMP-2047 ) where drawingContext.DrawGeometry( drawingBrush, pen, path)
                                    //does not render some geometries properly
                                    drawingContext.DrawGeometry(drawingBrush, null, resultingPath);
                                }
                            }
                        }
                    }
                    else
                    {
                        using (UIHelpers.ApplyTranslateTransform(drawingContext, path.StartX, path.StartY))
                        {
                            // As described above, different stretch behaviors are only because of
                            // different MoveTo X/Y values from the image.  No special code is
                            // required to make them stretch.
                            if (this.SlicingStretchMode.IsTiled())
                            {
                                TileRender(
                                    drawingContext, this.SlicingStretchMode.ToTileMode(), brush, path, new SMRect(0, 0, nonScaledImageWidth, nonScaledImageHeight), new SMRect(0, 0, elementWidth, elementHeight));
                            }
                            else
                            {
                                drawingContext.DrawGeometry(brush, null, path.Path);
                            }
                        }
                    }
                }
            }

            // Pops the guideline set pushed above. Every path through this method needs to reach
            // this line so the push and pop stay balanced.
            drawingContext.Pop();
        }

         private Geometry CombineGeometry(Geometry first, Geometry second)
        {
            if (first == null)
            {
                return second;
            }

            if (second == null)
            {
                return first;
            }

            // Null inputs are passed through, so the first non-null slice starts the union without
            // creating an empty combined geometry.
            return new CombinedGeometry(GeometryCombineMode.Union, first, second);
        }

        private Brush CreateAbsoluteBrush(Brush brush, Size destSize)
        {
            if (brush is LinearGradientBrush)
            {
                var linear = brush as LinearGradientBrush;
                if (linear.MappingMode == BrushMappingMode.Absolute)
                {
                    return linear;
                }

                var newBrush = linear.Clone();
                newBrush.MappingMode = BrushMappingMode.Absolute;
                var startPoint = linear.StartPoint;
                newBrush.StartPoint = new Point(startPoint.X * destSize.Width, startPoint.Y * destSize.Height);
                var endPoint = linear.EndPoint;
                newBrush.EndPoint = new Point(endPoint.X * destSize.Width, endPoint.Y * destSize.Height);
                newBrush.Freeze();
                return newBrush;
            }
            else if (brush is RadialGradientBrush)
            {
                var radial = brush as RadialGradientBrush;
                if (radial.MappingMode == BrushMappingMode.Absolute)
                {
                    return radial;
                }

                var newBrush = radial.Clone();
                newBrush.MappingMode = BrushMappingMode.Absolute;
                var center = radial.Center;
                newBrush.Center = new Point(center.X * destSize.Width, center.Y * destSize.Height);
                var gradientOrigin = radial.GradientOrigin;
                newBrush.GradientOrigin = new Point(gradientOrigin.X * destSize.Width, gradientOrigin.Y * destSize.Height);
                var radiusCenter = radial.Center;
                newBrush.Center = new Point(radiusCenter.X * destSize.Width, radiusCenter.Y * destSize.Height);

                newBrush.Freeze();
                return newBrush;
            }
            else
            {
                return brush;
            }
        }

        private Size ComputeElementSize(NineGridData data, Size arrangeSize)
        {
            // width/height can be set wifferently on data
            bool widthDealtWith = !double.IsNaN(data.Width);
            bool heightDealtWith = !double.IsNaN(data.Height);

            // The explicit data size is used only when both dimensions are set. With only one set,
            // the arrange size is used for both.
            if (widthDealtWith && heightDealtWith)
            {
                return new Size(data.Width, data.Height);
            }

            return arrangeSize;
        }

        /// <summary>
        /// Calculates the scale factors for an image
        /// </summary>
        /// <param name="renderSize">The render size.</param>
        /// <param name="data">The nine grid data.</param>
        /// <param name="source">The nine grid path for scaling or null for an image</param>
        /// <returns>The x and y scale factors for wide or tall images</returns>
        public static SMPoint CalculateImageScaleFactors(Size renderSize, NineGridData data, ImageDataSource source)
        {
            // With no ImageDataSource, raster images use the path-based calculation with no path,
            // which falls back to ImageSize.
            if (source == null)
            {
                return CalculateScaleFactors(renderSize, data, null);
            }

            var xScaling = 1.0;
            var yScaling = 1.0;

            var width = source.Width;
            var height = source.Height;
            var imageWidth = source.Image.Width;
            var imageHeight = source.Image.Height;

            if (!double.IsNaN(width))
            {
                // Explicit Width and Height on the raster source scale it against the bitmap's own
                // size. Example: Width 50 over an image 100 wide gives 0.5.
                xScaling = width / imageWidth;
            }

            if (!double.IsNaN(height))
            {
                yScaling = height / imageHeight;
            }

            if ((xScaling != 1.0 || yScaling != 1.0) && //at least one of the scaling factors is <> 1
                data.HorizontalAlignment == HorizontalAlignment.Stretch &&
                data.VerticalAlignment == VerticalAlignment.Stretch)
            {
                switch (data.Stretch)
                {
                    case Stretch.Fill:
                        //Default scale is fill
                        break;
                    case Stretch.Uniform:
                        xScaling = yScaling = Math.Min(xScaling, yScaling);

                        break;
                    case Stretch.UniformToFill:
                        xScaling = yScaling = Math.Max(xScaling, yScaling);

                        break;

                    // In this case we need to revert the scaling factors back to 1
                    case Stretch.None:
                        xScaling = 1d;
                        yScaling = 1d;
                        break;
                }
            }

            var scaleFactor = new SMPoint((float)xScaling, (float)yScaling);
            return scaleFactor;
        }

        /// <summary>
        /// Calculates the scale factors for a nine grid path
        /// </summary>
        /// <param name="renderSize">The render size.</param>
        /// <param name="data">The nine grid data.</param>
        /// <param name="item">The nine grid path for scaling or null for an image</param>
        /// <returns>The x and y scale factors for wide or tall images</returns>
        public static SMPoint CalculateScaleFactors(Size renderSize, NineGridData data, NineGridPath item)
        {
            // Tiled modes never scale, because tiling fills the space by repetition.
            if (data.SlicingStretchMode.IsTiled())
            {
                // tiling doesn't need any stretching
                return new SMPoint(1f, 1f);
            }

            var xScaling = 1.0;
            var yScaling = 1.0;

            var width = data.ImageSize.Width;
            var sectionWidth = renderSize.Width;

            var sectionHeight = renderSize.Height;

            if (item != null)
            {
                // The path margins shrink the available area, and the path's own size plus its
                // start offset is the extent that gets scaled.
                sectionWidth -= (item.Margin.Left + item.Margin.Right);
                if (item.Width != 0)
                {
                    width = item.Width;
                    width += item.StartX;
                }
            }
            var imageHeight = data.ImageSize.Height;
            if (item != null)
            {
                sectionHeight -= (item.Margin.Top + item.Margin.Bottom);
                if (item.Height != 0)
                {
                    imageHeight = item.Height;
                    imageHeight += item.StartY;
                }
            }

            // With Stretch alignment the scale fills the render size. Otherwise an explicit Width
            // or Height on the data decides the scale, and with neither the scale stays 1.
            if (data.HorizontalAlignment == HorizontalAlignment.Stretch)
            {
                xScaling = sectionWidth / width;
            }
            else if (!double.IsNaN(data.Width))
            {
                xScaling = data.Width / width;
            }

            if (data.VerticalAlignment == VerticalAlignment.Stretch)
            {
                yScaling = sectionHeight / imageHeight;
            }
            else if (!double.IsNaN(data.Height))
            {
                yScaling = data.Height / imageHeight;
            }

            // The Stretch mode only changes the factors when both alignments are Stretch and some
            // scaling is actually needed. Example: x 2 and y 3 give 2 for both with Uniform and 3
            // for both with UniformToFill.
            if ((xScaling != 1.0 || yScaling != 1.0) && //at least one of the scaling factors is <> 1
                data.HorizontalAlignment == HorizontalAlignment.Stretch &&
                data.VerticalAlignment == VerticalAlignment.Stretch)
            {
                switch (data.Stretch)
                {
                    case Stretch.Fill:
                        //Default scale is fill
                        break;
                    case Stretch.Uniform:
                        xScaling = yScaling = Math.Min(xScaling, yScaling);

                        break;
                    case Stretch.UniformToFill:
                        xScaling = yScaling = Math.Max(xScaling, yScaling);

                        break;

                    // In this case we need to revert the scaling factors back to 1
                    case Stretch.None:
                        xScaling = 1d;
                        yScaling = 1d;
                        break;
                }
            }

            var scaleFactor = new SMPoint((float)xScaling, (float)yScaling);
            return scaleFactor;
        }

        /// <summary>
        /// Controls the stretch mode for the nine grid
        /// </summary>
        public Stretch Stretch
        {
            get
            {
                if (_stretch.HasValue)
                {
                    return _stretch.Value;
                }

                // With no explicit Stretch, either axis aligned to Stretch gives Fill, and
                // anything else gives None.
                if (HorizontalAlignment == HorizontalAlignment.Stretch ||
                    VerticalAlignment == VerticalAlignment.Stretch)
                {
                    return Stretch.Fill;
                }
                else
                {
                    return Stretch.None;
                }
            }

            set
            {
                _stretch = value;
            }
        }

        /// <summary>
        /// Gets or sets the slicing of the image. If not set, the slicing of the vector source is used.
        /// </summary>
        public Thickness Slicing
        {
            get
            {
                var empty = new Thickness();
                // An explicit non-zero slicing takes priority. An all-zero value means unset and
                // falls back to the vector's slicing.
                if (_slicing != empty)
                {
                    return _slicing;
                }

                if (VectorSource != null)
                {
                    return (Thickness)VectorSource.Slicing;
                }

                return empty;
            }

            set
            {
                // Setting a non-zero slicing also forces Stretch alignment on each sliced axis.
                // Clearing it does not undo this.
                if (_slicing != value)
                {
                    _slicing = value;
                    var empty = new Thickness();
                    if (_slicing.Left != empty.Left || _slicing.Right != empty.Right)
                    {
                        HorizontalAlignment = HorizontalAlignment.Stretch;
                    }

                    if (_slicing.Top != empty.Top || _slicing.Bottom != empty.Bottom)
                    {
                        VerticalAlignment = VerticalAlignment.Stretch;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the content mode
        /// </summary>
        public ContentModeOption ContentMode { get; set; }

        /// <summary>
        /// Gets or sets whether the content is clipped to its bounds
        /// </summary>
        public bool ClipToBounds { get; set; }

        /// <summary>
        /// Gets whether the image is used as a mask
        /// </summary>
        public bool IsMask
        {
            get
            {
                // Setting MaskBrush switches every drawing path into opacity-mask mode.
                return MaskBrush != null;
            }
        }

        /// <summary>
        /// Gets or sets the slicing stretch mode. If not set, the mode of the vector source is used.
        /// </summary>
        public SlicingStretchMode SlicingStretchMode
        {
            get
            {
                // The default enum value means unset, so the vector source's mode is used in that
                // case.
                if (_slicingStretchMode != default(SlicingStretchMode))
                {
                    return _slicingStretchMode;
                }

                if (VectorSource != null)
                {
                    return VectorSource.SlicingStretchMode;
                }

                return _slicingStretchMode;
            }

            set
            {
                _slicingStretchMode = value;
            }
        }

        /// <summary>
        /// Gets the scale of the image source
        /// </summary>
        public virtual float ImageScale
        {
            get
            {
                return PlatformImage.GetImageScale(ImageSource);
            }
        }

        /// <summary>
        /// Gets the unscaled size of the image or vector source
        /// </summary>
        public SMSize ImageSize
        {
            get
            {
                if (ImageSource != null)
                {
                    // Dividing by the image scale gives the size in layout units. Example: a
                    // 200-wide image at scale 2 reports 100.
                    return new SMSize((float)(ImageSource.Width / ImageScale), (float)(ImageSource.Height / ImageScale));
                }

                NineGridPathList vectorSource = VectorSource;
                if (vectorSource != null)
                {
                    if (vectorSource.Width != 0f && vectorSource.Height != 0f)
                    {
                        return new SMSize(vectorSource.Width, vectorSource.Height);
                    }

                    // A vector with no width or height is reported and falls through to a zero
                    // size.
                    Log.ReportErrorInternal(3253710972u, "Should always have width/height for vector source.");
                }

                return default(SMSize);
            }
        }

        /// <summary>
        /// Gets the desired size of the data
        /// </summary>
        public override SMSize DesiredSize
        {
            get
            {
                if (NothingToRender)
                {
                    return default(SMSize);
                }

                return ImageSize;
            }
        }

        /// <summary>
        /// Loads the image from the source if it is a raster image
        /// </summary>
        protected virtual void LoadData()
        {
            ImageDataSource imageDataSource = Source as ImageDataSource;
            // Takes the image from a raster source only when no image has been set directly, so an
            // explicit ImageSource wins.
            if (_imageSource == null && imageDataSource != null)
            {
                _imageSource = imageDataSource.Image;
            }
        }

        private void LoadIfNeeded()
        {
            // Loading runs at most once, and only while there is neither a raster image nor a
            // vector source.
            if (!IsValid && !_loaded)
            {
                _loaded = true;
                LoadData();
            }
        }

        /// <summary>
        /// Renders a path into the drawing context using a DrawingBrush
        /// </summary>
        private void TileRender(DrawingContext drawingContext, TileMode tileMode, Brush brush, NineGridPath item, SMRect sourceRect, SMRect destRect)
        {
            DrawingBrush tmpBrush = new DrawingBrush(new GeometryDrawing(brush, null, item.Path));

            tmpBrush.Viewbox = sourceRect;
            tmpBrush.ViewboxUnits = BrushMappingMode.Absolute;
            tmpBrush.ViewportUnits = BrushMappingMode.Absolute;

            // we need to add calculated offset in order to set viewport correctly, and ensure that group transform
            // will not set the drawing out of view port
            //
            // we expanded the viewport, so that tiling is rendered properly,
            // i.e. if vector is [L, R], and displayed height=H>height of image
            // for example the diagram is rendered with height=(H1 < (R-L)) without tiling
            //
            // this will ensure that right part will be rendered to browser(surface)
            var vieportRect = sourceRect;

            // When the height changes, the viewport is widened by one unit on each side. This
            // keeps the tile content inside the visible area.
            if (sourceRect.Height != destRect.Height)
            {
                vieportRect.X = -1;
                vieportRect.Width = vieportRect.Width + 2;
            }

            // When the width changes, the viewport is made one unit taller on each side, mirroring
            // the height case above.
            if (sourceRect.Width != destRect.Width)
            {
                vieportRect.Y = -1;
                vieportRect.Height = vieportRect.Height + 2;
            }
            tmpBrush.Viewport = vieportRect;
            tmpBrush.TileMode = tileMode;
            tmpBrush.Stretch = Stretch.None;

            // The tile brush is cached with both thresholds at 1.0, so the cache is rebuilt
            // whenever the scale changes at all.
            RenderOptions.SetCachingHint(tmpBrush, CachingHint.Cache);
            RenderOptions.SetCacheInvalidationThresholdMaximum(tmpBrush, 1.0);
            RenderOptions.SetCacheInvalidationThresholdMinimum(tmpBrush, 1.0);

            tmpBrush.Freeze();

            // The destination is translated and then drawn from the origin, so tiles start at the
            // cell's corner and not at the brush's own origin.
            using (UIHelpers.ApplyTranslateTransform(drawingContext, destRect.Left, destRect.Top))
            {
                destRect.X = destRect.Y = 0;
                drawingContext.DrawRectangle(tmpBrush, null, destRect);
            }
        }

        private static IDisposable ComputeScaleTransform(DrawingContext drawingContext, Size renderSize, NineGridData data)
        {
            // Tiled modes return a no-op disposable so callers can still use a using block.
            if (data.SlicingStretchMode.IsTiled())
            {
                // tiling doesn't need any stretching
                //also, ApplyScaleTransform performs renderSize.Width / Width
                // which could trigger the DivideByZero exception
                return DisposeAction.DisabledInstance;
            }

            SMPoint scaleFactor = CalculateScaleFactors(renderSize, data, null);
            return UIHelpers.ApplyScaleTransform(drawingContext, scaleFactor.X, scaleFactor.Y);
        }

        /// <summary>
        /// Clamps a slice width to the smaller of two limits and never below zero. Example: value
        /// 30, image room 20, element room 50 gives 20; a negative value gives 0.
        /// </summary>
        private static double Clamp(double value, double maxLimit1, double maxLimit2)
        {
            return Math.Max(0, Math.Min(Math.Min(value, maxLimit1), maxLimit2));
        }

        private Geometry DrawVector(
            DrawingContext drawingContext,
            NineGridPath path,
            Geometry currentGeometry,
            Rect sourceRect,
            Rect destRect,
            SlicingStretchMode stretchMode,
            Brush brush)
        {
            // No need to draw if it'll end up with 0 height/width.
            if (destRect.Width == 0 || destRect.Height == 0)
            {
                return null;
            }

            // Tiled cells draw through a DrawingBrush and add no geometry to the union.
            if (stretchMode.IsTiled())
            {
                TileRender(drawingContext, stretchMode.ToTileMode(), brush, path, (SMRect)sourceRect, (SMRect)destRect);
                return null;
            }

            // The cell scale maps the source slice onto the destination cell. Example: a source
            // width of 10 and a destination width of 30 give deltaX 3. The translation then moves
            // the source's left edge onto the destination's left edge and adds the path start
            // offset.
            double deltaX = destRect.Width / sourceRect.Width;
            double deltaY = destRect.Height / sourceRect.Height;
            double translateX = destRect.Left + path.StartX - deltaX * sourceRect.Left;
            double translateY = destRect.Top + path.StartY - deltaY * sourceRect.Top;

            var matrix = new Matrix(deltaX, 0, 0, deltaY, translateX, translateY);
            var transform = new MatrixTransform(matrix);
            transform.Freeze();

            //SR-829: to fix clipping we need to apply transform directly
            var mutablePath = stretchMode == SlicingStretchMode.Precise ? (StreamGeometry)path.MutablePath : path.MutablePath.Clone();
            var prev = mutablePath.Transform;
            mutablePath.Transform = new MatrixTransform(new Matrix(deltaX, 0, 0, deltaY, translateX, translateY));

            var rectGeometry = new RectangleGeometry(destRect);
            // The transformed path is intersected with the destination cell, so each slice only
            // paints inside its own cell.
            var combinedGeometry = new CombinedGeometry { GeometryCombineMode = GeometryCombineMode.Intersect, Geometry1 = rectGeometry, Geometry2 = mutablePath };

            Geometry result = combinedGeometry;

            if (stretchMode == SlicingStretchMode.Precise)
            {
                // Precise mode flattens the result so it no longer depends on the temporary
                // rectangle. That is why the path's earlier Transform can be put back right after.
                result = combinedGeometry.GetFlattenedPathGeometry(0.001, ToleranceType.Relative);
                result.Freeze();

                // this will prevent referencing the rectangle which is transient
                mutablePath.Transform = prev;
            }
            else
            {
                result.Freeze();
            }

            // fallback to previous behavior - drawing images inside geometries directly
            if (stretchMode == SlicingStretchMode.Precise)
            {
                // Only Precise mode returns geometry for the caller to union and cache. Other
                // modes draw straight away and return null.
                return result;
            }
            else
            {
                drawingContext.DrawGeometry(brush, null, result);
            }

            return null;
        }

        private static void DrawImage(
            DrawingContext drawingContext,
            ImageSource imageSource,
            Rect imageRect,
            Rect elementRect,
            bool isMask,
            SlicingStretchMode stretchMode,
            Brush maskBrush)
        {
            // Empty or negative cells, which happen for example with zero slicing, are skipped
            // before any brush is built.
            if ((imageRect.Width <= 0.0) || (imageRect.Height <= 0.0) ||
                (elementRect.Width <= 0.0) || (elementRect.Height <= 0.0))
            {
                return;
            }

            var imageBrush = new ImageBrush(imageSource);

            imageBrush.Viewbox = imageRect;
            imageBrush.ViewboxUnits = BrushMappingMode.Absolute;

            // The tiled path freezes the brush itself, after setting Stretch to None, so it has to
            // branch off before the Freeze below.
            if (stretchMode.IsTiled())
            {
                TileImage(drawingContext, imageBrush, imageRect, elementRect, isMask, maskBrush);
                return;
            }

            imageBrush.Freeze();
            if (isMask)
            {
                // In mask mode the image slice is used as an opacity mask, and the cell is filled
                // with the mask brush.
                drawingContext.PushOpacityMask(imageBrush);
                drawingContext.DrawRectangle(maskBrush, null, elementRect);
                drawingContext.Pop();
            }
            else
            {
                drawingContext.DrawRectangle(imageBrush, null, elementRect);
            }
        }

        private static void TileImage(DrawingContext drawingContext, ImageBrush imageBrush, Rect imageRect, Rect elementRect, bool isMask, Brush maskBrush)
        {
            imageBrush.Stretch = Stretch.None;
            imageBrush.Freeze();

            // The counts may be fractional. The loops run while the index is below the count, so
            // 2.5 copies gives three passes, the last one partial.
            double numHorizontalCopies = elementRect.Width / imageRect.Width;
            double numVerticalCopies = elementRect.Height / imageRect.Height;

            for (int y = 0; y < numVerticalCopies; ++y)
            {
                double elementY = elementRect.Y + y * imageRect.Height;
                // The last row only gets the leftover height. Example: element height 25 and image
                // cell height 10 give rows of 10, 10 and 5.
                double image = (y + 1) * imageRect.Height <= elementRect.Height ? imageRect.Height : elementRect.Height % imageRect.Height;
                // Slivers thinner than one unit are skipped, so a remainder such as 0.4 draws
                // nothing.
                if (image < 1)
                {
                    continue;
                }

                for (int x = 0; x < numHorizontalCopies; ++x)
                {
                    double elementX = elementRect.X + x * imageRect.Width;
                    // The last column only gets the leftover width, computed the same way as the
                    // last row's height.
                    double imageWidth = (x + 1) * imageRect.Width <= elementRect.Width ? imageRect.Width : elementRect.Width % imageRect.Width;
                    if (imageWidth < 1)
                    {
                        continue;
                    }

                    if (isMask)
                    {
                        drawingContext.PushOpacityMask(imageBrush);
                        drawingContext.DrawRectangle(maskBrush, null, new Rect(elementX, elementY, imageWidth, image));
                        drawingContext.Pop();
                    }
                    else
                    {
                        drawingContext.DrawRectangle(imageBrush, null, new Rect(elementX, elementY, imageWidth, image));
                    }
                }
            }
        }

        public static Pen CreatePen(Brush strokeBrush, double thickness, LineStyle lineStyle)
        {
            return CreatePen(strokeBrush, thickness, lineStyle, PlatformLineJoinStyle.Miter, PlatformLineCapStyle.Flat);
        }

        /// <summary>
        /// The enum values are cast directly into the WPF pen types, so their numbering has to
        /// match the WPF enums.
        /// </summary>
        public static Pen CreatePen(Brush strokeBrush, double thickness, LineStyle lineStyle, PlatformLineJoinStyle lineJoin, PlatformLineCapStyle lineCap)
        {
            var pen = new Pen
            {
                Brush = strokeBrush,
                Thickness = thickness,
                DashCap = PenLineCap.Flat,
                LineJoin = (PenLineJoin)lineJoin,
                EndLineCap = (PenLineCap)lineCap,
                StartLineCap = (PenLineCap)lineCap,
            };

            var strokeDashArray = LineStyleValueTranslator.GetDoubleCollection(lineStyle);
            // A line style without a dash array leaves the pen solid.
            if (strokeDashArray != null)
            {
                pen.DashStyle = new DashStyle(strokeDashArray, 0);
            }

            return pen;
        }
    }
}
#pragma warning restore 1591
