/*
 * Base for classes that keep one adorner over a data viewer: a subclass overrides CreateAdorner,
 * and ReplaceAdorner swaps the adorner this manager added earlier for a new one. Row and width
 * measurements are passed to BehaviorHelpers with the same behavior.
 */
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    public class RectsAdornerManager
    {
        private Adorner _adorner;

        public RectsAdornerManager(SctDataViewerBehavior behavior)
        {
            Behavior = behavior;
        }

        protected SctDataViewerBehavior Behavior { get; }

        /// <summary>
        /// Returning null, as the base does, leaves no adorner once ReplaceAdorner removes the old
        /// one.
        /// </summary>
        protected virtual Adorner CreateAdorner() => null;
        protected DataViewer DataViewer => Behavior.DataViewer;
        protected SctGroupViewModel SctGroupViewModel => Behavior.SctGroupViewModel;

        protected void ReplaceAdorner()
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(DataViewer);
            if(adornerLayer == null)
                // Adorner can be disconnected from the visual tree while we are still hovering.
                return;
            // The old adorner comes out before the new one is created, so repeated hovers do not
            // stack adorners.
            if (_adorner != null)
                adornerLayer.Remove(_adorner);
            _adorner = CreateAdorner();
            if (_adorner != null)
                adornerLayer.Add(_adorner);
        }

        protected Rect RowBounds(int rowIndex, bool includeFrozenColumns)
        {
            return BehaviorHelpers.RowBounds(Behavior, rowIndex, includeFrozenColumns);
        }

        protected double CalculateRowWidth()
        {
            return BehaviorHelpers.CalculateRowWidth(Behavior);
        }

        protected double CalculateFrozenColumnWidth()
        {
            return BehaviorHelpers.CalculateFrozenColumnWidth(Behavior);
        }
    }
}
