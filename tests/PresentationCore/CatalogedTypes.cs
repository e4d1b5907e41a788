// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The X3 editor's host catalogs whole assemblies (CompositionHost.CreateCatalog), and a catalog loads every type of
// them: these are the types the core and the source model derive from or hold, nothing more.
namespace System.Windows
{
    /// <summary>
    /// Types without members exist here only so that their names resolve in their WPF namespaces.
    /// </summary>
    public struct Duration
    {
    }

    /// <summary>
    /// CreateInstanceCore returns a fresh collection with the same T.
    /// </summary>
    public class FreezableCollection<T> : Freezable where T : DependencyObject
    {
        protected override Freezable CreateInstanceCore() => new FreezableCollection<T>();
    }
}

namespace System.Windows.Media
{
    public abstract class GeneralTransform
    {
    }

    /// <summary>
    /// The transforms are sealed and add nothing to Transform.
    /// </summary>
    public sealed class TranslateTransform : Transform
    {
    }

    public sealed class DoubleCollection : Freezable
    {
        protected override Freezable CreateInstanceCore() => new DoubleCollection();
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>
    /// As structs, KeyTime and RepeatBehavior carry only their default value.
    /// </summary>
    public struct KeyTime
    {
    }

    public struct RepeatBehavior
    {
    }

    /// <summary>
    /// Timeline and AnimationTimeline are abstract, so they need no CreateInstanceCore;
    /// PointAnimation, the concrete end of the chain, supplies one.
    /// </summary>
    public abstract class Timeline : Freezable
    {
    }

    public abstract class AnimationTimeline : Timeline
    {
    }

    public class PointAnimation : AnimationTimeline
    {
        protected override Freezable CreateInstanceCore() => new PointAnimation();
    }

    /// <summary>
    /// Clock and AnimationClock keep only the inheritance between them.
    /// </summary>
    public class Clock
    {
    }

    public class AnimationClock : Clock
    {
    }
}

namespace System.Windows.Documents
{
    public abstract class DocumentPaginator
    {
    }

    public class DocumentPage
    {
    }

    public interface IDocumentPaginatorSource
    {
    }
}

namespace System.Windows.Automation.Peers
{
    public abstract class AutomationPeer
    {
    }

    /// <summary>
    /// Window is the only member declared, so it has the value 0.
    /// </summary>
    public enum AutomationControlType
    {
        Window,
    }
}

namespace System.Windows
{
    /// <summary>
    /// As a flags enum with only None = 0, its sole named value is also the default value of the
    /// type.
    /// </summary>
    [Flags]
    public enum DragDropKeyStates
    {
        None = 0,
    }

    public sealed class TextDecorationCollection
    {
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// These delegates have the sender-and-arguments shape that the keyboard, mouse wheel and text
    /// input events use.
    /// </summary>
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public delegate void MouseWheelEventHandler(object sender, MouseWheelEventArgs e);

    public delegate void TextCompositionEventHandler(object sender, TextCompositionEventArgs e);
}

namespace System.Windows.Media
{
    /// <summary>
    /// Following the order of declaration, Stop is 0 and Continue is 1.
    /// </summary>
    public enum HitTestResultBehavior
    {
        Stop,
        Continue,
    }

    public enum IntersectionDetail
    {
        NotCalculated,
    }

    public enum TileMode
    {
        None,
    }

    public abstract class HitTestResult
    {
    }

    public abstract class HitTestParameters
    {
    }

    public delegate HitTestFilterBehavior HitTestFilterCallback(DependencyObject potentialHitTestTarget);

    public delegate HitTestResultBehavior HitTestResultCallback(HitTestResult result);

    public class DrawingVisual : Visual
    {
    }

    /// <summary>
    /// ImageBrush inherits Brush's CreateInstanceCore, which builds a new instance of the runtime
    /// type through Activator.
    /// </summary>
    public sealed class ImageBrush : Brush
    {
    }

    public sealed class RotateTransform : Transform
    {
    }

    public sealed class ScaleTransform : Transform
    {
    }

    public sealed class VisualCollection
    {
    }

    /// <summary>
    /// FontFamilyMap is a DependencyObject and not a Freezable, so it needs no CreateInstanceCore.
    /// </summary>
    public sealed class FontFamilyMap : DependencyObject
    {
        /// <summary>
        /// Markup resolves outward from System.Windows.Media to System.Windows.Markup.
        /// </summary>
        public Markup.XmlLanguage Language { get; set; }

        public string Target { get; set; }
    }

    // The core's UI helpers make a frozen grid pen when they are first used.
    public sealed class Pen : Freezable
    {
        /// <summary>
        /// CreateInstanceCore uses this constructor, which leaves the brush null and the thickness
        /// 0.
        /// </summary>
        public Pen()
        {
        }

        /// <summary>
        /// The brush is stored as given, null included, and the thickness is not checked.
        /// </summary>
        public Pen(Brush brush, double thickness)
        {
            Brush = brush;
            Thickness = thickness;
        }

        public Brush Brush { get; set; }

        public double Thickness { get; set; }

        protected override Freezable CreateInstanceCore() => new Pen();

        // Mono's Freezable leaves freezing unimplemented; a pen has nothing that can't be frozen.
        protected override bool FreezeCore(bool isChecking) => true;
    }

    /// <summary>
    /// Drawing, Geometry and PathSegment are abstract bases; each of their sealed subclasses here
    /// returns a new instance of itself from CreateInstanceCore.
    /// </summary>
    public abstract class Drawing : Freezable
    {
    }

    public sealed class DrawingGroup : Drawing
    {
        protected override Freezable CreateInstanceCore() => new DrawingGroup();
    }

    public abstract class Geometry : Freezable
    {
    }

    public sealed class PathGeometry : Geometry
    {
        protected override Freezable CreateInstanceCore() => new PathGeometry();
    }

    public abstract class PathSegment : Freezable
    {
    }

    public sealed class LineSegment : PathSegment
    {
        protected override Freezable CreateInstanceCore() => new LineSegment();
    }

    public sealed class PointCollection
    {
        /// <summary>
        /// This empty nested struct only makes the name PointCollection.Enumerator resolve.
        /// </summary>
        public struct Enumerator
        {
        }
    }

    /// <summary>
    /// Collections.Generic resolves to System.Collections.Generic because System.Windows.Media is
    /// nested in System; the class is a plain list of figures with nothing added.
    /// </summary>
    public sealed class PathFigureCollection : Collections.Generic.List<PathFigure>
    {
    }

    public sealed class ArcSegment : PathSegment
    {
        protected override Freezable CreateInstanceCore() => new ArcSegment();
    }

    public sealed class PolyLineSegment : PathSegment
    {
        protected override Freezable CreateInstanceCore() => new PolyLineSegment();
    }

    public sealed class QuadraticBezierSegment : PathSegment
    {
        protected override Freezable CreateInstanceCore() => new QuadraticBezierSegment();
    }

    public sealed class BezierSegment : PathSegment
    {
        protected override Freezable CreateInstanceCore() => new BezierSegment();
    }

    public sealed class PolyBezierSegment : PathSegment
    {
        protected override Freezable CreateInstanceCore() => new PolyBezierSegment();
    }

    public sealed class PolyQuadraticBezierSegment : PathSegment
    {
        protected override Freezable CreateInstanceCore() => new PolyQuadraticBezierSegment();
    }
}

namespace System.Windows.Media.Imaging
{
    /// <summary>
    /// RenderTargetBitmap adds nothing to BitmapSource.
    /// </summary>
    public sealed class RenderTargetBitmap : BitmapSource
    {
    }
}
