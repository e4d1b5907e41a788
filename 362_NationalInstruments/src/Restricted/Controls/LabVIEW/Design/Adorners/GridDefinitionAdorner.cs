using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Design;
using System.Windows.Data;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
	{
	/// <summary>
    /// <para>
    /// Adorner that draws the specific dependency property values used
    /// for laying out row widths and column heights in the instance of
    /// the <see cref="Grid"/> to which it's attached.
    /// </para>
    /// 
    /// <para>
    /// This code depends on the square aspect ratio of the pixels of the
    /// grid coordinate space; it's not designed for use in more generic
    /// designs.
    /// </para>
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class GridDefinitionAdorner : Adorner
        {
        /// <summary>
        /// Defines the <see cref="DefinitionAreaSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefinitionAreaSizeProperty =
            DependencyProperty.Register("DefinitionAreaSize", typeof(double),
                                        typeof(GridDefinitionAdorner),
                                        new PropertyMetadata(24.0,
            (sender, e) =>
            {
                // A new size re-runs arrange so the strips are placed again.
                var adorner = sender as GridDefinitionAdorner;
                if (adorner != null)
                {
                    adorner.InvalidateArrange();
                }
            }));

        /// <summary>
        /// Defines the <see cref="DefinitionAreaGap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefinitionAreaGapProperty =
            DependencyProperty.Register("DefinitionAreaGap", typeof(double),
                                        typeof(GridDefinitionAdorner),
                                        new PropertyMetadata(12.0,
            (sender, e) =>
            {
                var adorner = sender as GridDefinitionAdorner;
                if (adorner != null)
                {
                    adorner.InvalidateArrange();
                }
            }));
        /// <summary>
        /// Index 0 holds the column host and index 1 the row host. The row host is drawn last, on
        /// top.
        /// </summary>
        private VisualCollection _visualCollection;
        private Grid _columnDefinitionHost;
        private Grid _rowDefinitionHost;
        private readonly Binding _sizeBinding;
        private readonly Grid _adornedGrid;

        /// <summary>
        /// Creates a new instance of the adorner for the specified provided
        /// <paramref name="adornedElement"/>.
        /// </summary>
        public GridDefinitionAdorner(Grid adornedElement) : base(adornedElement)
            {
            _adornedGrid = adornedElement;
            _columnDefinitionHost = BuildColumnDefinitionHost();

            // One binding makes the column strip's height and the row strip's width both follow
            // DefinitionAreaSize, so both strips stay equally thick.
            _sizeBinding = new Binding("DefinitionAreaSize");
            _sizeBinding.Source = this;
            _columnDefinitionHost.SetBinding(HeightProperty, _sizeBinding);

            _rowDefinitionHost = BuildRowDefinitionHost();
            _rowDefinitionHost.SetBinding(WidthProperty, _sizeBinding);
            _visualCollection = new VisualCollection(this);
            _visualCollection.Add(_columnDefinitionHost);
            _visualCollection.Add(_rowDefinitionHost);
            }

        private Grid BuildRowDefinitionHost()
            {
            // The editor sits in the second of two star columns.
            var hostGrid = new Grid { ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() } };

            var rowDefinitionEditor = new GridDefinitionCollectionEditor(_adornedGrid, DefinitionType.RowDefinitions);
            Grid.SetColumn(rowDefinitionEditor, 1);
            hostGrid.Children.Add(rowDefinitionEditor);
            return hostGrid;
            }

        private Grid BuildColumnDefinitionHost()
            {
            var hostGrid = new Grid { RowDefinitions = { new RowDefinition(), new RowDefinition() } };
            var columnDefinitionEditor = new GridDefinitionCollectionEditor(_adornedGrid, DefinitionType.ColumnDefinitions);
            Grid.SetRow(columnDefinitionEditor, 1);
            hostGrid.Children.Add(columnDefinitionEditor);
            return hostGrid;
            }

        /// <summary>
        /// Gets/sets the size (in the grid's local coordinate space) the editor
        /// should devote to defining column widths and row heights.
        /// </summary>
        public double DefinitionAreaSize
            {
            get { return (double)GetValue(DefinitionAreaSizeProperty); }
            set { SetValue(DefinitionAreaSizeProperty, value); }
            }

        /// <summary>
        /// Gets/sets the size of the gap between the definition area and the
        /// attached grid.
        /// </summary>
        public double DefinitionAreaGap
            {
            get { return (double)GetValue(DefinitionAreaGapProperty); }
            set { SetValue(DefinitionAreaGapProperty, value); }
            }

        #region Visual/Logical Tree Overrides

        /// <summary>
        /// Gets the number of visuals in this adorner - an override to
        /// <see cref="FrameworkElement.VisualChildrenCount"/>.
        /// </summary>
        protected override int VisualChildrenCount
            {
            get
                {
                return _visualCollection.Count;
                }
            }

        /// <summary>
        /// Gets the visual at the host index - an override to
        /// <see cref="FrameworkElement.GetVisualChild"/>.
        /// </summary>
        protected override Visual GetVisualChild(int index)
            {
            return _visualCollection[index];
            }

        #endregion

        #region Layout

        /// <summary>
        /// Override of the measure pass - measures the two internal grids.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
            {
            // Sizes to cover the grid plus the gap and the strip on each axis. A 200 by 100 grid
            // with the defaults gives 236 by 136.
            var size = new Size(_adornedGrid.ActualWidth + DefinitionAreaGap + DefinitionAreaSize,
                _adornedGrid.ActualHeight + DefinitionAreaGap + DefinitionAreaSize);
            _columnDefinitionHost.Measure(size);
            _rowDefinitionHost.Measure(size);
            return size;
            }

        /// <summary>
        /// Performs final arrange for the column and row definition grids.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
            {
            GeneralTransform transform = DesignerNodeHelpers.GetAdornerTransform(
                this,
                AdornedElement);

            // These scales undo the zoom. At 200% a grid unit spans 2 pixels, which gives a scale
            // of 0.5.
            double yScale = ComputeYScale();
            double xScale = ComputeXScale();
            // Hosts are arranged in unscaled units, so after scaling they match the grid's
            // on-screen length.
            double yScaleInverse = 1.0 / yScale;
            double xScaleInverse = 1.0 / xScale;

            var columnScaler = new ScaleTransform();
            columnScaler.ScaleX = xScale;
            columnScaler.ScaleY = yScale;

            var columnTranslate = new TranslateTransform();
            // Moves the column strip up by its height plus the gap, scaled, so it sits above the
            // grid.
            columnTranslate.Y = -(_columnDefinitionHost.DesiredSize.Height + DefinitionAreaGap) * yScale;

            var columnTransform = new TransformGroup();
            columnTransform.Children.Add(columnScaler);
            columnTransform.Children.Add(columnTranslate);
            // The adorner transform is applied last, after the scale and the offset.
            columnTransform.Children.Add(transform as Transform);
            _columnDefinitionHost.RenderTransform = columnTransform;

            var rowTranslate = new TranslateTransform();
            // Moves the row strip left by its width plus the gap, scaled, so it sits beside the
            // grid.
            rowTranslate.X = -(_rowDefinitionHost.DesiredSize.Width + DefinitionAreaGap) * xScale;
            var rowTransform = new TransformGroup();
            rowTransform.Children.Add(columnScaler);
            rowTransform.Children.Add(rowTranslate);
            rowTransform.Children.Add(transform as Transform);
            _rowDefinitionHost.RenderTransform = rowTransform;

            _rowDefinitionHost.Arrange(new Rect(0, 0, _rowDefinitionHost.DesiredSize.Width, _adornedGrid.ActualHeight * yScaleInverse));
            _columnDefinitionHost.Arrange(new Rect(0, 0, _adornedGrid.ActualWidth * xScaleInverse, _columnDefinitionHost.DesiredSize.Height));

            return finalSize;
            }

        /// <summary>
        /// The length of one grid unit along X, measured in adorner space, gives the zoom. A
        /// collapsed transform gives a distance of 0 and an infinite scale.
        /// </summary>
        private double ComputeXScale()
            {
            var transform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
            var unityPoint = new Point(0, 0);
            var pixelPoint = new Point(1, 0);

            var xUnityPoint = transform.Transform(unityPoint);
            var xPixelPoint = transform.Transform(pixelPoint);
            var dist = MathUtilities.Distance(xUnityPoint, xPixelPoint);
            return 1.0 / dist;
            }

        /// <summary>
        /// Same as ComputeXScale but for a unit step along Y. The scales are kept apart because the
        /// transform may not scale both axes alike.
        /// </summary>
        private double ComputeYScale()
            {
            var transform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
            var unitPoint = new Point(0, 0);
            var pixelPoint = new Point(0, 1);

            var yUnitPoint = transform.Transform(unitPoint);
            var yPixelPoint = transform.Transform(pixelPoint);
            var dist = MathUtilities.Distance(yUnitPoint, yPixelPoint);
            return 1.0 / dist;
            }

        /// <summary>
        /// Gets the desired transform - an override to <see cref="Adorner.GetDesiredTransform"/>.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
            {
            // Returning a plain translation ignores the adorned element's own transform. Placement
            // comes only from the RenderTransforms set in ArrangeOverride.
            return new TranslateTransform();
            }

        #endregion

        }
	}
