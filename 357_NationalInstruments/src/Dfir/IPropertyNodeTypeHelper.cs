/*
 * Obsolete per-type property node helper: it says whether it handles a type, lists that type's
 * filters (optionally all of them), and gives the type's default filter.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    [Obsolete("2020-07-06: IPropertyNodeTypeHelper is obsolete. Use IPropertyNodeTypeBehavior instead.")]
    public interface IPropertyNodeTypeHelper
    {
        bool HandlesType(ValriTor type);

        IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters = false);

        IPropertyNodeFilter GetDefaultFilter(ValriTor type);
    }
}
