using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Stores definitions under pseudo paths of a scheme.
    /// </summary>
    public abstract class PseudoPathStorageManager : IStorageManager
    {
    }
}
