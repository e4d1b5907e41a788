using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The schema of an XML namespace of the files.
    /// </summary>
    public interface INamespaceSchemaInfo
    {
    }
}
