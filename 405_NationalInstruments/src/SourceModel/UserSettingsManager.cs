using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Holds the user settings of an envoy.
    /// </summary>
    public class UserSettingsManager
    {
    }
}
