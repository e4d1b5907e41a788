using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Stores the files an envoy references.
    /// </summary>
    public interface IReferencedFileStorageHelper
    {
    }
}
