using System;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// How a designer lays out its selection: its services are the designer's alignment, distribution, movement,
    /// resize and z-order behaviors (<see cref="IDesignerAlignmentBehavior"/>, ...).
    /// </summary>
    public interface IDesignerLayoutBehavior : IQueryService
    {
    }

    /// <summary>
    /// The layout behavior of a designer: each of its behaviors is made once, when first asked for, by the
    /// overridable factory methods (a panel designer, say, makes behaviors that defer to the layout of each control's
    /// container).
    /// </summary>
    public class DesignerLayoutBehavior : IDesignerLayoutBehavior
    {
        private readonly Lazy<IDesignerAlignmentBehavior> _alignment;
        private readonly Lazy<IDesignerDistributionBehavior> _distribution;
        private readonly Lazy<IDesignerMovementBehavior> _movement;
        private readonly Lazy<IDesignerResizeBehavior> _resize;
        private readonly Lazy<IDesignerZOrderBehavior> _zOrder;

        /// <summary>Initializes a new instance of the <see cref="DesignerLayoutBehavior"/> class.</summary>
        public DesignerLayoutBehavior()
        {
            _alignment = new Lazy<IDesignerAlignmentBehavior>(CreateDesignerAlignmentBehavior);
            _distribution = new Lazy<IDesignerDistributionBehavior>(CreateDesignerDistributionBehavior);
            _movement = new Lazy<IDesignerMovementBehavior>(CreateDesignerMovementBehavior);
            _resize = new Lazy<IDesignerResizeBehavior>(CreateDesignerResizeBehavior);
            _zOrder = new Lazy<IDesignerZOrderBehavior>(CreateDesignerZOrderBehavior);
        }

        /// <inheritdoc />
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            object service = typeof(T) == typeof(IDesignerAlignmentBehavior) ? _alignment.Value
                : typeof(T) == typeof(IDesignerDistributionBehavior) ? _distribution.Value
                : typeof(T) == typeof(IDesignerMovementBehavior) ? _movement.Value
                : typeof(T) == typeof(IDesignerResizeBehavior) ? _resize.Value
                : typeof(T) == typeof(IDesignerZOrderBehavior) ? (object)_zOrder.Value
                : this as T;
            return new QueryResult<T>(service as T);
        }

        /// <summary>Makes the alignment behavior.</summary>
        protected virtual IDesignerAlignmentBehavior CreateDesignerAlignmentBehavior() => new DesignerAlignmentBehavior();

        /// <summary>Makes the distribution behavior.</summary>
        protected virtual IDesignerDistributionBehavior CreateDesignerDistributionBehavior() => new DesignerDistributionBehavior();

        /// <summary>Makes the movement behavior.</summary>
        protected virtual IDesignerMovementBehavior CreateDesignerMovementBehavior() => new DesignerMovementBehavior();

        /// <summary>Makes the resize behavior.</summary>
        protected virtual IDesignerResizeBehavior CreateDesignerResizeBehavior() => new DesignerResizeBehavior();

        /// <summary>Makes the z-order behavior.</summary>
        protected virtual IDesignerZOrderBehavior CreateDesignerZOrderBehavior() => new DesignerZOrderBehavior();
    }
}
