using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A dependency on one target.
    /// </summary>
    public abstract class SimpleDependency : Dependency
    {
    }
}
