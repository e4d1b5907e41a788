using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): what a view model's Delete is told of the delete it is part of (309's type
    // definition members, 295's entry points and 341's system document view models delete through it).

    /// <summary>
    /// A delete of the selection of a designer: the view models deleted together.
    /// </summary>
    public interface IDeleteContext
    {
        /// <summary>Gets the view models deleted together.</summary>
        IEnumerable<IViewModel> Selection { get; }
    }
}
