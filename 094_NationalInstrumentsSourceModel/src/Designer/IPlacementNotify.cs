using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Describes a <see cref="ISelectableSubItems"/> that wants to be notified when it's going through a placement action.
    /// </summary>
    public interface IPlacementNotify
    {        
        /// <summary>
        /// Gets called when the element is dropped.
        /// </summary>
        /// <param name="args">Specifies the elements that were dropped.</param>
        void Placed(PlacementReleaseEventArgs args);
    }
}
