using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Decides which envoys an envoy owns.
    /// </summary>
    public interface IEnvoyOwnershipService
    {
    }
}
