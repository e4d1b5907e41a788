using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Stores definitions in files of the file system.
    /// </summary>
    public class FileStorageManager : IStorageManager
    {
    }
}
