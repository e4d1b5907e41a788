/*
 * Exposes a read-only sequence of Type objects that an implementer lists as excluded.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.VI.SourceModel
{
    public interface IExcludeTypeFromCluster
    {
        IEnumerable<Type> ExcludedTypes
        {
            get;
        }
    }
}
