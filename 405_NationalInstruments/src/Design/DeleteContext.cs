using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the delete context the delete command hands each view model it deletes, and that
    // 309's type definition view model and 295's entry point editor make for the members they delete themselves.

    /// <summary>
    /// The view models deleted together.
    /// </summary>
    public class DeleteContext : IDeleteContext
    {
        /// <summary>Initializes a new instance of the <see cref="DeleteContext"/> class.</summary>
        /// <param name="selection">The view models deleted together.</param>
        public DeleteContext(IEnumerable<IViewModel> selection)
        {
            Selection = selection.ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IViewModel> Selection { get; }
    }
}
