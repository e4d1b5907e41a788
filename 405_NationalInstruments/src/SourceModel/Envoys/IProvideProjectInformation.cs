using System.Collections.Generic;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): exported by the parts that keep files beside a project's file (the search
    // index caches of 334).

    /// <summary>Tells which files go with a project's file.</summary>
    public interface IProvideProjectInformation
    {
        /// <summary>Gets the extensions of the files kept beside a project's file (its name plus the extension).</summary>
        /// <param name="host">The host providing the required services.</param>
        /// <returns>The extensions.</returns>
        IList<string> GetProjectExtensions(ICompositionHost host);
    }
}
