using System.Collections.Generic;
using NationalInstruments.Dfir;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// Methods performing node neutral operations.
    /// </summary>
    public interface IDfirOperations
    {
        /// <summary>
        /// Expands the <see cref="AndPrimitive"/> to the given number of inputs using a tree pattern.
        /// </summary>
        /// <param name="node">AndPrimitive to recursively expand into many ands.</param>
        /// <param name="numberOfInputs">Number of wires to generate.</param>
        IList<Terminal> ExpandToManyAnds(AndPrimitive node, int numberOfInputs);
    }
}
