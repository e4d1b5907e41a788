using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// Options of loading the nested envoy managers.
    /// </summary>
    public class LoadNestedEnvoyManagersOptions
    {
    }
}
