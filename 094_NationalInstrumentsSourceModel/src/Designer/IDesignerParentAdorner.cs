using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Can be implemented by the adorner to reposition its children without invalidating the entire display area
    /// as is done by designerEditControl.UpdateAdornerLayout.
    /// </summary>
    public interface IDesignerParentAdorner
    {
        /// <summary>
        /// Contrary to designerEditControl.UpdateAdornerLayout, this method doesn't make a call on all the adorners,
        /// but looks if the adorner is valid for that selection. This method should make sure that the children added
        /// with IProvideParentAdorners get repositioned.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]        
        void UpdatePositions(IEnumerable<ReparentingInformation> infos);
    }
}
