using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A dependency as stored in a cache: the target's name and the signature it had.
    /// </summary>
    public class CachedDependency
    {
    }
}
