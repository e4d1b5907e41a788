using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using System;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// Abstract base class for LabVIEW-Specific FrontPanel Designer Layout Behaviors.
   /// Types derived from this class are used by <see cref="FrontPanelDesignerContext"/> to customize its layout behavior.
   /// </summary>
   public abstract class FrontPanelDesignerLayoutBehavior : PanelDesignerLayoutBehavior
   {
      #region Private Member Variables

      /// <summary>
      /// Lazy so the abstract factory is not called from the base constructor, where a derived
      /// class is not yet fully initialized.
      /// </summary>
      private Lazy<IDesignerPlacementBehavior> _designerPlacementBehavior;

      #endregion Private Member Variables

      #region ctor

      /// <summary>
      /// Initializes a new instance of the <see cref="FrontPanelDesignerLayoutBehavior"/> class.
      /// </summary>
      protected FrontPanelDesignerLayoutBehavior()
      {
         // Only the delegate is stored here; CreateDesignerPlacementBehavior first runs on the
         // first placement-behavior query and its result is reused after that.
         _designerPlacementBehavior = new Lazy<IDesignerPlacementBehavior>(CreateDesignerPlacementBehavior);
      }
      #endregion ctor

      /// <summary>
      /// QueryService support for required services.
      /// </summary>
      /// <typeparam name="T">The service type.</typeparam>
      /// <returns>The query result.</returns>
      public override Core.QueryResult<T> QueryService<T>()
      {
         // Placement behaviour is answered here; every other service falls through to the base
         // class.
         if (typeof(T) == typeof(IDesignerPlacementBehavior))
         {
            // If the created behavior is not a T the result wraps null rather than throwing.
            return new Core.QueryResult<T>(_designerPlacementBehavior.Value as T);
         }
         else
         {
            return base.QueryService<T>();
         }
      }

      #region Protected Methods

      /// <summary>
      /// Gets an instance of the <see cref="IDesignerPlacementBehavior"/> implementation for the current designer context
      /// </summary>
      /// <returns> A concrete instance of <see cref="IDesignerPlacementBehavior"/>.</returns>
      protected abstract IDesignerPlacementBehavior CreateDesignerPlacementBehavior();

      /// <inheritdoc />
      protected override IDesignerMovementBehavior CreateDesignerMovementBehavior()
      {
         // Every front panel designer gets the panel movement behavior constructed with true
         // unless a derived type overrides this.
         return new PanelDesignerMovementBehavior(true);
      }
      #endregion Protected Methods
   }
}
