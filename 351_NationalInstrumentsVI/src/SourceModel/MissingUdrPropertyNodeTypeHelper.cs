using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Property node type helper for when you don't have any of your udrs to work with.
    /// Typically you will end up in this scenario if you do not have LabVIEW Wrapper for C#
    /// installed, but .NET Open Source Property Node DFIR nodes & VIs are present in the project.
    /// </summary>
    [Obsolete("2020-07-06: " + nameof(MissingUdrPropertyNodeTypeHelper) + " is obsolete. Use " + nameof(MissingUdrPropertyNodeTypeBehavior) + " instead.")]
    internal sealed class MissingUdrPropertyNodeTypeHelper : IPropertyNodeTypeHelper
    {
        /// <summary>
        /// This helper has no state, so a single shared instance serves every caller.
        /// </summary>
        public static readonly IPropertyNodeTypeHelper Singleton = new MissingUdrPropertyNodeTypeHelper();

        private MissingUdrPropertyNodeTypeHelper()
        {
        }

        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            return DefaultEmptyPropertyNodeFilter.Singleton;
        }

        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            // An empty filter is returned here too, so property nodes on these types show no
            // properties.
            return DefaultEmptyPropertyNodeFilter.Singleton.ToEnumerable();
        }

        public bool HandlesType(ValriTor type)
        {
            // Always false, so this helper is never picked by type; it is only reached when used
            // as the fallback.
            return false;
        }
    }
}
