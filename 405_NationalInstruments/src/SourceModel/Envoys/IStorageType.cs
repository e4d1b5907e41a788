using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A kind of storage, found by the URI scheme of its paths.
    /// </summary>
    public interface IStorageType
    {
    }
}
