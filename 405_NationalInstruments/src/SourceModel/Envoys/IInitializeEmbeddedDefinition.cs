using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A definition that initializes itself when it is embedded in an envoy.
    /// </summary>
    public interface IInitializeEmbeddedDefinition
    {
    }
}
