using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Filters the transaction items a rule handles to those of elements of type <typeparamref name="T"/>.
    /// </summary>
    public abstract class InstanceRuleFilter<T>
    {
    }
}
