using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A source file held loaded while the lock is held.
    /// </summary>
    public interface ILockedSourceFile : IDisposable
    {
    }
}
