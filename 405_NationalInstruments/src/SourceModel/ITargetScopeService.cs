using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The service of an envoy that is a target scope: which items it allows under it.
    /// </summary>
    public interface ITargetScopeService
    {
    }
}
