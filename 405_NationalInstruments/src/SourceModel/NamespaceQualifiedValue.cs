using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A value qualified by an XML namespace.
    /// </summary>
    public abstract class NamespaceQualifiedValue
    {
    }
}
