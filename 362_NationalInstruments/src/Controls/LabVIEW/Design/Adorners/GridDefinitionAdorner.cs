using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Provides an adorner for editing GridLength structs. Such as grid
    /// row and column definitions.
    /// </summary>
    public class GridDefinitionAdorner : Adorner, IDesignerToolAdorner
    {
        private VisualCollection _visualCollection;
        private Grid _columnDefinitionHost;
        private Grid _rowDefinitionHost;
        private readonly Binding _sizeBinding;
        private readonly Grid _adornedGrid;
        private DefinitionSelector _rowSelector;
        private DefinitionSelector _columnSelector;

        /// <summary>
        /// DependencyProperty for the DefinitionAreaSize property.
        /// </summary>
        public static readonly DependencyProperty DefinitionAreaSizeProperty =
            DependencyProperty.Register("DefinitionAreaSize", typeof(double), typeof(GridDefinitionAdorner),
                new PropertyMetadata(24d, (sender, e) =>
                    {
                        var adorner = sender as GridDefinitionAdorner;
                        if (adorner != null)
                            adorner.InvalidateArrange();
                    }));

        /// <summary>
        /// DependencyProperty for the DefinitionAreaGap property.
        /// </summary>
        public static readonly DependencyProperty DefinitionAreaGapProperty =
            DependencyProperty.Register("DefinitionAreaGap", typeof(double), typeof(GridDefinitionAdorner),
                new PropertyMetadata(12d, (sender, e) =>
                    {
                        var adorner = sender as GridDefinitionAdorner;
                        if (adorner != null)
                            adorner.InvalidateArrange();
                    }));

        /// <summary>
        /// Initializes a new instance of the <see cref="GridDefinitionAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The <see cref="Grid"/> that the adorner will adorn.</param>
        public GridDefinitionAdorner(Grid adornedElement)
            : base(adornedElement)
        {
            _adornedGrid = adornedElement;

            // The column host must be built before the binding is applied, because the binding is
            // set on it directly afterwards.
            _columnDefinitionHost = BuildColumnDefinitionHost();
            // One binding to DefinitionAreaSize drives both strips: the column strip's height and
            // the row strip's width.
            _sizeBinding = new Binding("DefinitionAreaSize") {Source = this};
            _columnDefinitionHost.SetBinding(HeightProperty, _sizeBinding);

            _rowDefinitionHost = BuildRowDefinitionHost();
            _rowDefinitionHost.SetBinding(WidthProperty, _sizeBinding);

            // The order here sets the visual child indices: the column host is index 0 and the row
            // host is index 1.
            _visualCollection = new VisualCollection(this) {_columnDefinitionHost, _rowDefinitionHost};
        }

        private Grid BuildRowDefinitionHost()
        {
            var root = new Grid();
            // Two columns place the selector in column 0 and the collection editor in column 1
            // beside it.
            root.ColumnDefinitions.Add(new ColumnDefinition());
            root.ColumnDefinitions.Add(new ColumnDefinition());

            _rowSelector= new DefinitionSelector(_adornedGrid, DefinitionType.RowDefinitions);
            root.Children.Add(_rowSelector);

            var collectionEditor = new GridDefinitionCollectionEditor(_adornedGrid, DefinitionType.RowDefinitions);
            Grid.SetColumn(collectionEditor, 1);
            root.Children.Add(collectionEditor);
            return root;
        }

        private Grid BuildColumnDefinitionHost()
        {
            var root = new Grid();
            // Two rows place the selector in row 0 and the collection editor in row 1 beneath it.
            root.RowDefinitions.Add(new RowDefinition());
            root.RowDefinitions.Add(new RowDefinition());

            _columnSelector = new DefinitionSelector(_adornedGrid, DefinitionType.ColumnDefinitions);
            root.Children.Add(_columnSelector);

            var collectionEditor = new GridDefinitionCollectionEditor(_adornedGrid, DefinitionType.ColumnDefinitions);
            Grid.SetRow(collectionEditor, 1);
            root.Children.Add(collectionEditor);

            return root;
        }

        /// <summary>
        /// Gets or sets the size of the definition area.
        /// </summary>
        /// <value>The size of the definition area.</value>
        public double DefinitionAreaSize
        {
            get { return (double)GetValue(DefinitionAreaSizeProperty); }
            set { SetValue(DefinitionAreaSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the definition area gap. The spacing between the top edge of the mode adorner
        /// and the grid.
        /// </summary>
        /// <value>The size of the definition area gap.</value>
        public double DefinitionAreaGap
        {
            get { return (double)GetValue(DefinitionAreaGapProperty); }
            set { SetValue(DefinitionAreaGapProperty, value); }
        }

        /// <summary>
        /// Initializes the adorner with the designer tool.
        /// </summary>
        /// <param name="tool">The designer tool</param>
        public void Initialize(IDesignerTool tool)
        {
            // Only checks the tool argument; an IDesignerTool is not kept.
            Verifier.VerifyArgumentIsNotNull(tool,"tool");
        }

        /// <summary>
        /// Represents the number of children being held in the VisualCollection
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return _visualCollection.Count;
            }
        }

        /// <summary>
        /// Gets a Visual child from the VisualCollection
        /// </summary>
        /// <param name="index">The index where the Visual child is placed</param>
        /// <returns>Child Visual</returns>
        protected override Visual GetVisualChild(int index)
        {
            return _visualCollection[index];
        }

        /// <summary>
        /// Implements the MeasureOverride to lay out the adorned element. 
        /// </summary>
        /// <param name="constraint">Maximum size</param>
        /// <returns>Size that fits within constraints</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // The selectors receive the current zoom scale so their contents match the grid's rows
            // and columns on screen.
            var xScale = this.GetXScale(_adornedGrid);
            var yScale = this.GetYScale(_adornedGrid);
            _columnSelector.ScaleFactor = xScale;
            _rowSelector.ScaleFactor = yScale;
            // The desired size covers the grid plus the gap and strip on each axis; at defaults a
            // 100 by 50 grid gives 136 by 86.
            var size = new Size(_adornedGrid.ActualWidth + DefinitionAreaGap + DefinitionAreaSize,
                _adornedGrid.ActualHeight + DefinitionAreaGap + DefinitionAreaSize);

            _columnDefinitionHost.Measure(size);
            _rowDefinitionHost.Measure(size);
            return size;
        }

        /// <summary>
        /// Implements the ArrangeOverride to lay out the adorner.
        /// </summary>
        /// <param name="finalSize">The final size of the adorner</param>
        /// <returns>The final size</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            GeneralTransform adornerTransform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
            // The scales are the inverse of the adorner transform's length per unit, so children
            // keep a constant on-screen size at any zoom.
            var yScale = ComputeYScale();
            var xScale = ComputeXScale();
            // Dividing by the scale turns the grid's actual size back into the children's unscaled
            // space; at a scale of 0.5 a 200-wide grid gives a 400-wide strip before the 0.5 scale
            // brings it back to 200.
            var inverseYScale = 1 / yScale;
            var inverseXScale = 1 / xScale;

            // One ScaleTransform instance is shared by both transform groups, so both strips
            // always scale together.
            var scaleXY = new ScaleTransform { ScaleX = xScale, ScaleY = yScale };

            //Scale the child elements
            //Scale the Y direction child
            var translateY = new TranslateTransform { Y = -(_columnDefinitionHost.DesiredSize.Height + DefinitionAreaGap) * yScale };
            var transformGroupY = new TransformGroup
            {
                Children =
                {
                    scaleXY,
                    translateY,
                    adornerTransform as Transform
                }
            };
            _columnDefinitionHost.RenderTransform = transformGroupY;

            //Scale the X direction child
            var translateX = new TranslateTransform {X = -(_rowDefinitionHost.DesiredSize.Width + DefinitionAreaGap) * xScale};
            var transformGroupX = new TransformGroup
            {
                Children =
                {
                    scaleXY,
                    translateX,
                    adornerTransform as Transform
                }
            };
            _rowDefinitionHost.RenderTransform = transformGroupX;

            //Arrange!
            _rowDefinitionHost.Arrange(new Rect(0, 0, _rowDefinitionHost.DesiredSize.Width, _adornedGrid.ActualHeight * inverseYScale));
            _columnDefinitionHost.Arrange(new Rect(0, 0, _adornedGrid.ActualWidth * inverseXScale, _columnDefinitionHost.DesiredSize.Height));
            return finalSize;
        }

        private double ComputeXScale()
        {
            GeneralTransform adornerTransform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
            var p1 = new Point(0, 0);
            var p2 = new Point(1, 0);
            var tp1 = adornerTransform.Transform(p1);
            var tp2 = adornerTransform.Transform(p2);
            // Measures how far one unit along X lands after the transform; with a zoom of 2 the
            // distance is 2 and the scale is 0.5.
            var distance = MathUtilities.Distance(tp1, tp2);
            // A distance of zero, such as a collapsed transform, gives an infinite scale.
            var xScale = 1 / distance;
            return xScale;
        }

        private double ComputeYScale()
        {
            GeneralTransform adornerTransform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
            var p1 = new Point(0, 0);
            var p2 = new Point(0, 1);
            var tp1 = adornerTransform.Transform(p1);
            var tp2 = adornerTransform.Transform(p2);
            var distance = MathUtilities.Distance(tp1, tp2);
            var yScale = 1 / distance;
            return yScale;
        }

        /// <summary>
        /// Gets a transform representing the desired position of the adorner based on the transform
        /// of the adorned element.
        /// </summary>
        /// <param name="transform">Transform of the adorned element.</param>
        /// <returns>Transform that adorner desires to draw on top of the adorned element.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // Returns an identity translation, ignoring the incoming transform, because
            // ArrangeOverride already places each child with its own render transform.
            return new TranslateTransform();
        }
    }
}
