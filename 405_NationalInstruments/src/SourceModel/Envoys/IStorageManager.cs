using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Stores and finds the definitions of a project.
    /// </summary>
    public interface IStorageManager
    {
    }
}
