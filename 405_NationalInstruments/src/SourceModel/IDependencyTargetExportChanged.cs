using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An observer of a dependency target's exports.
    /// </summary>
    public interface IDependencyTargetExportChanged
    {
    }
}
