// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// 405's grid layouts (GridLayoutFactory) give a grid its columns and rows; as in WPF a column or row takes one star
// of the space by default, with no minimum and no maximum. Nothing is laid out here, so the actual width is 0.
namespace System.Windows.Controls
{
    public class ColumnDefinition : DependencyObject
    {
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(GridLength), typeof(ColumnDefinition), new PropertyMetadata(new GridLength(1.0, GridUnitType.Star)));

        public GridLength Width
        {
            get { return (GridLength)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public double MinWidth { get; set; }

        public double MaxWidth { get; set; } = double.PositiveInfinity;

        public double ActualWidth => 0;
    }

    public class RowDefinition : DependencyObject
    {
        public GridLength Height { get; set; } = new GridLength(1.0, GridUnitType.Star);

        public double MinHeight { get; set; }

        public double MaxHeight { get; set; } = double.PositiveInfinity;
    }

    public sealed class ColumnDefinitionCollection : Collections.ObjectModel.Collection<ColumnDefinition>
    {
    }

    public sealed class RowDefinitionCollection : Collections.ObjectModel.Collection<RowDefinition>
    {
    }
}
