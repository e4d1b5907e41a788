using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;


namespace NationalInstruments.Controls
{
    /// <summary>
    /// Draws gridlines on a <see cref="NationalInstruments.Controls.PlotArea"/> to represent categories
    /// or bin values, for example. 
    /// </summary>
    /// <seealso cref="NationalInstruments.Controls.GridLines"/>
    public class GridLines : Freezable
    {
        /// <summary>
        /// Shared by every instance. Settings are added once in the static constructor, and each
        /// instance builds its own options from it.
        /// </summary>
        private static readonly RenderTargetOptionsCreator _visualOptionsCreator = new RenderTargetOptionsCreator();

        /// <summary>
        /// Identifies the <see cref="Stroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty = Shape.StrokeProperty.AddOwner(
            typeof(GridLines),
            new PropertyMetadata(new SolidColorBrush(ColorUtility.DefaultGridLineColor)));

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> that specifies how the gridline stroke is painted.
        /// </summary>
        /// <seealso cref="StrokeProperty"/>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="StrokeDashArray"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashArrayProperty = Shape.StrokeDashArrayProperty.AddOwner(
            typeof(GridLines));

        /// <summary>
        /// Gets or sets a collection of <see cref="double"/> values that indicate the dashed line pattern.
        /// </summary>
        /// <value>A pattern of dashes and gaps that is used to outline the shape of
        /// the gridline. The default is null.
        /// </value>
        /// <remarks>
        /// <para>
        /// The values in this collection are in units of the pen width. Except
        /// where <see cref="LineCap"/> values of PenLineCap.Square and
        /// PenLineCap.Triangle are specified, a pattern of 3,1 means 3 pixels
        /// followed by a space of 1 pixel. The pattern "2, 2" is the same as
        /// specifying a StrokeDashCap of Flat and leaving StrokeDashArray blank.
        /// </para>
        /// <para>
        /// The values in the StrokeDashArray list must be zero or positive.
        /// The first value in the list represents a dash (filled space)
        /// and the second value represents a gap (unfilled space). The third
        /// items are dashes, and the items fourth and beyond are gaps. The
        /// StrokeDashArray list can contain an odd or even number of values.
        /// If a zero value is set, the specified dash or gap has no length,
        /// and the <see cref="StrokeDashCap"/> setting could affect
        /// how the dash/gap appears in the output.
        /// </para>
        /// <para>
        /// For a read-only dependency property that exposes the value of
        /// a collection property, use the freeze methods. Setting a dependency
        /// property that is a collection to
        /// read-only results in an exception.
        /// </para>
        /// </remarks>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Matches existing Stroke property pattern.")]
        public DoubleCollection StrokeDashArray
        {
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="StrokeDashCap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashCapProperty = Shape.StrokeDashCapProperty.AddOwner(
            typeof(GridLines));

        /// <summary>
        /// Gets or sets a value that specifies the <see cref="PenLineCap"/>
        /// enumeration type that applies to the beginning and end of each
        /// dash that makes up the dashed line pattern, defined by the
        /// StrokeDashArray property, is drawn.
        /// </summary>
        /// <value>
        /// The line cap for each dash in the dash pattern. The default is
        /// PenLineCap.Flat.
        /// </value>
        /// <remarks>
        /// The <see cref="StrokeDashCap"/> property affects the
        /// beginning and end of every gap/dash in the segment. The settings
        /// of values in a StrokeDashArray list affect how this property
        /// is seen.
        /// </remarks>
        public PenLineCap StrokeDashCap
        {
            get { return (PenLineCap)GetValue(StrokeDashCapProperty); }
            set { SetValue(StrokeDashCapProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="StrokeDashOffset"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashOffsetProperty = Shape.StrokeDashOffsetProperty.AddOwner(
            typeof(GridLines));

        /// <summary>
        /// Gets or sets a value that specifies the distance within the dash pattern where a dash begins.
        /// </summary>
        /// <seealso cref="StrokeDashOffsetProperty"/>
        public double StrokeDashOffset
        {
            get { return (double)GetValue(StrokeDashOffsetProperty); }
            set { SetValue(StrokeDashOffsetProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = Shape.StrokeThicknessProperty.AddOwner(
            typeof(GridLines));

        /// <summary>
        /// Gets or sets a value that is used to draw each line of the gridline.
        /// </summary>
        /// <seealso cref="StrokeThicknessProperty"/>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Visibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register(
            nameof(Visibility),
            typeof(Visibility),
            typeof(GridLines),
            new PropertyMetadata(Visibility.Visible),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// Gets or sets a value that specifies the visibility of the <see cref="GridLines"/> for a <see cref="PlotArea"/>.
        /// </summary>
        /// <seealso cref="VisibilityProperty"/>
        /// <value>Visibility of the <see cref="GridLines"/>.
        ///         Returns<see langword="Visibility.Visible"/> if <see cref="GridLines"/> are visible; Otherwise, <see langword="Visibility.Hidden"/>.
        /// </value>
        public Visibility Visibility
        {
            // A property of its own; GridLines is a Freezable and has no UIElement visibility.
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        /// <inheritdoc/>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning and freezing build their copies from the instance returned here
            // and then copy dependency property values onto it.
            return new GridLines();
        }

        static GridLines()
        {
            // Static field initializers, including every dependency property above, run before
            // this body, so InitializeType can refer to them.
            InitializeType();
        }
        private static void InitializeType()
        {
           // Grid lines are excluded from hit testing and always get square line ends, whatever
           // the dash cap is. The low z-index places them under other content on the same target.
           // Stroke, dash and thickness come from the instance's dependency properties.
           _visualOptionsCreator.AddSetting(RenderTargetOptionsSetting.EnableHitTesting, false)
                .AddProperty(RenderTargetOptionsProperty.Stroke, StrokeProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeDashArray, StrokeDashArrayProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeDashCap, StrokeDashCapProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeDashOffset, StrokeDashOffsetProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty)
                .AddValue(RenderTargetOptionsProperty.StrokeStartLineCap, PenLineCap.Square)
                .AddValue(RenderTargetOptionsProperty.StrokeEndLineCap, PenLineCap.Square)
                .AddValue(RenderTargetOptionsProperty.ZIndex, -100000);
        }
        /// <summary>
        /// Filled on first access to Options and reused after that. A clone starts with this field
        /// null, because cloning copies only dependency property values, so it builds its own
        /// options.
        /// </summary>
        private RenderTargetOptions _options;
        /// <summary>
        /// Gets the options used to render this.
        /// </summary>
        protected RenderTargetOptions Options
        {
            get
            {
                if (_options == null)
                    _options = _visualOptionsCreator.CreateOptions(this);

                return _options;
            }
        }
        /// <summary>
        /// Returns an object used to render this.
        /// </summary>
        /// <typeparam name="TData">The data type on the axis.</typeparam>
        /// <param name="dataMapper">The data mapper to use for obtaining the positions at which to
        /// draw the tick marks.</param>
        /// <returns>
        /// An object used to render this, or null if this object has no visible content.
        /// </returns>
        public virtual GridLinesRenderer<TData> TryGetRenderer<TData>(IDataMapper<TData> dataMapper)
        {
            // Hidden and Collapsed both give null, meaning there is nothing to draw.
            if (Visibility != Visibility.Visible)
                return null;
            
            // Each call makes a new renderer, but all of them share this instance's cached
            // options. The mapper supplies the line positions.
            return new GridLinesRenderer<TData>(this.Options, dataMapper);
        }
    }
}
