using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// The service of an envoy that is a scope of qualified names.
    /// </summary>
    public interface IQualifiedScopeService
    {
    }
}
