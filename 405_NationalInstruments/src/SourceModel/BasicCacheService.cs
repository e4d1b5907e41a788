using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A service that caches what it computes from its envoy's definition, and validates the cache against the definition's dependencies.
    /// </summary>
    public abstract class BasicCacheService : Envoys.EnvoyService
    {
    }
}
