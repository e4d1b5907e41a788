using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// Options of resolving dependencies.
    /// </summary>
    public class ResolveOptions
    {
    }
}
