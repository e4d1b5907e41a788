using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// A dependency on a target found by its qualified name.
    /// </summary>
    public interface IQualifiedDependency
    {
    }
}
