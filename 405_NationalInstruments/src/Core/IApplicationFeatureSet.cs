using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The features of the application the model runs in (the application hands it in).
    /// </summary>
    public interface IApplicationFeatureSet
    {
        /// <summary>Gets whether content of a file that is not understood is kept rather than refused.</summary>
        bool AllowParsingOfUnknownElementsAndProperties { get; }

        /// <summary>Gets the identifier of the application, written into the files it saves.</summary>
        string ApplicationNameIdentifier { get; }

        /// <summary>
        /// Gets the envoys linked to an envoy in which the application edits its item, preferred first.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The envoys.</returns>
        IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy);

        /// <summary>Gets how the application lays out the nodes of its diagrams.</summary>
        NodeLayoutStrategy NodeLayoutStrategy { get; }
    }
}
