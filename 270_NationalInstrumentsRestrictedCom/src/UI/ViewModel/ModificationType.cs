using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel
{
    #region Enums

    /// <summary>
    /// The enum to represent users' modification type in the current compare system.
    /// </summary>
    public enum ModificationType
    {
        /// <summary>
        /// This enum represents no modification between two CompareItem.
        /// </summary>
        None,
        /// <summary>
        /// This enum represents a modification that a new item is added into the second version.
        /// </summary>
        Added,
        /// <summary>
        /// This enum represents a modification that an item is deleted from the first version or 
        /// its copy is added into the second version.
        /// </summary>
        Deleted,
        /// <summary>
        /// This enum represents that an item of user interests has been modified.
        /// </summary>
        ContainsModifiedElement,
        /// <summary>
        /// This enum represents a modification that a new case has been added into the second version of a 
        /// stacked structure.
        /// </summary>
        StackedStructureUserSelectorAdded,
        /// <summary>
        /// This enum represents a modification that a new case has been deleted from the second version of a 
        /// stacked structure.
        /// </summary>
        StackedStructureUserSelectorDeleted,
        /// <summary>
        /// This enum represents a case (nested diagram) of a stacked structure that stands only in the second version.
        /// </summary>
        NestedDiagramAdded,
        /// <summary>
        /// This enum represents a case (nested diagram) of a stacked structure that stands only in the first version.
        /// </summary>
        NestedDiagramDeleted
    }

    #endregion
}
