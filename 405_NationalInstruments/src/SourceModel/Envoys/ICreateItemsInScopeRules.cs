using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The rules of which items may be created in a scope.
    /// </summary>
    public interface ICreateItemsInScopeRules
    {
    }
}
