using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What changed in the exports of a dependency target.
    /// </summary>
    public class ExportsChangedData
    {
    }
}
