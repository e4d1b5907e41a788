/*
 * Supplies a VIDesignerPlacementBehavior as the IDesignerPlacementBehavior service of the
 * diagram's wire layout behavior and forwards every other service query to the base class. The
 * placement behavior is built once, on the first query for it, through an overridable factory
 * method.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    internal class VIDiagramDesignerLayoutBehavior : WireDesignerLayoutBehavior
    {
        private Lazy<IDesignerPlacementBehavior> _designerPlacementBehavior;

        public VIDiagramDesignerLayoutBehavior()
        {
            // The factory runs on the first use of Value rather than here, so an override in a
            // derived class does not run during base construction.
            _designerPlacementBehavior = new Lazy<IDesignerPlacementBehavior>(CreateDesignerPlacementBehavior);
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IDesignerPlacementBehavior))
            {
                // Every query for this service type returns the same lazily created instance.
                return new QueryResult<T>(_designerPlacementBehavior.Value as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        /// Creates an instance of <see cref="VIDesignerPlacementBehavior"/>.
        /// </summary>
        /// <returns> A new instance of <see cref="VIDesignerPlacementBehavior"/>.</returns>
        protected virtual IDesignerPlacementBehavior CreateDesignerPlacementBehavior()
        {
            return new VIDesignerPlacementBehavior();
        }
    }
}
