using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The envoys linked to a definition changed.
    /// </summary>
    public class LinkedEnvoysChangedEventArgs : EventArgs
    {
    }
}
