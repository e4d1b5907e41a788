using System.Collections.Generic;
using NationalInstruments.Core;

// Written new (declared in no part): what a file type says about where files of it may be created; the file type manager's
// infos provide it (QueryService on an IFileTypeInfo), read from the CreationDisallowedForModelDefinitionTypes metadata
// that CreationDisallowedForModelDefinitionTypeAttribute writes.
namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The creation rules of a file type.
    /// </summary>
    public interface ICreateFileTypeInfo
    {
        /// <summary>Gets the model definition types under which files of the type may not be created (a component's
        /// members, say), empty when none is named.</summary>
        IEnumerable<BindingKeyword> CreationDisallowedForModelDefinitionTypes { get; }
    }
}
