// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The X3 editor's host catalogs whole assemblies (CompositionHost.CreateCatalog), and a catalog loads every type of
// them: these are the types the core, the source model and the X3 base derive from or hold, nothing more.
namespace System.Windows
{
    /// <summary>
    /// The constructor keeps nothing, so a path given here cannot be read back from the object.
    /// </summary>
    public sealed class PropertyPath
    {
        public PropertyPath(object parameter)
        {
        }
    }
}

namespace System.Windows.Data
{
    /// <summary>
    /// AllowMultiple lets one converter class carry several of these attributes; the source and
    /// target types passed in are not stored.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ValueConversionAttribute : Attribute
    {
        public ValueConversionAttribute(Type sourceType, Type targetType)
        {
        }
    }
}

namespace System.Windows.Documents
{
    public class AdornerDecorator : System.Windows.Controls.Decorator
    {
    }
}

namespace System.Windows.Automation.Peers
{
    /// <summary>
    /// The owner element is ignored, so the peer holds no reference to the element it was made for.
    /// </summary>
    public class FrameworkElementAutomationPeer : AutomationPeer
    {
        public FrameworkElementAutomationPeer(FrameworkElement owner)
        {
        }
    }
}

namespace System.Windows.Controls
{
    /// <summary>
    /// Neither constructor stores anything; a target type passed in is dropped, and the only state
    /// is the VisualTree inherited from FrameworkTemplate.
    /// </summary>
    public class ControlTemplate : FrameworkTemplate
    {
        public ControlTemplate()
        {
        }

        public ControlTemplate(Type targetType)
        {
        }
    }

    /// <summary>
    /// The base classes below follow WPF's own chains (a combo box item is a list box item, a tab
    /// item and an expander are headered content controls), so a catalogued type deriving from any
    /// of them resolves its whole base chain.
    /// </summary>
    public class ComboBoxItem : ListBoxItem
    {
    }

    public class HeaderedContentControl : ContentControl
    {
    }

    public class Expander : HeaderedContentControl
    {
    }

    public class TabControl : System.Windows.Controls.Primitives.Selector
    {
    }

    public class TabItem : HeaderedContentControl
    {
    }

    public class Menu : System.Windows.Controls.Primitives.MenuBase
    {
    }

    public class ContextMenu : System.Windows.Controls.Primitives.MenuBase
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public abstract class MenuBase : ItemsControl
    {
    }

    /// <summary>
    /// The three drag argument types add nothing to RoutedEventArgs, and each delegate takes a
    /// sender and its matching argument type.
    /// </summary>
    public class DragCompletedEventArgs : RoutedEventArgs
    {
    }

    public delegate void DragCompletedEventHandler(object sender, DragCompletedEventArgs e);

    public class DragDeltaEventArgs : RoutedEventArgs
    {
    }

    public delegate void DragDeltaEventHandler(object sender, DragDeltaEventArgs e);

    public class DragStartedEventArgs : RoutedEventArgs
    {
    }

    public delegate void DragStartedEventHandler(object sender, DragStartedEventArgs e);
}

namespace System.Windows
{
    /// <summary>
    /// Each enum holds only one member, and that member is 0, so default(T) of any of them is that
    /// member.
    /// </summary>
    public enum MessageBoxImage
    {
        None = 0,
    }

    public enum ResizeMode
    {
        NoResize,
    }

    public enum WindowStartupLocation
    {
        Manual,
    }

    public enum WindowState
    {
        Normal,
    }

    public class ExceptionRoutedEventArgs : RoutedEventArgs
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ExitEventArgs : EventArgs
    {
    }

    public delegate void ExitEventHandler(object sender, ExitEventArgs e);

    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    public class VisualStateGroup : DependencyObject
    {
    }

    public class VisualState : DependencyObject
    {
    }

    public sealed class VisualStateChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Always empty: Count is 0, CopyTo writes nothing into the array, and the enumerator runs over
    /// a new empty array and ends at once.
    /// </summary>
    public sealed class WindowCollection : Collections.ICollection
    {
        public int Count => 0;
        public bool IsSynchronized => false;
        /// <summary>
        /// The collection is its own lock object, and IsSynchronized reports false.
        /// </summary>
        public object SyncRoot => this;
        public void CopyTo(Array array, int index)
        {
        }
        public Collections.IEnumerator GetEnumerator() => new object[0].GetEnumerator();
    }
}

namespace System.Windows.Controls
{
    public enum ScrollBarVisibility
    {
        Disabled,
    }

    public class RichTextBox : System.Windows.Controls.Primitives.TextBoxBase
    {
    }

    public class PrintDialog
    {
    }

    public sealed class PasswordBox : Control
    {
    }

    public class DataGridRowEventArgs : EventArgs
    {
    }

    public class ScrollChangedEventArgs : RoutedEventArgs
    {
    }

    public sealed class ToolTipEventArgs : RoutedEventArgs
    {
    }

    public delegate void ToolTipEventHandler(object sender, ToolTipEventArgs e);
}

namespace System.Windows.Controls.Primitives
{
    /// <summary>
    /// The interface has no members, so a type implementing it has nothing to supply.
    /// </summary>
    public interface IScrollInfo
    {
    }

    public abstract class TextBoxBase : Control
    {
    }

    public abstract class RangeBase : Control
    {
    }

    public class ScrollBar : RangeBase
    {
    }

    /// <summary>
    /// As a ButtonBase, a repeat button gets the bubbling Click routed event and its add and remove
    /// accessors.
    /// </summary>
    public class RepeatButton : ButtonBase
    {
    }

    public class Thumb : Control
    {
    }

    public class ItemsChangedEventArgs : EventArgs
    {
    }

    public class ScrollEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Documents
{
    public class AdornerLayer : FrameworkElement
    {
    }

    /// <summary>
    /// Hyperlink, Paragraph and Run are content elements, so each is a DependencyObject and an
    /// IInputElement but not a UIElement.
    /// </summary>
    public class Hyperlink : FrameworkContentElement
    {
    }

    public class Paragraph : FrameworkContentElement
    {
    }

    public class BlockCollection
    {
    }

    public class TextPointer
    {
    }

    public class Run : FrameworkContentElement
    {
    }
}

namespace System.Windows.Shapes
{
    /// <summary>
    /// Shapes are framework elements, so each starts with NaN Width and Height and Stretch vertical
    /// alignment.
    /// </summary>
    public abstract class Shape : FrameworkElement
    {
    }

    public sealed class Ellipse : Shape
    {
    }

    public sealed class Line : Shape
    {
    }

    public sealed class Path : Shape
    {
    }

    public sealed class Rectangle : Shape
    {
    }
}
