using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The border nodes of a structure that sit on one side against the same nested diagram(s): the set whose
    /// members must not overlap one another (see <see cref="ViewElementOverlapHelper"/>).
    /// </summary>
    public interface IBorderNodeGrouping : IEnumerable<BorderNode>
    {
        /// <summary>Gets the side the group's border nodes are docked on.</summary>
        BorderNodeDocking Docking { get; }

        /// <summary>Gets the structure that owns the group's border nodes.</summary>
        Structure Structure { get; }

        /// <summary>Gets the nested diagrams the group's border nodes sit against (at least one where the structure has any).</summary>
        IEnumerable<NestedDiagram> NestedDiagrams { get; }
    }
}
