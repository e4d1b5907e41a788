using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy that was added for a file, and the result of loading its definition.
    /// </summary>
    public class EnvoyAndLoadResult
    {
    }
}
