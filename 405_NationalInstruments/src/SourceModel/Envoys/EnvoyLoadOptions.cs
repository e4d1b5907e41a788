using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Options of loading an envoy's definition.
    /// </summary>
    public class EnvoyLoadOptions
    {
    }
}
