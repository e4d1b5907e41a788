using System.Collections.Generic;

namespace NationalInstruments.Design
{
    /// <summary>
    /// When a designer parent takes the elements dragged over it.
    /// </summary>
    public enum ReparentingStyle
    {
        /// <summary>The parent takes no elements.</summary>
        Disabled,

        /// <summary>The parent takes the elements as they are dragged over it.</summary>
        Interactive,

        /// <summary>The parent takes the elements only when they are dropped on it.</summary>
        OnDrop,

        /// <summary>The parent takes the elements in the way the designer prefers.</summary>
        PreferredStyle,

        /// <summary>The parent holds the elements in its content (a cluster) and takes them as they are dragged over it.</summary>
        ContentControl,

        // The names the parents of later parts answer (309's constants and type definitions, 341's system diagram, 351's
        // references, 362's list boxes and arrays); the movement helper tells only Disabled apart.
        VisualAndModel,
        DripFocus,
        Lists,
        OneChild,
        MoveEach,
        DropOnHardware,
        RepositionToClosestFreePoint,
        GridPreserved,
        Forceful,
        NoMoveOrResize,
        Attached,
        Copy,
        ReparentOnCanAdd,
        DuplicateItems,
        // 219's HTML layout panel, cluster and flexible layouts (in-process values, as above).
        Exact,
        StackLayout,
        Custom
    }

    /// <summary>
    /// A view model whose element holds other elements, into which and out of which a <see cref="MovementHelper"/>
    /// moves elements.
    /// </summary>
    public interface IDesignerParent
    {
        /// <summary>Gets when the parent takes the elements dragged over it.</summary>
        ReparentingStyle ReparentingStyle { get; }

        /// <summary>Gets whether the parent may take the elements.</summary>
        bool CanAddChildren(IEnumerable<ReparentingInformation> infos);

        /// <summary>Gets whether the elements may leave the parent.</summary>
        bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos);

        /// <summary>Adds the elements to the parent.</summary>
        void AddChildren(IEnumerable<ReparentingInformation> infos);

        /// <summary>Takes the elements out of the parent.</summary>
        void RemoveChildren(IEnumerable<ReparentingInformation> infos);

        /// <summary>Tells the parent that its moved elements have new positions.</summary>
        void UpdatePositions(IEnumerable<ReparentingInformation> infos);

        /// <summary>Tells the parent that the elements are placed for good (the movement finished).</summary>
        void FinishPlacement(IEnumerable<ReparentingInformation> infos);
    }
}
