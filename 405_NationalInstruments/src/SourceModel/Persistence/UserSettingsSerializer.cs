using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Reads and writes the user settings of an envoy.
    /// </summary>
    public class UserSettingsSerializer
    {
    }
}
