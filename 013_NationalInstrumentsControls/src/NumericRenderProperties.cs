using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies additional attached properties available only to Numeric and its derived controls.
    /// </summary>
    public static class NumericRenderProperties
    {
        /// <summary>
        /// Gets or sets the image for the increment button background.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The increment background image.</value>
        public static readonly DependencyProperty IncrementBackgroundImageProperty = DependencyProperty.RegisterAttached("IncrementBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the increment pressed image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The increment pressed image.</value>
        public static readonly DependencyProperty IncrementPressedImageProperty = DependencyProperty.RegisterAttached("IncrementPressedImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the increment mouse over image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The increment mouse over image.</value>
        public static readonly DependencyProperty IncrementMouseOverImageProperty = DependencyProperty.RegisterAttached("IncrementMouseOverImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the decrement background image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The decrement background image.</value>
        public static readonly DependencyProperty DecrementBackgroundImageProperty = DependencyProperty.RegisterAttached("DecrementBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the decrement pressed image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The decrement pressed image.</value>
        public static readonly DependencyProperty DecrementPressedImageProperty = DependencyProperty.RegisterAttached("DecrementPressedImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the decrement mouse over image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The decrement mouse over image.</value>
        public static readonly DependencyProperty DecrementMouseOverImageProperty = DependencyProperty.RegisterAttached("DecrementMouseOverImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the pointer background image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The pointer background image.</value>
        public static readonly DependencyProperty PointerBackgroundImageProperty = DependencyProperty.RegisterAttached("PointerBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the track image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The track image.</value>
        public static readonly DependencyProperty TrackImageProperty = DependencyProperty.RegisterAttached("TrackImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the scale area image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The scale area image.</value>
        public static readonly DependencyProperty ScaleAreaImageProperty = DependencyProperty.RegisterAttached("ScaleAreaImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the spindle background image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The spindle background image.</value>
        public static readonly DependencyProperty SpindleBackgroundImageProperty = DependencyProperty.RegisterAttached("SpindleBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents the filled area in a linear or log scale.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// An image that represents the filled area in a linear or log scale.
        /// </value>
        public static readonly DependencyProperty LinearNumericFillImageProperty = DependencyProperty.RegisterAttached("LinearNumericFillImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents the unfilled area of a progress bar in a linear or log scale.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that represents the unfilled area of a progress bar in a linear or log scale.
        /// </value>
        public static readonly DependencyProperty LinearNumericTrackImageProperty = DependencyProperty.RegisterAttached("LinearNumericTrackImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents the border of a progress bar in a linear or log scale.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The image that represents the border of a progress bar in a linear or log scale.</value>
        public static readonly DependencyProperty LinearNumericTrackBorderImageProperty = DependencyProperty.RegisterAttached("LinearNumericTrackBorderImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image shown in a linear or log scale where the all continuous segments are not specified.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The image shown in a linear or log scale where the all continuous segments are not specified.</value>
        public static readonly DependencyProperty LinearNumericTrackPartPlaceHolderImageProperty = DependencyProperty.RegisterAttached("LinearNumericTrackPartPlaceHolderImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the background image for the calendar button in DateTimeUpDown.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The background image for the calendar button in DateTimeUpDown.</value>
        public static readonly DependencyProperty CalendarBackgroundImageProperty = DependencyProperty.RegisterAttached("CalendarBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the calendar image pressed.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The calendar image pressed.</value>
        public static readonly DependencyProperty CalendarImagePressedProperty = DependencyProperty.RegisterAttached("CalendarImagePressed", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the calendar image mouse over.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The calendar image mouse over.</value>
        public static readonly DependencyProperty CalendarImageMouseOverProperty = DependencyProperty.RegisterAttached("CalendarImageMouseOver", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the ArrayIndexer background image.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The ArrayIndexer background image.</value>
        public static readonly DependencyProperty ArrayIndexerBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrayIndexerBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the ArrayIndexer background image when IndexEditor shown.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The ArrayIndexer background image when IndexEditor shown.</value>
        public static readonly DependencyProperty ArrayIndexerBackgroundIndexEditorShownImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrayIndexerBackgroundIndexEditorShownImage", typeof(RenderDataCollection),
                typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the ArrayIndexer background image when IndexEditor hidden.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The ArrayIndexer background image when IndexEditor hidden.</value>
        public static readonly DependencyProperty ArrayIndexerBackgroundIndexEditorHiddenImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrayIndexerBackgroundIndexEditorHiddenImage", typeof(RenderDataCollection),
                typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the ArrayIndexer ContentPresenter image when IndexEditor shown.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The ArrayIndexer ContentPresenter image when IndexEditor shown.</value>
        public static readonly DependencyProperty ArrayIndexerContentPresenterIndexEditorShownImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrayIndexerContentPresenterIndexEditorShownImage", typeof(RenderDataCollection),
                typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the ArrayIndexer ContentPresenter image when IndexEditor hidden.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The ArrayIndexer ContentPresenter image when IndexEditor hidden.</value>
        public static readonly DependencyProperty ArrayIndexerContentPresenterIndexEditorHiddenImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrayIndexerContentPresenterIndexEditorHiddenImage", typeof(RenderDataCollection),
                typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the ArrayPanel border background image when IndexEditor shown.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The ArrayPanel border background image when IndexEditor shown.</value>
        public static readonly DependencyProperty ArrayPanelBackgroundIndexEditorShownImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrayPanelBackgroundIndexEditorShownImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the ArrayPanel border background image when IndexEditor hidden.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The ArrayPanel border background image when IndexEditor hidden.</value>
        public static readonly DependencyProperty ArrayPanelBackgroundIndexEditorHiddenImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrayPanelBackgroundIndexEditorHiddenImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the ArrayPanel ContentPresenter image when IndexEditor shown.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The ArrayPanel ContentPresenter image when IndexEditor shown.</value>
        public static readonly DependencyProperty ArrayPanelContentPresenterIndexEditorShownImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrayPanelContentPresenterIndexEditorShownImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the ArrayPanel ContentPresenter image when IndexEditor hidden.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The ArrayPanel ContentPresenter image when IndexEditor hidden.</value>
        public static readonly DependencyProperty ArrayPanelContentPresenterIndexEditorHiddenImageProperty =
            DependencyProperty.RegisterAttached(
                "ArrayPanelContentPresenterIndexEditorHiddenImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents a gap between two continuous segments in a horizontal linear
        /// or log scale.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// An image that represents a gap between two continuous segments in a horizontal linear or log scale.
        /// </value>
        public static readonly DependencyProperty HorizontalOrientationLinearNumericTrackPartPlaceHolderImageProperty =
            DependencyProperty.RegisterAttached(
                "HorizontalOrientationLinearNumericTrackPartPlaceHolderImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the pointer background image in a horizontal linear or log scale.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The pointer background image in a horizontal linear or log scale.</value>
        public static readonly DependencyProperty HorizontalOrientationPointerBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "HorizontalOrientationPointerBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents the unfilled area of a progress bar in a horizontal linear or
        /// log scale.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that represents the unfilled area of a progress bar in a horizontal linear or log scale.
        /// </value>
        public static readonly DependencyProperty HorizontalOrientationLinearNumericTrackImageProperty =
            DependencyProperty.RegisterAttached(
                "HorizontalOrientationLinearNumericTrackImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents the filled area in a horizontal linear or log scale.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// An image that represents the filled area in a horizontal linear or log scale.
        /// </value>
        public static readonly DependencyProperty HorizontalOrientationLinearNumericFillImageProperty =
            DependencyProperty.RegisterAttached(
                "HorizontalOrientationLinearNumericFillImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents the filled area in a horizontal linear or log scale when
        /// IsInversed is true.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that represents the filled area in a horizontal linear or log scale when IsInversed is true.
        /// </value>
        public static readonly DependencyProperty InvertedHorizontalOrientationLinearNumericFillImageProperty =
            DependencyProperty.RegisterAttached(
                "InvertedHorizontalOrientationLinearNumericFillImage", typeof(RenderDataCollection),
                typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents a gap between two continuous segments in a vertical linear or
        /// log scale.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// An image that represents a gap between two continuous segments in a vertical linear or log scale.
        /// </value>
        public static readonly DependencyProperty VerticalOrientationLinearNumericTrackPartPlaceHolderImageProperty =
            DependencyProperty.RegisterAttached(
                "VerticalOrientationLinearNumericTrackPartPlaceHolderImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the pointer background image in a vertical linear or log scale.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The pointer background image in a vertical linear or log scale.</value>
        public static readonly DependencyProperty VerticalOrientationPointerBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "VerticalOrientationPointerBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents the unfilled area of a progress bar in a vertical linear or
        /// log scale.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that represents the unfilled area of a progress bar in a vertical linear or log scale.
        /// </value>
        public static readonly DependencyProperty VerticalOrientationLinearNumericTrackImageProperty =
            DependencyProperty.RegisterAttached(
                "VerticalOrientationLinearNumericTrackImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents the filled area in a vertical linear or log scale.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>An image that represents the filled area in a vertical linear or log scale.</value>
        public static readonly DependencyProperty VerticalOrientationLinearNumericFillImageProperty =
            DependencyProperty.RegisterAttached(
                "VerticalOrientationLinearNumericFillImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that represents the filled area in a vertical linear or log scale when IsInversed
        /// is true.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that represents the filled area in a vertical linear or log scale when IsInversed is true.
        /// </value>
        public static readonly DependencyProperty InvertedVerticalOrientationLinearNumericFillImageProperty =
            DependencyProperty.RegisterAttached(
                "InvertedVerticalOrientationLinearNumericFillImage", typeof(RenderDataCollection),
                typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets a background image that is displayed when the mouse pointer is over the increment button
        /// on the left side and when the increment button is pressed.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that is used as increment button background in the SplitLeftRight style.
        /// </value>
        public static readonly DependencyProperty LeftIncrementBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "LeftIncrementBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets a background image that is displayed when the mouse pointer is over the Decrement button
        /// on the left side and when the Decrement button is pressed.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that is used as Decrement button background in the SplitLeftRight style.
        /// </value>
        public static readonly DependencyProperty LeftDecrementBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "LeftDecrementBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                   null,
                   FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets a background image that is displayed when the mouse pointer is over input area in left textbox or
        /// the write area is shown until the date component receives the focus.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that is used as textbox background in the SplitLeftRight style.
        /// </value>
        public static readonly DependencyProperty LeftTextBoxBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "LeftTextBoxBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets a background image that is displayed when the date component receives the focus.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that is shown the textbox background when the date component receives the focus.
        /// </value>
        public static readonly DependencyProperty LeftContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached(
                "LeftContentPlaceholderImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets a background image that is displayed when the mouse pointer is over the increment button in SplitLeftRight style.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that is used as increment button background in the SplitLeftRight style.
        /// </value>
        public static readonly DependencyProperty RightIncrementBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "RightIncrementBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets a background image that is displayed when the mouse pointer is over the Decrement button in SplitLeftRight style.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that is used as Decrement button background in the SplitLeftRight style.
        /// </value>
        public static readonly DependencyProperty RightDecrementBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "RightDecrementBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets a background image that is displayed when the mouse pointer is over input area or
        /// the write area is shown until the date component receives the focus in SplitLeftRight style.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that is used as textbox background in the SplitLeftRight style.
        /// </value>
        public static readonly DependencyProperty RightTextBoxBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "RightTextBoxBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets a background image that is displayed when the mouse pointer is over the Calendar button in SplitLeftRight style.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that is used as Calendar button background in the SplitLeftRight style.
        /// </value>
        public static readonly DependencyProperty RightCalendarBackgroundImageProperty =
            DependencyProperty.RegisterAttached(
                "RightCalendarBackgroundImage", typeof(RenderDataCollection), typeof(NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets a background image that is displayed when the date component receives the focus in SplitLeftRight style.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>
        /// The image that is shown the textbox background when the date component receives the focus.
        /// </value>
        public static readonly DependencyProperty RightContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached(
                "RightContentPlaceholderImage", typeof (RenderDataCollection), typeof (NumericRenderProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that is used as the glyph for the increment button.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The increment button glyph image.</value>
        public static readonly DependencyProperty IncrementButtonGlyphImageProperty = DependencyProperty.RegisterAttached("IncrementButtonGlyphImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
            null,
            FrameworkPropertyMetadataOptions.AffectsRender,
            CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets or sets the image that is used as the glyph for the decrement button.&nbsp; <c>DependencyProperty</c> 
        /// </summary>
        /// <value>The decrement button glyph image.</value>
        public static readonly DependencyProperty DecrementButtonGlyphImageProperty = DependencyProperty.RegisterAttached("DecrementButtonGlyphImage", typeof(RenderDataCollection), typeof(NumericRenderProperties), new FrameworkPropertyMetadata(
            null,
            FrameworkPropertyMetadataOptions.AffectsRender,
            CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// The empty static constructor still matters: it keeps the compiler from marking the class
        /// beforefieldinit. As a result, every RegisterAttached initializer above runs in
        /// declaration order exactly when a member of this class is first used. Each registered
        /// name must stay unique for this owner type. Registering a name twice throws during type
        /// initialization, and every later access to the class then fails.
        /// </summary>
        static NumericRenderProperties()
        {
        }

        #region Getters/Setters

        /// <summary>
        /// Gets or sets the image for the increment button background.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The increment background image.</returns>
        public static RenderDataCollection GetIncrementBackgroundImage(DependencyObject element)
        {
            // This check runs before element is used in the next line. The literal "element" names
            // the parameter for the validation helper, so it has to be changed along with the
            // parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The direct cast cannot fail on a stored value. The property is registered with type
            // RenderDataCollection, so WPF only accepts that type or null. With no local, style or
            // template value, the registered default null is returned, so callers must treat null
            // as "no image supplied".
            return (RenderDataCollection)element.GetValue(IncrementBackgroundImageProperty);
        }

        /// <summary />
        public static void SetIncrementBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Like GetValue, SetValue checks the calling thread, so this accessor must run on the
            // thread that owns element.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Passing null stores null as a local value; it does not clear the property. A local
            // value outranks style setters, so a skin can no longer supply this image until
            // ClearValue is called on the element.
            element.SetValue(IncrementBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the increment pressed image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The increment pressed image.</returns>
        public static RenderDataCollection GetIncrementPressedImage(DependencyObject element)
        {
            // GetValue returns the effective value from whichever source wins: a local value, a
            // style or template setter, or a trigger. So this can be non-null even though nothing
            // called the setter.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The pressed, mouse-over and background images of the increment button are three
            // independent properties. Reading one never falls back to another, and each is null
            // until something supplies it.
            return (RenderDataCollection)element.GetValue(IncrementPressedImageProperty);
        }

        /// <summary />
        public static void SetIncrementPressedImage(DependencyObject element, RenderDataCollection value)
        {
            // The element may be any DependencyObject. The value is stored on any type, but the
            // AffectsRender flag only invalidates rendering when element is a FrameworkElement or
            // FrameworkContentElement.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The change handler and the render invalidation run only when the effective value
            // changes. Assigning the collection that is already set causes neither.
            element.SetValue(IncrementPressedImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the increment mouse over image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The increment mouse over image.</returns>
        public static RenderDataCollection GetIncrementMouseOverImage(DependencyObject element)
        {
            // Values from style setters and bindings reach the property through WPF directly, not
            // through these accessors. So the guard above applies only to code that calls this
            // method.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The cast relies on the RenderDataCollection type given at registration. Changing
            // that type there without changing it here would make this cast throw.
            return (RenderDataCollection)element.GetValue(IncrementMouseOverImageProperty);
        }

        /// <summary />
        public static void SetIncrementMouseOverImage(DependencyObject element, RenderDataCollection value)
        {
            // Setting the mouse-over image leaves the pressed and background images unchanged. A
            // skin that wants every button state must set each of the three properties.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Stored as a local value, so it overrides any style-supplied mouse-over image on this
            // element only.
            element.SetValue(IncrementMouseOverImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the decrement background image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The decrement background image.</returns>
        public static RenderDataCollection GetDecrementBackgroundImage(DependencyObject element)
        {
            // The decrement button's images mirror the increment ones, but they are separate
            // registrations. Setting an increment image never fills in the matching decrement
            // image.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(DecrementBackgroundImageProperty);
        }

        /// <summary />
        public static void SetDecrementBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the element's owning thread; SetValue checks this.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A change here invalidates rendering only. Layout is not re-measured or re-arranged,
            // because AffectsRender is the only flag in this property's metadata.
            element.SetValue(DecrementBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the decrement pressed image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The decrement pressed image.</returns>
        public static RenderDataCollection GetDecrementPressedImage(DependencyObject element)
        {
            // Null when no source supplies a pressed image, because the registered default is
            // null.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(DecrementPressedImageProperty);
        }

        /// <summary />
        public static void SetDecrementPressedImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before SetValue, so a value never reaches the property store without
            // the element check having run first.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Reassigning the same instance does not re-run
            // CommonRenderProperties.HandleRenderImageChanged, because WPF raises a change only
            // when the effective value differs.
            element.SetValue(DecrementPressedImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the decrement mouse over image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The decrement mouse over image.</returns>
        public static RenderDataCollection GetDecrementMouseOverImage(DependencyObject element)
        {
            // Independent of DecrementPressedImage and DecrementBackgroundImage. Reading this
            // property does not fall back to either of them.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(DecrementMouseOverImageProperty);
        }

        /// <summary />
        public static void SetDecrementMouseOverImage(DependencyObject element, RenderDataCollection value)
        {
            // Any DependencyObject is accepted, not only numeric controls.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // This local value outranks style setters until ClearValue removes it.
            element.SetValue(DecrementMouseOverImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the pointer background image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The pointer background image.</returns>
        public static RenderDataCollection GetPointerBackgroundImage(DependencyObject element)
        {
            // This is the only property in the class registered with Inherits. If element has no
            // value of its own, the getter returns the nearest ancestor's value in the element
            // tree. A value read here may therefore come from a container rather than from the
            // control itself.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(PointerBackgroundImageProperty);
        }

        /// <summary />
        public static void SetPointerBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Setting this on a container makes it the value of every descendant that has no
            // higher-precedence value of its own. Setting null locally on a descendant blocks the
            // ancestor's image for that descendant and for the elements below it.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Besides the render pass, a change also queues an arrange pass on a FrameworkElement,
            // because the metadata includes AffectsArrange. No other property here does that. The
            // horizontal and vertical pointer images are separate properties without Inherits and
            // do not flow down the tree.
            element.SetValue(PointerBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the track image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The track image.</returns>
        public static RenderDataCollection GetTrackImage(DependencyObject element)
        {
            // TrackImage is a separate property from LinearNumericTrackImage and from the
            // orientation-specific track images. None of them reads another's value.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(TrackImageProperty);
        }

        /// <summary />
        public static void SetTrackImage(DependencyObject element, RenderDataCollection value)
        {
            // The thread check in SetValue applies, so this must be called on the dispatcher
            // thread that owns element.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null stores a local null that outranks any style-supplied track image.
            element.SetValue(TrackImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the scale area image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The scale area image.</returns>
        public static RenderDataCollection GetScaleAreaImage(DependencyObject element)
        {
            // Null unless a local, style or template source supplies a scale area image.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(ScaleAreaImageProperty);
        }

        /// <summary />
        public static void SetScaleAreaImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs first; the literal must keep matching the parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A changed value triggers the shared render-image change handler and a render
            // invalidation. Reassigning the same value triggers neither.
            element.SetValue(ScaleAreaImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the spindle background image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The spindle background image.</returns>
        public static RenderDataCollection GetSpindleBackgroundImage(DependencyObject element)
        {
            // The cast relies on the registered RenderDataCollection type, so a stored value is
            // always that type or null.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(SpindleBackgroundImageProperty);
        }

        /// <summary />
        public static void SetSpindleBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Accepts any DependencyObject. Render invalidation takes effect only on framework
            // elements.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Local value; it overrides a skin's style setter until the property is cleared.
            element.SetValue(SpindleBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the linear numeric fill image .&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The linear numeric fill image .</returns>
        public static RenderDataCollection GetLinearNumericFillImage(DependencyObject element)
        {
            // This is the orientation-neutral fill image. The Horizontal..., Vertical... and
            // Inverted... fill properties are distinct registrations, so reading this never
            // returns their values, and they never return this one.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(LinearNumericFillImageProperty);
        }

        /// <summary />
        public static void SetLinearNumericFillImage(DependencyObject element, RenderDataCollection value)
        {
            // Setting this does not populate the horizontal, vertical or inverted fill images.
            // Each of those must be set separately.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Only a change of effective value runs the handler and invalidates rendering.
            element.SetValue(LinearNumericFillImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the linear numeric track image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The linear numeric track image.</returns>
        public static RenderDataCollection GetLinearNumericTrackImage(DependencyObject element)
        {
            // The unfilled-area image. It is independent of LinearNumericFillImage and of the
            // track border image.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(LinearNumericTrackImageProperty);
        }

        /// <summary />
        public static void SetLinearNumericTrackImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the element's owning thread.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null is stored as a local value, not treated as "clear".
            element.SetValue(LinearNumericTrackImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the linear numeric track border image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The linear numeric track border image.</returns>
        public static RenderDataCollection GetLinearNumericTrackBorderImage(DependencyObject element)
        {
            // The border image is independent of both the fill and the unfilled-track images. Each
            // is null until supplied.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(LinearNumericTrackBorderImageProperty);
        }

        /// <summary />
        public static void SetLinearNumericTrackBorderImage(DependencyObject element, RenderDataCollection value)
        {
            // Accepts any DependencyObject; the value is stored whatever the element type.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A local value set here outranks style setters for this one element.
            element.SetValue(LinearNumericTrackBorderImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the linear numeric track part placeholder image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The linear numeric track part placeholder image.</returns>
        public static RenderDataCollection GetLinearNumericTrackPartPlaceHolderImage(DependencyObject element)
        {
            // The orientation-neutral placeholder image. The Horizontal and Vertical placeholder
            // images are separate properties and do not fall back to this one.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(LinearNumericTrackPartPlaceHolderImageProperty);
        }

        /// <summary />
        public static void SetLinearNumericTrackPartPlaceHolderImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard literal must match the parameter name "element".
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Reassigning an equal value is ignored by WPF, so the shared change handler does not
            // run again.
            element.SetValue(LinearNumericTrackPartPlaceHolderImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the calendar background image.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The calendar background image.</returns>
        public static RenderDataCollection GetCalendarBackgroundImage(DependencyObject element)
        {
            // Null unless some source supplies the calendar button background. The pressed and
            // mouse-over calendar images are separate properties.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(CalendarBackgroundImageProperty);
        }

        /// <summary />
        public static void SetCalendarBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the dispatcher thread that owns element.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Setting the calendar background leaves CalendarImagePressed and
            // CalendarImageMouseOver unchanged.
            element.SetValue(CalendarBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the calendar image pressed.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The calendar image pressed.</returns>
        public static RenderDataCollection GetCalendarImagePressed(DependencyObject element)
        {
            // Unlike most properties here, the name puts the state last: "CalendarImagePressed".
            // The Get/Set method suffix must keep matching the registered name exactly for XAML to
            // resolve the attached property.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(CalendarImagePressedProperty);
        }

        /// <summary />
        public static void SetCalendarImagePressed(DependencyObject element, RenderDataCollection value)
        {
            // A local value here outranks any style-supplied pressed image until ClearValue is
            // called.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Only a change of effective value invalidates rendering.
            element.SetValue(CalendarImagePressedProperty, value);
        }

        /// <summary>
        /// Gets or sets the calendar image mouse over.&nbsp 
        /// <c>DependencyProperty</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The calendar image mouse over.</returns>
        public static RenderDataCollection GetCalendarImageMouseOver(DependencyObject element)
        {
            // The registered name "CalendarImageMouseOver" and this method's suffix must stay
            // identical, or XAML cannot find the accessor pair.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (RenderDataCollection)element.GetValue(CalendarImageMouseOverProperty);
        }

        /// <summary />
        public static void SetCalendarImageMouseOver(DependencyObject element, RenderDataCollection value)
        {
            // Accepts any DependencyObject; render invalidation applies only to framework
            // elements.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Reassigning the same collection does not run the change handler again.
            element.SetValue(CalendarImageMouseOverProperty, value);
        }

        /// <summary>
        /// Sets the value of the ArrayIndexerBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetArrayIndexerBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // In this group the setter is declared before the getter. Declaration order has no
            // effect; only the Get/Set name pairing with "ArrayIndexerBackgroundImage" matters.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // This is the plain background. The IndexEditorShown and IndexEditorHidden backgrounds
            // are separate properties, and this one does not substitute for them.
            element.SetValue(ArrayIndexerBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the ArrayIndexerBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetArrayIndexerBackgroundImage(DependencyObject element)
        {
            // The guard runs before GetValue dereferences element.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null unless supplied, because the registered default is null.
            return (RenderDataCollection)element.GetValue(ArrayIndexerBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the ArrayIndexerBackgroundIndexEditorShownImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetArrayIndexerBackgroundIndexEditorShownImage(DependencyObject element, RenderDataCollection value)
        {
            // The Shown and Hidden variants are independent properties. Setting one leaves the
            // other null or at its existing value.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Stored as a local value that overrides style setters on this element.
            element.SetValue(ArrayIndexerBackgroundIndexEditorShownImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the ArrayIndexerBackgroundIndexEditorShownImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetArrayIndexerBackgroundIndexEditorShownImage(DependencyObject element)
        {
            // The cast relies on the property's registered RenderDataCollection type.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Returns the effective value from any precedence source, not only values set through
            // this class.
            return (RenderDataCollection)element.GetValue(ArrayIndexerBackgroundIndexEditorShownImageProperty);
        }

        /// <summary>
        /// Sets the value of the ArrayIndexerBackgroundIndexEditorHiddenImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetArrayIndexerBackgroundIndexEditorHiddenImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the element's owning thread; SetValue checks this.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Setting the hidden-state background does not touch the shown-state one.
            element.SetValue(ArrayIndexerBackgroundIndexEditorHiddenImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the ArrayIndexerBackgroundIndexEditorHiddenImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetArrayIndexerBackgroundIndexEditorHiddenImage(DependencyObject element)
        {
            // Null until something supplies the hidden-state background.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The value may come from a style or template even if this setter was never called.
            return (RenderDataCollection)element.GetValue(ArrayIndexerBackgroundIndexEditorHiddenImageProperty);
        }

        /// <summary>
        /// Sets the value of the ArrayIndexerContentPresenterIndexEditorShownImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetArrayIndexerContentPresenterIndexEditorShownImage(DependencyObject element, RenderDataCollection value)
        {
            // The ContentPresenter images are separate from the ArrayIndexer background images for
            // the same editor state.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A change invalidates rendering only; layout is not affected by this property's
            // metadata.
            element.SetValue(ArrayIndexerContentPresenterIndexEditorShownImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the ArrayIndexerContentPresenterIndexEditorShownImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetArrayIndexerContentPresenterIndexEditorShownImage(DependencyObject element)
        {
            // The guard literal has to track the parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null unless supplied for the shown state; it never falls back to the hidden-state
            // image.
            return (RenderDataCollection)element.GetValue(ArrayIndexerContentPresenterIndexEditorShownImageProperty);
        }

        /// <summary>
        /// Sets the value of the ArrayIndexerContentPresenterIndexEditorHiddenImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetArrayIndexerContentPresenterIndexEditorHiddenImage(DependencyObject element, RenderDataCollection value)
        {
            // Accepts any DependencyObject.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Reassigning an equal value raises no change and runs no handler.
            element.SetValue(ArrayIndexerContentPresenterIndexEditorHiddenImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the ArrayIndexerContentPresenterIndexEditorHiddenImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetArrayIndexerContentPresenterIndexEditorHiddenImage(DependencyObject element)
        {
            // The cast is sound because WPF enforces the registered type on store.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Independent of ArrayIndexerContentPresenterIndexEditorShownImage.
            return (RenderDataCollection)element.GetValue(ArrayIndexerContentPresenterIndexEditorHiddenImageProperty);
        }

        /// <summary>
        /// Sets the value of the ArrayPanelBackgroundIndexEditorShownImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetArrayPanelBackgroundIndexEditorShownImage(DependencyObject element, RenderDataCollection value)
        {
            // The ArrayPanel images are registered separately from the ArrayIndexer images.
            // Setting one family never fills in the other.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Local value; it outranks a skin's style setter until cleared.
            element.SetValue(ArrayPanelBackgroundIndexEditorShownImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the ArrayPanelBackgroundIndexEditorShownImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetArrayPanelBackgroundIndexEditorShownImage(DependencyObject element)
        {
            // Must be read on the element's owning thread, because GetValue checks access too.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null when no source supplies the shown-state panel background.
            return (RenderDataCollection)element.GetValue(ArrayPanelBackgroundIndexEditorShownImageProperty);
        }

        /// <summary>
        /// Sets the value of the ArrayPanelBackgroundIndexEditorHiddenImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetArrayPanelBackgroundIndexEditorHiddenImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before SetValue.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Setting the hidden-state panel background leaves the shown-state one unchanged.
            element.SetValue(ArrayPanelBackgroundIndexEditorHiddenImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the ArrayPanelBackgroundIndexEditorHiddenImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetArrayPanelBackgroundIndexEditorHiddenImage(DependencyObject element)
        {
            // The value can come from any precedence source, such as a style or template.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null is the registered default.
            return (RenderDataCollection)element.GetValue(ArrayPanelBackgroundIndexEditorHiddenImageProperty);
        }

        /// <summary>
        /// Sets the value of the ArrayPanelContentPresenterIndexEditorShownImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetArrayPanelContentPresenterIndexEditorShownImage(DependencyObject element, RenderDataCollection value)
        {
            // Accepts any DependencyObject; render invalidation applies only to framework
            // elements.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Only a change of effective value triggers the change handler.
            element.SetValue(ArrayPanelContentPresenterIndexEditorShownImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the ArrayPanelContentPresenterIndexEditorShownImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetArrayPanelContentPresenterIndexEditorShownImage(DependencyObject element)
        {
            // The guard literal must match the parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Independent of the panel background images for the same state.
            return (RenderDataCollection)element.GetValue(ArrayPanelContentPresenterIndexEditorShownImageProperty);
        }

        /// <summary>
        /// Sets the value of the ArrayPanelContentPresenterIndexEditorHiddenImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetArrayPanelContentPresenterIndexEditorHiddenImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the dispatcher thread that owns element.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null stored here is a local value that blocks style-supplied images until ClearValue
            // is called.
            element.SetValue(ArrayPanelContentPresenterIndexEditorHiddenImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the ArrayPanelContentPresenterIndexEditorHiddenImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetArrayPanelContentPresenterIndexEditorHiddenImage(DependencyObject element)
        {
            // The cast relies on the registered RenderDataCollection type.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null until supplied for the hidden state; there is no fallback to the shown-state
            // image.
            return (RenderDataCollection)element.GetValue(ArrayPanelContentPresenterIndexEditorHiddenImageProperty);
        }

        /// <summary>
        /// Gets the value of the HorizontalOrientationLinearNumericTrackPartPlaceHolderImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetHorizontalOrientationLinearNumericTrackPartPlaceHolderImage(DependencyObject element)
        {
            // In this group the getter precedes the setter. The order is free, but the names must
            // match the registration
            // "HorizontalOrientationLinearNumericTrackPartPlaceHolderImage".
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Reading this does not fall back to the orientation-neutral
            // LinearNumericTrackPartPlaceHolderImage.
            return (RenderDataCollection)element.GetValue(HorizontalOrientationLinearNumericTrackPartPlaceHolderImageProperty);
        }

        /// <summary>
        /// Sets the value of the HorizontalOrientationLinearNumericTrackPartPlaceHolderImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetHorizontalOrientationLinearNumericTrackPartPlaceHolderImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the element's owning thread.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A local value here overrides style setters for this element only.
            element.SetValue(HorizontalOrientationLinearNumericTrackPartPlaceHolderImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the HorizontalOrientationPointerBackgroundImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetHorizontalOrientationPointerBackgroundImage(DependencyObject element)
        {
            // Unlike PointerBackgroundImage, this property is not registered with Inherits. Only a
            // value on element itself, or from its style or template, is returned; ancestors are
            // not consulted.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null when unset. It does not fall back to PointerBackgroundImage.
            return (RenderDataCollection)element.GetValue(HorizontalOrientationPointerBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the HorizontalOrientationPointerBackgroundImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetHorizontalOrientationPointerBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // A change here triggers a render pass only. It does not trigger the arrange pass that
            // PointerBackgroundImage triggers.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Setting this on a container has no effect on its children, because the property does
            // not inherit.
            element.SetValue(HorizontalOrientationPointerBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the HorizontalOrientationLinearNumericTrackImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetHorizontalOrientationLinearNumericTrackImage(DependencyObject element)
        {
            // Independent of LinearNumericTrackImage and of the vertical track image.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null unless some source supplies the horizontal unfilled-track image.
            return (RenderDataCollection)element.GetValue(HorizontalOrientationLinearNumericTrackImageProperty);
        }

        /// <summary>
        /// Sets the value of the HorizontalOrientationLinearNumericTrackImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetHorizontalOrientationLinearNumericTrackImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard literal must keep matching the parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Reassigning the same collection runs no handler and causes no redraw.
            element.SetValue(HorizontalOrientationLinearNumericTrackImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the HorizontalOrientationLinearNumericFillImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetHorizontalOrientationLinearNumericFillImage(DependencyObject element)
        {
            // Separate from the inverted horizontal fill image. Each is read on its own.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The cast is sound because only RenderDataCollection or null can be stored.
            return (RenderDataCollection)element.GetValue(HorizontalOrientationLinearNumericFillImageProperty);
        }

        /// <summary>
        /// Sets the value of the HorizontalOrientationLinearNumericFillImageProperty attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetHorizontalOrientationLinearNumericFillImage(DependencyObject element, RenderDataCollection value)
        {
            // Setting the normal horizontal fill leaves
            // InvertedHorizontalOrientationLinearNumericFillImage unchanged.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Local value; it outranks a style-supplied fill image until cleared.
            element.SetValue(HorizontalOrientationLinearNumericFillImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the InvertedHorizontalOrientationLinearNumericFillImageProperty attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetInvertedHorizontalOrientationLinearNumericFillImage(DependencyObject element)
        {
            // The method suffix matches the registered name
            // "InvertedHorizontalOrientationLinearNumericFillImage" exactly, as the XAML accessor
            // pairing requires.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null when unset; there is no fallback to the non-inverted horizontal fill.
            return (RenderDataCollection)element.GetValue(InvertedHorizontalOrientationLinearNumericFillImageProperty);
        }

        /// <summary>
        /// Sets the value of the InvertedHorizontalOrientationLinearNumericFillImageProperty attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetInvertedHorizontalOrientationLinearNumericFillImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the element's owning thread.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Only a change of effective value runs the shared handler.
            element.SetValue(InvertedHorizontalOrientationLinearNumericFillImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the VerticalOrientationLinearNumericTrackPartPlaceHolderImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetVerticalOrientationLinearNumericTrackPartPlaceHolderImage(DependencyObject element)
        {
            // The vertical placeholder is independent of both the horizontal and the
            // orientation-neutral placeholders.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null is the registered default.
            return (RenderDataCollection)element.GetValue(VerticalOrientationLinearNumericTrackPartPlaceHolderImageProperty);
        }

        /// <summary>
        /// Sets the value of the VerticalOrientationLinearNumericTrackPartPlaceHolderImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetVerticalOrientationLinearNumericTrackPartPlaceHolderImage(DependencyObject element, RenderDataCollection value)
        {
            // Accepts any DependencyObject; render invalidation applies only to framework
            // elements.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A local value set here outranks style setters.
            element.SetValue(VerticalOrientationLinearNumericTrackPartPlaceHolderImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the VerticalOrientationPointerBackgroundImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetVerticalOrientationPointerBackgroundImage(DependencyObject element)
        {
            // Not inherited. The value comes only from element's own local, style or template
            // sources.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // It does not fall back to PointerBackgroundImage or to the horizontal pointer image.
            return (RenderDataCollection)element.GetValue(VerticalOrientationPointerBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the VerticalOrientationPointerBackgroundImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetVerticalOrientationPointerBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard literal must match the parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A change invalidates rendering but not arrangement, unlike PointerBackgroundImage.
            element.SetValue(VerticalOrientationPointerBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the VerticalOrientationLinearNumericTrackImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetVerticalOrientationLinearNumericTrackImage(DependencyObject element)
        {
            // Independent of the horizontal and orientation-neutral track images.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null until something supplies the vertical unfilled-track image.
            return (RenderDataCollection)element.GetValue(VerticalOrientationLinearNumericTrackImageProperty);
        }

        /// <summary>
        /// Sets the value of the VerticalOrientationLinearNumericTrackImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetVerticalOrientationLinearNumericTrackImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the dispatcher thread that owns element.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null is stored as a local value, not as a clear.
            element.SetValue(VerticalOrientationLinearNumericTrackImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the VerticalOrientationLinearNumericFillImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetVerticalOrientationLinearNumericFillImage(DependencyObject element)
        {
            // Separate from InvertedVerticalOrientationLinearNumericFillImage.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The cast relies on the registered RenderDataCollection type.
            return (RenderDataCollection)element.GetValue(VerticalOrientationLinearNumericFillImageProperty);
        }

        /// <summary>
        /// Sets the value of the VerticalOrientationLinearNumericFillImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetVerticalOrientationLinearNumericFillImage(DependencyObject element, RenderDataCollection value)
        {
            // Setting the normal vertical fill does not change the inverted vertical fill.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Reassigning an equal value is ignored by WPF.
            element.SetValue(VerticalOrientationLinearNumericFillImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the InvertedVerticalOrientationLinearNumericFillImage attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetInvertedVerticalOrientationLinearNumericFillImage(DependencyObject element)
        {
            // Null when unset; there is no fallback to the non-inverted vertical fill.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The value may come from a style or template rather than from this accessor.
            return (RenderDataCollection)element.GetValue(InvertedVerticalOrientationLinearNumericFillImageProperty);
        }

        /// <summary>
        /// Sets the value of the InvertedVerticalOrientationLinearNumericFillImageProperty attached property  to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetInvertedVerticalOrientationLinearNumericFillImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the element's owning thread.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A local value here overrides style setters for this element.
            element.SetValue(InvertedVerticalOrientationLinearNumericFillImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the LeftIncrementBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetLeftIncrementBackgroundImage(DependencyObject element)
        {
            // The Left and Right split images are independent registrations. A Left image is never
            // returned for the Right side, or the reverse.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Also independent of IncrementBackgroundImage. Reading this never falls back to the
            // non-split image.
            return (RenderDataCollection)element.GetValue(LeftIncrementBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the LeftIncrementBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetLeftIncrementBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard literal must match the parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Setting the left increment image leaves RightIncrementBackgroundImage unchanged.
            element.SetValue(LeftIncrementBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the LeftDecrementBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetLeftDecrementBackgroundImage(DependencyObject element)
        {
            // Null is the registered default.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // It does not fall back to DecrementBackgroundImage.
            return (RenderDataCollection)element.GetValue(LeftDecrementBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the LeftDecrementBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetLeftDecrementBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Accepts any DependencyObject; render invalidation applies only to framework
            // elements.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Local value; it outranks a style setter until ClearValue is called.
            element.SetValue(LeftDecrementBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the LeftTextBoxBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetLeftTextBoxBackgroundImage(DependencyObject element)
        {
            // Must be read on the element's owning thread.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Independent of LeftContentPlaceholderImage. The text box background and the
            // placeholder are separate properties.
            return (RenderDataCollection)element.GetValue(LeftTextBoxBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the LeftTextBoxBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetLeftTextBoxBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before SetValue.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Setting this leaves RightTextBoxBackgroundImage unchanged.
            element.SetValue(LeftTextBoxBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the LeftContentPlaceholderImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetLeftContentPlaceholderImage(DependencyObject element)
        {
            // Null until some source supplies the left placeholder image.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The cast is sound because only RenderDataCollection or null can be stored.
            return (RenderDataCollection)element.GetValue(LeftContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the value of the LeftContentPlaceholderImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetLeftContentPlaceholderImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the dispatcher thread that owns element.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Only a change of effective value invalidates rendering.
            element.SetValue(LeftContentPlaceholderImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the RightIncrementBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetRightIncrementBackgroundImage(DependencyObject element)
        {
            // Independent of LeftIncrementBackgroundImage and of IncrementBackgroundImage.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null when unset.
            return (RenderDataCollection)element.GetValue(RightIncrementBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the RightIncrementBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetRightIncrementBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard literal must match the parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A local value set here outranks style setters.
            element.SetValue(RightIncrementBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the RightDecrementBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetRightDecrementBackgroundImage(DependencyObject element)
        {
            // The value can come from any precedence source.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // It does not fall back to the left or non-split decrement image.
            return (RenderDataCollection)element.GetValue(RightDecrementBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the RightDecrementBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetRightDecrementBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Accepts any DependencyObject.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Reassigning the same collection runs no change handler.
            element.SetValue(RightDecrementBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the RightTextBoxBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetRightTextBoxBackgroundImage(DependencyObject element)
        {
            // Must be read on the element's owning thread.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null until supplied; independent of RightContentPlaceholderImage.
            return (RenderDataCollection)element.GetValue(RightTextBoxBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the RightTextBoxBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetRightTextBoxBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before SetValue.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Setting this leaves LeftTextBoxBackgroundImage unchanged.
            element.SetValue(RightTextBoxBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the RightCalendarBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetRightCalendarBackgroundImage(DependencyObject element)
        {
            // There is a right-side calendar background but no left one, so this has no Left
            // counterpart to fall back to.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Independent of CalendarBackgroundImage, which is a separate registration.
            return (RenderDataCollection)element.GetValue(RightCalendarBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the value of the RightCalendarBackgroundImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetRightCalendarBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the dispatcher thread that owns element.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Local value; it overrides a style-supplied calendar background until cleared.
            element.SetValue(RightCalendarBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the RightContentPlaceholderImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetRightContentPlaceholderImage(DependencyObject element)
        {
            // The registration call passes "typeof (RenderDataCollection)" with a space. The type
            // is the same, so this cast holds as for the other properties.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null when no source supplies the right placeholder image.
            return (RenderDataCollection)element.GetValue(RightContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the value of the RightContentPlaceholderImage attached property to a given object.&nbsp; <c>static method</c> 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetRightContentPlaceholderImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard literal must match the parameter name.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Only a change of effective value runs the handler and causes a redraw.
            element.SetValue(RightContentPlaceholderImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the IncrementButtonGlyphImage attached property to a given object.&nbsp; <c>static method</c>
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetIncrementButtonGlyphImage(DependencyObject element)
        {
            // The glyph image is separate from the increment button's background, pressed and
            // mouse-over images.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Null is the registered default.
            return (RenderDataCollection)element.GetValue(IncrementButtonGlyphImageProperty);
        }

        /// <summary>
        /// Sets the value of the IncrementButtonGlyphImage attached property to a given object.&nbsp; <c>static method</c>
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetIncrementButtonGlyphImage(DependencyObject element, RenderDataCollection value)
        {
            // Accepts any DependencyObject; render invalidation applies only to framework
            // elements.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // A local value here outranks style setters for this element.
            element.SetValue(IncrementButtonGlyphImageProperty, value);
        }

        /// <summary>
        /// Gets the value of the DecrementButtonGlyphImage attached property to a given object.&nbsp; <c>static method</c>
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the attached property.</returns>
        public static RenderDataCollection GetDecrementButtonGlyphImage(DependencyObject element)
        {
            // Independent of IncrementButtonGlyphImage. Each button's glyph is read on its own.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The cast relies on the registered RenderDataCollection type.
            return (RenderDataCollection)element.GetValue(DecrementButtonGlyphImageProperty);
        }

        /// <summary>
        /// Sets the value of the DecrementButtonGlyphImage attached property to a given object.&nbsp; <c>static method</c>
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetDecrementButtonGlyphImage(DependencyObject element, RenderDataCollection value)
        {
            // Must be called on the element's owning thread.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Setting the decrement glyph leaves the increment glyph unchanged.
            element.SetValue(DecrementButtonGlyphImageProperty, value);
        }
        #endregion
    }
}
