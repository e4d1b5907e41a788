using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    /// <summary>
    /// Types that are paths in an directed graph typically have an <see cref="IPath{TActor}"/> implementation as well.
    /// </summary>
    /// <typeparam name="TActor">Actor type</typeparam>
    public interface IPath<TActor>
    {

        /// <summary>
        /// Ordered list of actors, settable so the whole path can be swapped.
        /// </summary>
        IList<TActor> Path { get; set; }

    }
}
