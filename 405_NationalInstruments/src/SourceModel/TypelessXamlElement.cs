using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A XAML element built without its CLR type.
    /// </summary>
    public class TypelessXamlElement
    {
    }
}
