using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// A token of the revision of a cached file.
    /// </summary>
    public class RevisionToken
    {
    }
}
