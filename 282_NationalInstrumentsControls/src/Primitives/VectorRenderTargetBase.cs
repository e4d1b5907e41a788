// Written new: declared nowhere in the tree; the cartesian and Smith vector render targets derive from it and override
// its Get* draw-action members and coordinate conversions, the data plot areas create it and show its
// RenderedContentContainer, and the hit-test helpers read GetPlot and GetRenderer from the elements it draws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A render target that draws with WPF elements: each draw call makes a <see cref="VectorDrawAction"/>, and the
    /// elements of a draw cycle replace those of the previous cycle, reusing them where the actions match.
    /// </summary>
    internal abstract class VectorRenderTargetBase : IVectorRenderTarget, IDeferredRenderTarget
    {
        private static readonly DependencyProperty RendererProperty =
            DependencyProperty.RegisterAttached("Renderer", typeof(IRenderable), typeof(VectorRenderTargetBase), new PropertyMetadata(null));

        private readonly IRenderTargetOwner _targetOwner;
        private readonly string _logCategory;
        private readonly List<VectorDrawAction> _previousActions = new List<VectorDrawAction>();
        private readonly List<VectorDrawAction> _actions = new List<VectorDrawAction>();
        private readonly List<KeyValuePair<UIElement, IRenderable>> _elements = new List<KeyValuePair<UIElement, IRenderable>>();
        private IRenderable _currentRenderer;

        protected VectorRenderTargetBase(IRenderTargetOwner targetOwner, string logCategory)
            : this(targetOwner, logCategory, new NotifyingCollection<UIElement>())
        {
        }

        protected VectorRenderTargetBase(IRenderTargetOwner targetOwner, string logCategory, NotifyingCollection<UIElement> renderedContent)
        {
            _targetOwner = targetOwner;
            _logCategory = logCategory;
            RenderedContent = renderedContent;
            RenderedContentContainer = new CollectionContainer { Collection = renderedContent };
        }

        /// <summary>
        /// Gets the elements drawn by the last draw cycle.
        /// </summary>
        public NotifyingCollection<UIElement> RenderedContent { get; }

        /// <summary>
        /// Gets a container of <see cref="RenderedContent"/> that a composite collection can show.
        /// </summary>
        public CollectionContainer RenderedContentContainer { get; }

        /// <summary>
        /// Gets the size of the area drawn on.
        /// </summary>
        public Size Size => _targetOwner?.RenderTargetSize ?? Size.Empty;

        /// <summary>
        /// Gets the control that shows the drawn elements.
        /// </summary>
        public Control Owner => _targetOwner as Control ?? (_targetOwner as DataPlotArea)?.Owner;

        /// <summary>
        /// Gets a value indicating whether the drawing is anti-aliased.
        /// </summary>
        public bool IsAntiAliased
        {
            get
            {
                var owner = Owner;
                return owner == null || (bool)owner.GetValue(GraphConfiguration.IsAntiAliasedProperty);
            }
        }

        /// <summary>
        /// Gets a value indicating whether a draw cycle is open.
        /// </summary>
        public bool InDrawCycle { get; private set; }

        /// <summary>
        /// Gets the renderer that drew an element, or null.
        /// </summary>
        public static IRenderable GetRenderer(UIElement element)
        {
            return element?.GetValue(RendererProperty) as IRenderable;
        }

        /// <summary>
        /// Gets the plot whose renderer drew an element, or null.
        /// </summary>
        public static IRenderablePlot GetPlot(UIElement element)
        {
            return GetRenderer(element) as IRenderablePlot;
        }

        /// <summary>
        /// Removes everything drawn (the target is being taken out of its area).
        /// </summary>
        public void Clear()
        {
            foreach (var action in _previousActions)
            {
                action.RemoveBindingsAndCallbacks();
            }
            _previousActions.Clear();
            RenderedContent.ReplaceAll(new UIElement[0]);
        }

        /// <summary>
        /// Opens a draw cycle; the elements drawn until <see cref="EndDraw"/> replace the present ones.
        /// </summary>
        public void BeginDraw(PhosphorEffect phosphorEffect)
        {
            InDrawCycle = true;
            _actions.Clear();
            _elements.Clear();
        }

        /// <summary>
        /// Closes the draw cycle and shows its elements.
        /// </summary>
        public void EndDraw()
        {
            InDrawCycle = false;
            var elements = new List<UIElement>(_actions.Count + _elements.Count);
            for (int i = 0; i < _actions.Count; i++)
            {
                var previous = i < _previousActions.Count ? _previousActions[i] : null;
                var element = _actions[i].Draw(previous);
                if (element != null)
                {
                    elements.Add(element);
                }
            }

            for (int i = _actions.Count; i < _previousActions.Count; i++)
            {
                _previousActions[i].RemoveBindingsAndCallbacks();
            }

            foreach (var pair in _elements)
            {
                pair.Key.SetValue(RendererProperty, pair.Value);
                elements.Add(pair.Key);
            }

            foreach (var element in elements.Take(_actions.Count))
            {
                element.SetValue(RendererProperty, _currentRenderer);
            }

            _previousActions.Clear();
            _previousActions.AddRange(_actions);
            _actions.Clear();
            _elements.Clear();
            RenderedContent.ReplaceAll(elements);
        }

        /// <summary>
        /// Sets the renderer that the elements of the open draw cycle are drawn for.
        /// </summary>
        internal void SetCurrentRenderer(IRenderable renderer)
        {
            _currentRenderer = renderer;
        }

        /// <inheritdoc/>
        public void AddUIElement(UIElement element, IRenderable hitTestOwner)
        {
            Run(() => _elements.Add(new KeyValuePair<UIElement, IRenderable>(element, hitTestOwner)));
        }

        /// <inheritdoc/>
        public void DrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd) =>
            Add(GetDrawLine(options, relativeStart, relativeEnd));

        /// <inheritdoc/>
        public void DrawLines(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues) =>
            Add(GetDrawLines(options, xRelativeValues, yRelativeValues));

        /// <inheritdoc/>
        public void DrawConstantLine(RenderTargetOptions options, Orientation orientation, double relativeValue) =>
            Add(GetDrawConstantLine(options, orientation, relativeValue));

        /// <inheritdoc/>
        public void DrawConstantLine(RenderTargetOptions options, Orientation orientation, Point relativeStart, double relativeLength, double startScreenOffset, double endScreenOffset) =>
            Add(GetDrawConstantLine(options, orientation, relativeStart, relativeLength, startScreenOffset, endScreenOffset));

        /// <inheritdoc/>
        public void DrawConstantLines(RenderTargetOptions options, Orientation orientation, Buffer<double> relativeValues)
        {
            foreach (var action in GetDrawConstantLines(options, orientation, relativeValues))
            {
                Add(action);
            }
        }

        /// <inheritdoc/>
        public void DrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size screenSize) =>
            Add(GetDrawShape(options, relativePosition, shape, screenSize));

        /// <inheritdoc/>
        public void DrawShapes(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, PointShape shape, Size screenSize) =>
            Add(GetDrawShapes(options, xRelativeValues, yRelativeValues, shape, screenSize));

        /// <inheritdoc/>
        public void DrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues) =>
            Add(GetDrawArea(options, xRelativeValues, yRelativeValues));

        /// <inheritdoc/>
        public void DrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, Buffer<double> xBaselineRelativeValues, Buffer<double> yBaselineRelativeValues)
        {
            // The area runs along the values and back along the baseline, closing on itself.
            var x = xRelativeValues.Concat(xBaselineRelativeValues.Reverse()).ToBuffer();
            var y = yRelativeValues.Concat(yBaselineRelativeValues.Reverse()).ToBuffer();
            Add(GetDrawArea(options, x, y));
        }

        /// <inheritdoc/>
        public void DrawValue<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value, Point relativePosition, PointAlignment alignment, Vector offset, Size relativeBounds)
        {
            var size = Size;
            var bounds = new Size(relativeBounds.Width * size.Width, relativeBounds.Height * size.Height);
            Add(GetDrawValue(presenter, presenterArgs, value, relativePosition, alignment, offset.X, offset.Y, bounds));
        }

        /// <summary>
        /// Converts a screen position to a relative one on this target.
        /// </summary>
        public Point ScreenToRelative(Point screenPosition) => ScreenToRelativeCore(screenPosition, Size);

        /// <summary>
        /// Converts a relative position to a screen one on this target.
        /// </summary>
        public Point RelativeToScreen(Point relativePosition) => RelativeToScreenCore(relativePosition, Size);

        /// <summary>
        /// Returns a string that names the target.
        /// </summary>
        public override string ToString() => _logCategory + ": RenderedContent=" + RenderedContent.Count;

        protected abstract VectorDrawAction GetDrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd);

        protected abstract VectorDrawAction GetDrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues);

        protected abstract VectorDrawAction GetDrawLines(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues);

        protected abstract VectorDrawAction GetDrawShapes(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, PointShape shape, Size shapeSize);

        protected abstract VectorDrawAction GetDrawConstantLine(RenderTargetOptions options, Orientation orientation, double relativeValue);

        protected abstract IEnumerable<VectorDrawAction> GetDrawConstantLines(RenderTargetOptions options, Orientation orientation, Buffer<double> relativeValues);

        protected abstract VectorDrawAction GetDrawConstantLine(RenderTargetOptions options, Orientation orientation, Point relativeStart, double relativeLength, double startScreenOffset, double endScreenOffset);

        protected abstract VectorDrawAction GetDrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size shapeSize);

        protected virtual VectorDrawAction GetDrawValue<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value,
            Point relativePosition, PointAlignment alignment, double horizontalOffset, double verticalOffset, Size bounds)
        {
            return VectorDrawAction.CreateValue(presenter, presenterArgs, value, relativePosition, alignment, horizontalOffset, verticalOffset, bounds);
        }

        protected abstract Point ScreenToRelativeCore(Point screenPosition, Size size);

        protected abstract Point RelativeToScreenCore(Point relativePosition, Size size);

        private void Add(VectorDrawAction action)
        {
            if (action != null)
            {
                Run(() => _actions.Add(action));
            }
        }

        private void Run(Action draw)
        {
            // A call outside a draw cycle is drawn as a cycle of its own.
            if (InDrawCycle)
            {
                draw();
                return;
            }

            BeginDraw(null);
            draw();
            EndDraw();
        }
    }
}
