using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// How a new envoy is created: its model definition type, its file, the envoy it duplicates.
    /// </summary>
    public class EnvoyCreateInfo
    {
    }
}
