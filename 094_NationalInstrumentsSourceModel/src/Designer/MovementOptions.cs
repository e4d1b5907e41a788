using System.Linq;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// The type of movement and reparenting allowed on the node. The directions are flags: the make-space
    /// code tests the allowed directions for each of them.
    /// </summary>
    [System.Flags]
    public enum MovementDirection
    {
        /// <summary>
        /// Node can be moved both horizontally and vertically.
        /// </summary>
        Any = Horizontal | Vertical,

        /// <summary>
        /// Node can only be moved horizontally.
        /// </summary>
        Horizontal = 1,

        /// <summary>
        /// Node can only be moved vertically.
        /// </summary>
        Vertical = 2,

        /// <summary>
        /// Node can't be moved. Reparenting may be allowed.
        /// </summary>
        None = 0
    }

    /// <summary>
    /// A class that exports options for describing how a node can be moved.
    /// </summary>
    public class MovementOptions
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MovementOptions"/> class.
        /// </summary>
        public MovementOptions()
        {
            // The defaults allow everything: free movement and both kinds of reparenting.
            MovementDirection = MovementDirection.Any;
            AllowInteractiveReparenting = true;
            // Manual reparenting is separate from the interactive flag, so a node can deny drag
            // reparenting and still allow it at model level.
            AllowManualReparenting = true;
        }

        /// <summary>
        /// Gets or sets the direction the node is allowed to move.
        /// </summary>
        public MovementDirection MovementDirection { get; set; }

        /// <summary>
        /// Gets or sets whether the node is allowed to be moved inside or out of its current parent
        /// via interactive editing. This includes dragging the node into a new location or removing
        /// it from the current parent. This does not affect swapping operations or moving
        /// the parent node itself.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reparenting", Justification = "TODO")]
        public bool AllowInteractiveReparenting { get; set; }

        /// <summary>
        /// Gets or sets whether to allow model level reparenting of the node.
        /// This check does not affect editing permissions owned by the parenting node.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reparenting", Justification = "TODO")]
        public bool AllowManualReparenting { get; set; }
    }
}
