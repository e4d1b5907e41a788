/*
 * Wraps one vector render target so that it draws only the items that belong to a single graph
 * layer position. Each draw call reads the item's layer position, either from the render options
 * setting or from the LayeredGraph position attached to an element or value presenter. If the item
 * has no position, DefaultPosition is used instead. The call is forwarded to the wrapped target
 * only when that position matches the one given at construction. Size, owner and anti-aliasing
 * pass straight through, and the deferred-draw calls are forwarded only when the wrapped target
 * supports them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class LayeredVectorRenderTarget : IVectorRenderTarget, IDeferredRenderTarget
    {
        /// <summary>
        /// Receives every call whose layer position matches _position.
        /// </summary>
        private readonly IVectorRenderTarget _target;
        /// <summary>
        /// This is the same object as _target when it also implements IDeferredRenderTarget, and
        /// null otherwise; the deferred members check for null.
        /// </summary>
        private readonly IDeferredRenderTarget _deferredTarget;
        /// <summary>
        /// The layer this wrapper accepts; it is fixed for the wrapper's lifetime.
        /// </summary>
        private readonly GraphLayerPosition _position;

        public LayeredVectorRenderTarget(IVectorRenderTarget target, GraphLayerPosition position)
        {
            _target = target;
            _deferredTarget = target as IDeferredRenderTarget;
            _position = position;
        }
        #region publics

        /// <summary>
        /// The position assumed for items that carry no layer position of their own. If it is never
        /// set, it keeps the enum's default value, which then decides whether unmarked items are
        /// drawn.
        /// </summary>
        public GraphLayerPosition DefaultPosition { get; set; }

        public CollectionContainer RenderedContentContainer
        {
            // Casts the wrapped target with AssertType to VectorRenderTargetBase to reach its
            // container.
            get { return _target.AssertType<VectorRenderTargetBase>().RenderedContentContainer; }
        }

        public Type UnderlyingTargetType
        {
            // Reports the wrapped target's runtime type, which this wrapper's own type hides.
            get { return _target.GetType(); }
        }
        #endregion

        #region explicits
        Size IRenderTarget.Size
        {
            // Size, owner and anti-aliasing describe the shared surface, so they pass through
            // regardless of layer.
            get { return _target.Size; }
        }

        Control IRenderTarget.Owner
        {
            get { return _target.Owner; }
        }

        bool IRenderTarget.IsAntiAliased
        {
            get { return _target.IsAntiAliased; }
        }

        void IRenderTarget.DrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd)
        {
            // Every draw method follows this pattern: when the options name a different layer, the
            // call is dropped without anything being queued or reported.
            if (IsTargetPosition(options))
            {
                _target.DrawLine(options, relativeStart, relativeEnd);
            }
        }

        void IRenderTarget.DrawLines(RenderTargetOptions options,
            DataInfrastructure.Buffer<double> xRelativeValues, DataInfrastructure.Buffer<double> yRelativeValues)
        {
            if (IsTargetPosition(options))
            {
                _target.DrawLines(options, xRelativeValues, yRelativeValues);
            }
        }

        void IRenderTarget.DrawConstantLine(RenderTargetOptions options, Orientation orientation,
            double relativeValue)
        {
            if (IsTargetPosition(options))
            {
                _target.DrawConstantLine(options, orientation, relativeValue);
            }
        }

        void IRenderTarget.DrawConstantLines(RenderTargetOptions options, Orientation orientation,
            DataInfrastructure.Buffer<double> relativeValues)
        {
            if (IsTargetPosition(options))
            {
                _target.DrawConstantLines(options, orientation, relativeValues);
            }
        }

        void IRenderTarget.DrawConstantLine(RenderTargetOptions options, Orientation orientation,
            Point relativeStart, double relativeLength, double startScreenOffset, double endScreenOffset)
        {
            if (IsTargetPosition(options))
            {
                _target.DrawConstantLine(options, orientation, relativeStart, relativeLength, startScreenOffset, endScreenOffset);
            }
        }

        void IRenderTarget.DrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size screenSize)
        {
            if (IsTargetPosition(options))
            {
                _target.DrawShape(options, relativePosition, shape, screenSize);
            }
        }

        void IRenderTarget.DrawShapes(RenderTargetOptions options, DataInfrastructure.Buffer<double> xRelativeValues,
            DataInfrastructure.Buffer<double> yRelativeValues, PointShape shape, Size screenSize)
        {
            if (IsTargetPosition(options))
            {
                _target.DrawShapes(options, xRelativeValues, yRelativeValues, shape, screenSize);
            }
        }

        void IRenderTarget.DrawArea(RenderTargetOptions options, DataInfrastructure.Buffer<double> xRelativeValues, DataInfrastructure.Buffer<double> yRelativeValues)
        {
            if (IsTargetPosition(options))
            {
                _target.DrawArea(options, xRelativeValues, yRelativeValues);
            }
        }

        void IRenderTarget.DrawArea(RenderTargetOptions options, DataInfrastructure.Buffer<double> xRelativeValues, DataInfrastructure.Buffer<double> yRelativeValues,
            DataInfrastructure.Buffer<double> xBaselineRelativeValues, DataInfrastructure.Buffer<double> yBaselineRelativeValues)
        {
            if (IsTargetPosition(options))
            {
                _target.DrawArea(options, xRelativeValues, yRelativeValues, xBaselineRelativeValues, yBaselineRelativeValues);
            }
        }

        void IRenderTarget.DrawValue<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value, Point relativePosition, PointAlignment alignment,
            Vector offset, Size relativeBounds)
        {
            // A value presenter carries its layer in the attached LayeredGraph position, not in
            // render options.
            if (IsTargetPosition(presenter))
            {
                _target.DrawValue(presenter, presenterArgs, value, relativePosition, alignment, offset, relativeBounds);
            }
        }

        public void AddUIElement(UIElement element, IRenderable hitTestOwner)
        {
            // Elements are filtered the same way through their attached position, and a rejected
            // element is not added anywhere.
            if (IsTargetPosition(element))
            {
                _target.AddUIElement(element, hitTestOwner);
            }
        }
        #endregion

        #region IDeferredRenderTarget implementation

        void IDeferredRenderTarget.BeginDraw(PhosphorEffect phosphorEffect)
        {
            // Does nothing when the wrapped target does not defer drawing.
            _deferredTarget?.BeginDraw(phosphorEffect);
        }

        void IDeferredRenderTarget.EndDraw()
        {
            _deferredTarget?.EndDraw();
        }

        bool IDeferredRenderTarget.InDrawCycle
        {
            // A target without deferral counts as always being in a draw cycle.
            get { return _deferredTarget == null || _deferredTarget.InDrawCycle; }
        }
        #endregion

        public override string ToString()
        {
            // Delegates so that the wrapper prints as the target it wraps.
            return _target.ToString();
        }

        private bool IsTargetPosition(RenderTargetOptions options)
        {
            // The setting is nullable, and null means the options name no layer.
            return IsTargetPosition(options.GetSetting<GraphLayerPosition?>(RenderTargetOptionsSetting.GraphLayerPosition));
        }

        private bool IsTargetPosition(DependencyObject item)
        {
            return IsTargetPosition(LayeredGraph.GetPosition(item));
        }

        private bool IsTargetPosition(GraphLayerPosition? position)
        {
            // For example, when _position equals DefaultPosition, an item with no position is
            // drawn and an item set to any other position is skipped; when the two differ,
            // unmarked items are skipped.
            return (position ?? DefaultPosition) == _position;
        }
    }
}
