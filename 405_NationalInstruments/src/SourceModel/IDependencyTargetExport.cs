using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The exports of a dependency target, which its dependents observe.
    /// </summary>
    public interface IDependencyTargetExport
    {
    }
}
