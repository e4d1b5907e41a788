using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Describes behavior of hosts supporting children reparenting.
    /// </summary>
    public interface IDesignerParent
    {
        /// <summary>
        /// ReparentingStyle supported by the parent.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reparenting", Justification = "TODO")]
        ReparentingStyle ReparentingStyle { get; }        
        
        /// <summary>
        /// Can children be reparented to - added.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]
        bool CanAddChildren(IEnumerable<ReparentingInformation> infos);
        
        /// <summary>
        /// Can children be reparented from - removed.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]
        bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos);
        
        /// <summary>
        /// Temporarily add children to the parent. This method also updates the children positions
        /// and sets them visible.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]
        void AddChildren(IEnumerable<ReparentingInformation> infos);
        
        /// <summary>
        /// Remove children added with AddChildren.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]
        void RemoveChildren(IEnumerable<ReparentingInformation> infos);
        
        /// <summary>
        /// Update positions of any children added using AddChildren. This is called much more often than
        /// AddChildren.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]
        void UpdatePositions(IEnumerable<ReparentingInformation> infos);
        
        /// <summary>
        /// Perform any operations to finalize placement where additional work needs to be done with the temporary children.
        /// Each ReparentingInformation contains an InstructionType. The action the parent receives depends on this instruction.
        /// If an additional change block is necessary, it should be created by this method.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]
        void FinishPlacement(IEnumerable<ReparentingInformation> infos);
    }
}
