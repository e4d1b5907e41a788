using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Describes a set of information adorners to be added to a visual.
    /// </summary>
    public class AdornerSet
    {
        /// <summary>
        /// Add an InformationAdornerSet to the AdornerSet.
        /// </summary>
        /// <param name="adornerSet">The informationAdornerSet to add.</param>
        public void Add(InformationAdornerSet adornerSet)
        {
            // Nothing checks for duplicates, so a set added twice gets every zoom, add, remove and
            // dispose call twice.
            _adornerSets.Add(adornerSet);
        }

        /// <summary>
        /// Set the zoom level on all InformationAdornerSets.
        /// </summary>
        /// <param name="zoomLevel">The zoom level.</param>
        public void Zoom(double zoomLevel)
        {
            // Every set is given the same zoom level, in the order the sets were added.
            foreach (var adornerSet in _adornerSets)
            {
                adornerSet.Zoom(zoomLevel);
            }
        }

        /// <summary>
        /// Add all adorners to the visual.
        /// </summary>
        /// <param name="visual">The visual to receive adorners.</param>
        public void AddAdornersToVisual(FrameworkElement visual)
        {
            // A null visual is ignored, so the sets never receive null.
            if (visual != null)
            {
                foreach (var adornerSet in _adornerSets)
                {
                    adornerSet.AddAdornersToVisual(visual);
                }
            }
        }

        /// <summary>
        /// Remove all adorners from the visual.
        /// </summary>
        /// <param name="visual">The visual from which adorners should be removed.</param>
        public void RemoveAdornersFromVisual(FrameworkElement visual)
        {
            // A null visual is ignored here too, matching AddAdornersToVisual.
            if (visual != null)
            {
                foreach (var adornerSet in _adornerSets)
                {
                    adornerSet.RemoveAdornersFromVisual(visual);
                }
            }
        }

        /// <summary>
        /// Perform actions based on the disposal of the owner diagram model ViewModel.
        /// </summary>
        public void OnOwnerDispose()
        {
            // Only forwards the owner's disposal to each set. The list is not cleared, so the sets
            // are still held afterwards.
            foreach (var adornerSet in _adornerSets)
            {
                adornerSet.OnOwnerDispose();
            }
        }

        /// <summary>
        /// Insertion order is kept, and every operation visits the sets in that order.
        /// </summary>
        private readonly List<InformationAdornerSet> _adornerSets = new List<InformationAdornerSet>();
    }
}
