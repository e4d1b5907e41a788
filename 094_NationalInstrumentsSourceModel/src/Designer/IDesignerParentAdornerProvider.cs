using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Windows.Documents;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Describes behavior of an adorner that wants to add its feedback when adding temporary children.
    /// </summary>
    public interface IDesignerParentAdornerProvider
    {
        /// <summary>
        /// Should or should not paint a highlight rectangle on this adorner.
        /// </summary>
        bool ShowHighlightRect { get; }

        /// <summary>
        /// The adorners that are displayed on top of the selected elements,
        /// draggedList will contain the hover adorner.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]        
        IEnumerable<Adorner> GetDragOverAdorners(IEnumerable<ReparentingInformation> infos);
        
        /// <summary>
        /// The adorners that are displayed because of bounds change,
        /// dragged adorners won't be added because of this method.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]        
        IEnumerable<Adorner> GetBoundsChangeAdorners(IEnumerable<ReparentingInformation> infos);
    }
}
