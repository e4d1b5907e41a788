using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Renames type definitions in components.
    /// </summary>
    public class TypedefInComponentRenameMutation
    {
    }
}
