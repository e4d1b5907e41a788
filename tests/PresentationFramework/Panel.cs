// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The visual definition edit control keeps the canvas of its panel (a panel); its editors' types need it to load.
// 219's collection editor puts its rows and buttons in panels.
namespace System.Windows.Controls
{
    public abstract class Panel : FrameworkElement
    {
        private UIElementCollection _children;

        public UIElementCollection Children => _children ?? (_children = new UIElementCollection(this, this));
    }
}
