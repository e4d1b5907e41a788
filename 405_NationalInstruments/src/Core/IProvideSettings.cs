using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides settings of the application.
    /// </summary>
    public interface IProvideSettings
    {
    }
}
