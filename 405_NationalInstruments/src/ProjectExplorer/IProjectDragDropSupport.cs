using System.Windows;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer
{
    // Written new (declared in no part of this generation; 090's IProjectDragDropSupport and
    // ProjectItemDragDropDefaultService are the older generation's): the drag support of a project item, an envoy service
    // (206's cache lists the envoy service factories that provide it). The data pane's items (288) drag through it: an
    // item can be dragged when one of its envoy's drag services says so, and each of those services puts its data on the
    // drag's data object.

    /// <summary>
    /// Lets a project item be dragged.
    /// </summary>
    public interface IProjectDragDropSupport
    {
        /// <summary>Gets whether the item can be dragged.</summary>
        /// <returns>Whether it can.</returns>
        bool CanDrag();

        /// <summary>Puts the item's data on the data object of a drag that starts.</summary>
        /// <param name="dragData">The data object of the drag.</param>
        void OnDrag(IDataObject dragData);
    }

    /// <summary>
    /// The default drag support of a project item: it can be dragged and adds no data of its own; derived services add
    /// theirs in <see cref="OnDrag"/>.
    /// </summary>
    public class ProjectItemDragDropDefaultService : EnvoyService, IProjectDragDropSupport
    {
        /// <inheritdoc />
        public virtual bool CanDrag() => true;

        /// <inheritdoc />
        public virtual void OnDrag(IDataObject dragData)
        {
        }
    }
}
