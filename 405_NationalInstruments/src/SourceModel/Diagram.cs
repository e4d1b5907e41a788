using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A diagram: nodes and the wires between them. Diagrams nest (a structure's nested diagrams lie in the diagram of
    /// the structure).
    /// </summary>
    public abstract partial class Diagram : Wireable
    {
        /// <summary>Gets the outermost diagram that holds this one (this diagram when it is in no other).</summary>
        public Diagram FindRootDiagram()
        {
            return GetSelfAndAncestors().OfType<Diagram>().Last();
        }

        /// <summary>
        /// Gets the diagrams on the way from this diagram to another: this diagram, the diagrams that hold it up to the
        /// innermost one that also holds the other, then down to the other.
        /// </summary>
        public List<Diagram> GetPathToDiagram(Diagram diagram)
        {
            var up = GetSelfAndAncestors().OfType<Diagram>().ToList();
            var down = diagram.GetSelfAndAncestors().OfType<Diagram>().ToList();
            var common = up.FirstOrDefault(down.Contains);
            var path = common == null ? up : up.TakeWhile(d => d != common).Concat(new[] { common }).ToList();
            if (common != null)
            {
                path.AddRange(down.TakeWhile(d => d != common).Reverse());
            }
            return path;
        }
    }
}
