// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration plug-in's array table is a grid; composing the plug-in needs the type to load.
// 405's grid layouts (GridLayoutFactory) add their columns and rows to it.
namespace System.Windows.Controls
{
    public class Grid : FrameworkElement
    {
        public ColumnDefinitionCollection ColumnDefinitions { get; } = new ColumnDefinitionCollection();

        public RowDefinitionCollection RowDefinitions { get; } = new RowDefinitionCollection();
    }
}
