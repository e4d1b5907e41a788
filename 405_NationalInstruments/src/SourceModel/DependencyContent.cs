using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The content of a dependency source: its dependencies.
    /// </summary>
    public abstract class DependencyContent
    {
    }
}
